/*
 * Lists the kinds of access a module object can have, numbered zero to five.
 */
namespace Belrilor.AesEdsCreator.Data
{
	public enum AccessType
	{
		cons = 0,
		ReadOnly = 1,
		WriteOnly = 2,
		ReadWrite = 3,
		ReadWriteReadable = 4,
		ReadWriteWritable = 5
	}
}
