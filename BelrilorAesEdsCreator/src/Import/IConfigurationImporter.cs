/*
 * Imports a configuration file against a module set and returns the electric and pneumatic module
 * lists through out parameters.
 */
using System.Collections.Generic;
using Belrilor.AesEdsCreator.Data;

namespace Belrilor.AesEdsCreator.Import
{
	public interface IConfigurationImporter
	{
		void Import(string filePath, IModuleSet moduleSet, out IList<IModule> electricModules, out IList<IModule> pneumaticModules);
	}
}
