/*
 * Holds the settable file-information fields of an EDS: its name, version and revision bytes, EDS
 * version and description, creation and modification stamps, their authors, and the last EDS.
 */
namespace Belrilor.AesEdsCreator.Generator
{
	public interface IEdsFileInfo
	{
		string FileName { get; set; }

		byte FileVersion { get; set; }

		byte FileRevision { get; set; }

		string EDSVersion { get; set; }

		string Description { get; set; }

		/// <summary>
		/// Creation and modification times and dates are stored as doubles, not as DateTime values.
		/// </summary>
		double CreationTime { get; set; }

		double CreationDate { get; set; }

		string CreatedBy { get; set; }

		double ModificationTime { get; set; }

		double ModificationDate { get; set; }

		string ModifiedBy { get; set; }

		string LastEDS { get; set; }
	}
}
