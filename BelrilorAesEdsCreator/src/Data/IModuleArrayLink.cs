/*
 * Pairs a single or multi module array with a settable sub-entry count.
 */
namespace Belrilor.AesEdsCreator.Data
{
	public interface IModuleArrayLink<T> where T : IModuleArray
	{
		int NoOfSubs { get; set; }

		T ModuleArray { get; set; }
	}
}
