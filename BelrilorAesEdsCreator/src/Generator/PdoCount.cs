using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Generator
{
    /// <summary>
    /// A class to represent a count for PDOs.
    /// </summary>
    internal class PdoCount
    {

        #region constructors

        /// <summary>
        /// MappedObjects starts as an empty list and is never null. Its setter is protected, so
        /// outside callers can only change the list's contents.
        /// </summary>
        public PdoCount()
        {
            this.MappedObjects = new List<uint>();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the ObjectCount
        /// </summary>
        /// <value>
        /// The value for "how many 01..0x"
        /// </value>
        /// <remarks>
        /// How many objects are mapped into the PDO.
        /// </remarks>
        public int ObjectCount { get; set; }

        /// <summary>
        /// Gets or sets the ByteCount
        /// </summary>
        /// <value>
        /// The value for "how many Bytes per RPdo"
        /// </value>
        /// <remarks>
        /// Ho many bytes are mapped in the PDO
        /// </remarks>
        public int ByteCount { get; set; }

        /// <summary>
        /// Gets or sets the MappedObject
        /// </summary>
        /// <value>
        /// A list with all mapped objects.
        /// </value>
        public IList<uint> MappedObjects { get; protected set; }

        #endregion
    }
}
