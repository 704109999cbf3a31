namespace Belrilor.AesEdsCreator.Data
{
	/// <summary>
	/// RPdo is receive and TPdo transmit mapping; None gives no direction.
	/// </summary>
	public enum MappingDirection
	{
		None = 0,
		RPdo = 1,
		TPdo = 2
	}
}
