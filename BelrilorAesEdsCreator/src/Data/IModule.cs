/*
 * Describes one module: its display and import names, a numeric ID, an integer of additional info
 * flags, and the single-array, multi-array and plain objects it brings.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Data
{
	public interface IModule
	{
		string DisplayName { get; }

		string ImportName { get; }

		int ID { get; }

		int AdditionalInfoFlags { get; }

		IList<IModuleArrayLink<ISingleModuleArray>> SingleModuleArrays { get; }

		IList<IModuleArrayLink<IMultiModuleArray>> MultiModuleArrays { get; }

		IList<IModuleObject> ModuleObjects { get; }
	}
}
