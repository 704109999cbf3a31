/*
 * A module array that sits at one settable main index.
 */
namespace Belrilor.AesEdsCreator.Data
{
	public interface IMultiModuleArray : IModuleArray, IModuleObjectBase
	{
		int MainIndex { get; set; }
	}
}
