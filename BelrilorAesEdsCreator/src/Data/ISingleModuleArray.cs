/*
 * A module array that spans a read-only first and last main index.
 */
namespace Belrilor.AesEdsCreator.Data
{
	public interface ISingleModuleArray : IModuleArray, IModuleObjectBase
	{
		int FirstMainIndex { get; }

		int LastMainIndex { get; }
	}
}
