/*
 * Produces output at the given file path from the chosen electric and pneumatic module lists and a
 * product name.
 */
using System.Collections.Generic;
using Belrilor.AesEdsCreator.Data;

namespace Belrilor.AesEdsCreator.Generator
{
	public interface IEdsGenerator
	{
		void Generate(IList<IModule> electricModules, IList<IModule> pneumaticModules, string productName, string outputFilePath);
	}
}
