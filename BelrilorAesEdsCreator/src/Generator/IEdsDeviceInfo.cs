/*
 * Exposes the settable device-level fields of an EDS: a flag for each listed baud rate, boot-up,
 * LSS and group messaging flags, a granularity byte, vendor, product and revision numbers, names
 * and order code, and the receive and transmit PDO counts.
 */
namespace Belrilor.AesEdsCreator.Generator
{
	public interface IEdsDeviceInfo
	{
		/// <summary>
		/// Each baud rate is its own bool, so any mix of rates can be set at once.
		/// </summary>
		bool BaudRate10 { get; set; }

		bool BaudRate100 { get; set; }

		bool BaudRate1000 { get; set; }

		bool BaudRate125 { get; set; }

		bool BaudRate20 { get; set; }

		bool BaudRate250 { get; set; }

		bool BaudRate50 { get; set; }

		bool BaudRate500 { get; set; }

		bool BaudRate800 { get; set; }

		bool ExtendedBootUpMaster { get; set; }

		bool ExtendedBootUpSlave { get; set; }

		byte Granularity { get; set; }

		bool GroupMessaging { get; set; }

		bool LssSupported { get; set; }

		byte ProductRevision { get; set; }

		byte ProductVersion { get; set; }

		bool SimpleBootUpMaster { get; set; }

		bool SimpleBootUpSlave { get; set; }

		/// <summary>
		/// Vendor, product, revision and dynamic channel values are uint, while product version and
		/// revision are single bytes.
		/// </summary>
		uint DynamicChannelsSupported { get; set; }

		uint ProductNumber { get; set; }

		uint RevisionNumber { get; set; }

		uint VendorNumber { get; set; }

		string LmtManufacturerName { get; set; }

		string LmtProductName { get; set; }

		string OrderCode { get; set; }

		string ProductName { get; set; }

		string VendorName { get; set; }

		/// <summary>
		/// The RXPDO and TXPDO counts are ushort, so each runs from 0 to 65535.
		/// </summary>
		ushort NrOfRXPDO { get; set; }

		ushort NrOfTXPDO { get; set; }
	}
}
