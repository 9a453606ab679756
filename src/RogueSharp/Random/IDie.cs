namespace RogueSharp.Random
{
    /// <summary>
    /// Represent a die with an arbitrary number of sides
    /// A standard six sided dice has 6 sides
    /// </summary>
    public interface IDie
    {
        /// <summary>
        /// Roll this die. Return a result between 1 and Sides
        /// </summary>
        int Roll();
    }
}
