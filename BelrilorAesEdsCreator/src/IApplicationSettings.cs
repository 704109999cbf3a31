/*
 * Supplies the module definition file and EDS template file settings as strings.
 */
namespace Belrilor.AesEdsCreator
{
	public interface IApplicationSettings
	{
		string ModuleDefinitionFile { get; }

		string EdsTemplateFile { get; }
	}
}
