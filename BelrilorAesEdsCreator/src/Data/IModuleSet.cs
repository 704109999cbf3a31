/*
 * Holds the pneumatic and electric module lists as two separate lists.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Data
{
	public interface IModuleSet
	{
		IList<IModule> PneumaticModules { get; }

		IList<IModule> ElectricModules { get; }
	}
}
