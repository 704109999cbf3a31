using Belrilor.AesEdsCreator.Data;

namespace Belrilor.AesEdsCreator.Generator
{
    /// <summary>
    /// A class to represent a count for arrays.
    /// </summary>
    internal class ArrayCount<T> where T : IModuleArray
    {
        /// <summary>
        /// A <see cref="T:IModuleArray"/>.
        /// </summary>
        public T Array { get; set; }

        /// <summary>
        /// Gets or sets the value for "how often?".
        /// </summary>
        public int Count { get; set; }
    }
}
