using System.Collections.Generic;

namespace RogueSharp.Random
{
    /// <summary>
    /// Represent a Dice made up of a collection of dice.
    /// This dice can be rolled and will return a collection
    /// of the results of all underlying dice.
    /// </summary>
    public interface IDice
    {
        /// <summary>
        /// Roll this set of dice. Store results in Results
        /// </summary>
        ICollection<int> Roll();

        /// <summary>
        /// Add a die to the Dice
        /// </summary>
        void AddDie(IDie die);

        /// <summary>
        /// Remove a die to the Dice
        /// </summary>
        void RemoveDie(IDie die);
    }
}
