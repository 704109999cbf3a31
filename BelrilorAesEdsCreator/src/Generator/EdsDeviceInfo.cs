/*
 * Carries the identification values of an electronic data sheet device as plain properties over
 * private fields. An instance is either created empty and filled through the setters, or copied
 * field by field from an IEDSDeviceIdentification. That copy turns the source's numeric flags into
 * booleans and takes numbers and strings as they are. No setter checks or converts anything, so
 * each property returns exactly the last value written.
 */
using EDSLibWrapper;

namespace Belrilor.AesEdsCreator.Generator
{
   /// <summary>
   /// Holds device data. The parameterless constructor lets callers create an empty instance and
   /// fill it property by property.
   /// </summary>
   public class EdsDeviceInfo : IEdsDeviceInfo
   {
      /// <summary>
      /// Each baud rate flag is independent, so any combination can be set, including none.
      /// </summary>
      public bool BaudRate10
      {
         // Each getter returns its backing field and each setter overwrites it, with no validation
         // and no change notification.
         get { return this.baudRate10; }
         set { this.baudRate10 = value; }
      }
      public bool BaudRate100
      {
         get { return this.baudRate100; }
         set { this.baudRate100 = value; }
      }
      public bool BaudRate1000
      {
         get { return this.baudRate1000; }
         set { this.baudRate1000 = value; }
      }
      public bool BaudRate125
      {
         get { return this.baudRate125; }
         set { this.baudRate125 = value; }
      }
      public bool BaudRate20
      {
         get { return this.baudRate20; }
         set { this.baudRate20 = value; }
      }
      public bool BaudRate250
      {
         get { return this.baudRate250; }
         set { this.baudRate250 = value; }
      }
      public bool BaudRate50 { get { return this.baudRate50; } set { this.baudRate50 = value; } }
      public bool BaudRate500 { get { return this.baudRate500; } set { this.baudRate500 = value; } }
      public bool BaudRate800
      {
         get { return this.baudRate800; }
         set { this.baudRate800 = value; }
      }
      /// <summary>
      /// The simple and extended boot-up modes have separate master and slave flags, so one device
      /// can report several modes at once.
      /// </summary>
      public bool ExtendedBootUpMaster
      {
         get { return this.extendedBootUpMaster; }
         set { this.extendedBootUpMaster = value; }
      } public bool ExtendedBootUpSlave
      {
         get { return this.extendedBootUpSlave; }
         set { this.extendedBootUpSlave = value; }
      } public byte Granularity {
// Granularity is a value, not a flag, so the setter stores any byte from 0 to 255 as given.
get { return this.granularity; }
set { this.granularity = value; } }
      public bool GroupMessaging { get { return this.groupMessaging; } set { this.groupMessaging = value; } }
      /// <summary>
      /// Filled from the source key LSS_Supported, which the constructor treats as true whenever it
      /// is non-zero.
      /// </summary>
      public bool LssSupported { get { return this.lssSupported; } set { this.lssSupported = value; } }
      /// <summary>
      /// ProductRevision and ProductVersion are bytes, so they hold 0 to 255. RevisionNumber below
      /// is a separate uint.
      /// </summary>
      public byte ProductRevision {
// The parameter is a byte, so a caller holding an int must cast it; in the default unchecked
// context 300 becomes 44.
get { return this.productRevision; }
set { this.productRevision = value; } }
      public byte ProductVersion {
get { return this.productVersion; }
set { this.productVersion = value; } }
      public bool SimpleBootUpMaster { get { return this.simpleBootUpMaster; } set { this.simpleBootUpMaster = value; } }
      public bool SimpleBootUpSlave { get { return this.simpleBootUpSlave; } set { this.simpleBootUpSlave = value; } }
      /// <summary>
      /// Unlike the boolean flags, this keeps the raw unsigned number, so the constructor copies it
      /// without a test against 0.
      /// </summary>
      public uint DynamicChannelsSupported
      {
         get { return this.dynamicChannelsSupported; }
         set { this.dynamicChannelsSupported = value; }
      } public uint ProductNumber {
get { return this.productNumber; }
set { this.productNumber = value; } }
      public uint RevisionNumber {
get { return this.revisionNumber; }
set { this.revisionNumber = value; } }
      /// <summary>
      /// VendorNumber and ProductNumber are unsigned 32-bit values from 0 to 4294967295 and cannot
      /// be negative.
      /// </summary>
      public uint VendorNumber {
get { return this.vendorNumber; }
set { this.vendorNumber = value; } }
      /// <summary>
      /// Stored with no length or format check, and null is accepted.
      /// </summary>
      public string LmtManufacturerName
      {
         get { return this.lmtManufacturerName; }
         set { this.lmtManufacturerName = value; }
      }
      public string LmtProductName
      {
         get { return this.lmtProductName; }
         set { this.lmtProductName = value; }
      }
      /// <summary>
      /// String properties are null until set, so readers must handle null as well as empty.
      /// </summary>
      public string OrderCode { get { return this.orderCode; } set { this.orderCode = value; } }
      public string ProductName { get { return this.productName; } set { this.productName = value; } }
      public string VendorName { get { return this.vendorName; } set { this.vendorName = value; } }
      /// <summary>
      /// PDO counts are ushort, ranging from 0 to 65535.
      /// </summary>
      public ushort NrOfRXPDO { get { return this.nrOfRXPDO; } set { this.nrOfRXPDO = value; } }
      public ushort NrOfTXPDO { get { return this.nrOfTXPDO; } set { this.nrOfTXPDO = value; } }
      /// <summary>
      /// Every flag stays false, every number 0 and every string null until a setter runs.
      /// </summary>
      public EdsDeviceInfo()
      { }
      /// <summary>
      /// Copies the device identification of an EDS storage; a flag is set where its key is not 0.
      /// </summary>
      public EdsDeviceInfo(IEDSDeviceIdentification deviceInfo)
      {
         // Each flag becomes true for any non-zero source value. 0 gives false, while 1 and 255
         // both give true, so the exact source number is not kept.
         this.baudRate10 = deviceInfo.BaudRate_10 != 0;
         this.baudRate100 = deviceInfo.BaudRate_100 != 0;
         this.baudRate1000 = deviceInfo.BaudRate_1000 != 0;
         this.baudRate125 = deviceInfo.BaudRate_125 != 0;
         this.baudRate20 = deviceInfo.BaudRate_20 != 0;
         this.baudRate250 = deviceInfo.BaudRate_250 != 0;
         this.baudRate50 = deviceInfo.BaudRate_50 != 0;
         this.baudRate500 = deviceInfo.BaudRate_500 != 0;
         this.baudRate800 = deviceInfo.BaudRate_800 != 0;
         this.extendedBootUpMaster = deviceInfo.ExtendedBootUpMaster != 0;
         this.extendedBootUpSlave = deviceInfo.ExtendedBootUpSlave != 0;
         // Byte and integer values are copied without conversion, so a granularity of 8 stays 8.
         this.granularity = deviceInfo.Granularity;
         this.groupMessaging = deviceInfo.GroupMessaging != 0;
         this.lssSupported = deviceInfo.LSS_Supported != 0;
         this.productRevision = deviceInfo.ProductRevision;
         this.productVersion = deviceInfo.ProductVersion;
         this.simpleBootUpMaster = deviceInfo.SimpleBootUpMaster != 0;
         this.simpleBootUpSlave = deviceInfo.SimpleBootUpSlave != 0;
         // The channel value is copied as a number rather than reduced to a flag, so a source
         // value of 3 stays 3.
         this.dynamicChannelsSupported = deviceInfo.DynamicChannelsSupported;
         this.productNumber = deviceInfo.ProductNumber;
         this.revisionNumber = deviceInfo.RevisionNumber;
         this.vendorNumber = deviceInfo.VendorNumber;
         // Strings are assigned as the source returns them, so a null from the source stays null
         // here.
         this.lmtManufacturerName = deviceInfo.LMT_ManufacturerName;
         this.lmtProductName = deviceInfo.LMT_ProductName;
         this.orderCode = deviceInfo.OrderCode;
         this.productName = deviceInfo.ProductName;
         this.vendorName = deviceInfo.VendorName;
         // The assignment needs no cast, so the source counts already have a type that fits the
         // ushort fields.
         this.nrOfRXPDO = deviceInfo.NrOfRXPDO;
         this.nrOfTXPDO = deviceInfo.NrOfTXPDO;
      }
      /// <summary>
      /// The IEDSDeviceIdentification constructor writes these fields directly, so it bypasses the
      /// setters.
      /// </summary>
      private bool baudRate10;
      private bool baudRate100;
      private bool baudRate1000;
      private bool baudRate125;
      private bool baudRate20;
      private bool baudRate250;
      private bool baudRate50;
      private bool baudRate500;
      private bool baudRate800;
      private bool extendedBootUpMaster;
      private bool extendedBootUpSlave;
      private byte granularity;
      private bool groupMessaging;
      private bool lssSupported;
      private byte productRevision;
      private byte productVersion;
      private bool simpleBootUpMaster;
      private bool simpleBootUpSlave;
      private uint dynamicChannelsSupported;
      private uint productNumber;
      private uint revisionNumber;
      private uint vendorNumber;
      private string lmtManufacturerName;
      private string lmtProductName;
      private string orderCode;
      private string productName;
      private string vendorName;
      private ushort nrOfRXPDO;
      private ushort nrOfTXPDO;
   }
}
