namespace RogueSharp
{
    /// <summary>
    /// A strategy for creating a map.
    /// </summary>
    /// <typeparam name="T">Either Map or LimitedMemoryMap.</typeparam>
    public interface IMapCreationStrategy<T> where T : IMap
    {
        /// <summary>
        /// Create a new map of type T.
        /// </summary>
        /// <returns>A map of type T.</returns>
        T CreateMap();
    }
}
