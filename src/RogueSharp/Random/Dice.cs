/*
 * Holds a collection of dice and rolls each one, returning every single result instead of a total.
 * Dice can be added or removed between rolls. The constructor keeps the caller's collection
 * itself, so AddDie and RemoveDie change that same collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RogueSharp.Random
{
    /// <summary>
    /// An object containing a collection of individual dice.
    /// Use this to roll multiple dice at once and get the combined result.
    /// <seealso cref="IDice"/>
    /// <seealso cref="IDie"/>
    /// </summary>
    public class Dice : IDice
    {
        /// <summary>
        /// The constructor replaces this initial list with its argument.
        /// </summary>
        private readonly ICollection<IDie> _dieCollection = new List<IDie>();

        /// <summary>
        /// A Dice class constructor.
        /// </summary>
        /// <param name="dieCollection">A collection of IDie instances that construct this set of Dice</param>
        public Dice( ICollection<IDie> dieCollection )
        {
            _dieCollection = dieCollection;
        }

        /// <summary>
        /// Roll all of the individual dice in this collection of dice. The result of each die
        /// will be present in the collection returned.
        /// </summary>
        /// <returns>A collection of the results of each individual die</returns>
        public ICollection<int> Roll()
        {
            // ToList rolls every die at once, once each and in collection order. An empty set
            // gives an empty list.
            return _dieCollection.Select( die => die.Roll() ).ToList();
        }

        /// <summary>
        /// Add a die to this collection of dice.
        /// </summary>
        /// <param name="die">The die to add</param>
        public void AddDie( IDie die )
        {
            _dieCollection.Add( die );
        }

        /// <summary>
        /// Remove the specified die from this collection of dice.
        /// </summary>
        /// <param name="die">The die to remove</param>
        public void RemoveDie( IDie die )
        {
            _dieCollection.Remove( die );
        }
    }
}
