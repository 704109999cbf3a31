/*
 * Maps an integer data type code to a size held in a single byte.
 */
namespace Belrilor.AesEdsCreator.Generator
{
	public interface IDataTypeSizes
	{
		byte GetSize(int dataType);
	}
}
