/*
 * Declares the read-only description that module objects and both array kinds share: names, an
 * integer data type code, access, default and limit strings, and PDO mapping settings.
 */
namespace Belrilor.AesEdsCreator.Data
{
	public interface IModuleObjectBase
	{
		string Name { get; }

		string ParameterName { get; }

		int DataType { get; }

		AccessType AccessType { get; }

		string DefaultValue { get; }

		bool PdoMappable { get; }

		string LowLimit { get; }

		string HighLimit { get; }

		MappingDirection MappingDirection { get; }

		/// <summary>
		/// Both PDO bounds are nullable, unlike the data type code, which is a plain int.
		/// </summary>
		int? FirstMappablePdo { get; }

		int? LastMappablePdo { get; }

		string SubNullName { get; }
	}
}
