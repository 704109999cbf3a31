namespace Belrilor.AesEdsCreator.Data
{
	/// <summary>
	/// RPdo is receive and TPdo transmit mapping; None gives no direction. The reader's directions
	/// follow, the more strict, the smaller.
	/// </summary>
	public enum MappingDirection
	{
		None = 0,
		RPdo = 1,
		TPdo = 2,
		SingleIndex = 3,
		SingleLingular = 4,
		SingleBoth = 5,
		MultiLingular = 6,
		MultiBoth = 7
	}
}
