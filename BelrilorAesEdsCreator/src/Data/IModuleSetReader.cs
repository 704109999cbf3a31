/*
 * Reads a module set from a stream and also returns the electric and pneumatic bus maximum counts.
 */
using System.IO;

namespace Belrilor.AesEdsCreator.Data
{
	public interface IModuleSetReader
	{
		IModuleSet Read(Stream stream, out int electricBusMaxCount, out int pneumaticBusMaxCount);
	}
}
