/*
 * Describes one settable EDS entry: its access, kind and type as bytes, a 16-bit data type code,
 * string values, limits and files, flags, PDO mapping and a sub-entry count.
 */
namespace Belrilor.AesEdsCreator.Generator
{
	public interface IEdsObject
	{
		/// <summary>
		/// A byte here, unlike the AccessType enum that module objects use.
		/// </summary>
		byte AccessType { get; set; }

		ushort DataType { get; set; }

		string DefaultValue { get; set; }

		string Denotation { get; set; }

		string DownloadFile { get; set; }

		string HighLimit { get; set; }

		string LowLimit { get; set; }

		byte ObjectKind { get; set; }

		byte ObjectType { get; set; }

		uint ObjFlags { get; set; }

		string ParameterName { get; set; }

		string ParameterValue { get; set; }

		bool PDOMapping { get; set; }

		byte SubNumber { get; set; }

		string UploadFile { get; set; }
	}
}
