namespace Elnotra.Caching
{
    using System;

    /// <summary>
    /// Represents an abstract entry in the DataAvailable queue.
    /// </summary>
    [Serializable]
    internal sealed class EDSequenceEntry
    {
        /// <summary>
        /// Both fields are readonly and set only by the two-argument constructor. The parameterless
        /// constructor leaves Type at its default enum value and Item null.
        /// </summary>
        public readonly EDSequenceEntryType Type;
        public readonly CacheItem Item;

        /// <summary>
        /// Creates a new instance of the <see cref="EDSequenceEntry"/>
        /// class.
        /// </summary>
        public EDSequenceEntry()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="EDSequenceEntry"/>
        /// class using the specified item and type.
        /// </summary>
        /// <param name="item">A <see cref="CacheItem"/> that represents a cache entry.</param>
        /// <param name="type">An <see cref="EDSequenceEntryType"/> that specifies the type of entry this is.</param>
        public EDSequenceEntry(CacheItem item, EDSequenceEntryType type)
        {
            this.Type = type;
            this.Item = item;
        }
    }
}
