namespace Belrilor.AesEdsCreator.Import
{
    /// <summary>
    /// Represents a single content part of a <see cref="T:AesStringFieldContent"/>
    /// </summary>
    internal class StringSegment
    {

        /// <summary>
        /// No default is assigned, so Value may be null.
        /// </summary>
        public string Value { get; set; }

        public bool IsValidToken { get; set; }

    }
}
