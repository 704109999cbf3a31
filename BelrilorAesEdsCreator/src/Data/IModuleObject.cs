/*
 * Extends the shared object description with settable first and last main indices.
 */
namespace Belrilor.AesEdsCreator.Data
{
	public interface IModuleObject : IModuleObjectBase
	{
		int FirstMainIndex { get; set; }

		int LastMainIndex { get; set; }
	}
}
