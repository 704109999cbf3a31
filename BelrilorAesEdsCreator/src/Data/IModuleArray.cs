/*
 * Extends the shared object description with a list of sub-entry names.
 */
using System.Collections.Generic;

namespace Belrilor.AesEdsCreator.Data
{
	public interface IModuleArray : IModuleObjectBase
	{
		IList<string> SubNames { get; }
	}
}
