/*
 * Holds the attributes of one EDS object as settable properties for the IEdsObject interface, with
 * no logic or checks of its own; limits, default and parameter values are kept as strings.
 */
using EDSLibWrapper;

namespace Belrilor.AesEdsCreator.Generator
{
    public class EdsObject : IEdsObject
    {

        public byte AccessType { get; set; }

        public ushort DataType { get; set; }

        public string DefaultValue { get; set; }

        public string Denotation { get; set; }

        public string DownloadFile { get; set; }

        public string HighLimit { get; set; }

        public string LowLimit { get; set; }

        public byte ObjectKind { get; set; }

        public byte ObjectType { get; set; }

        public uint ObjFlags { get; set; }

        public string ParameterName { get; set; }

        public string ParameterValue { get; set; }

        public bool PDOMapping { get; set; }

        /// <summary>
        /// As a byte, SubNumber can only hold 0 to 255.
        /// </summary>
        public byte SubNumber { get; set; }

        public string UploadFile { get; set; }
    }
}
