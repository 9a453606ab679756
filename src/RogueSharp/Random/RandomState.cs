namespace RogueSharp.Random
{
    /// <summary>
    /// The state of a random number generator.
    /// </summary>
    public class RandomState
    {
        /// <summary>
        /// The seed values of the generator.
        /// </summary>
        public int[] Seed { get; set; }

        /// <summary>
        /// How many numbers the generator has produced.
        /// </summary>
        public long NumberGenerated { get; set; }
    }
}
