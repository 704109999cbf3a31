// Stands in for the vendor's EDS storage library, which can't be had here. It reads and writes the
// EDS file's INI text (CANopen CiA 306) through the ini-parser-netstandard package.

using System;
using System.Globalization;
using System.Linq;
using System.Text;

using IniParser;
using IniParser.Model;

namespace EDSLibWrapper
{

    #region interfaces

    public interface IEDSObject : IDisposable
    {
        ushort MainIndex { get; set; }
        byte SubIndex { get; set; }
        string Name { get; set; }
        byte ObjectType { get; set; }
        ushort DataType { get; set; }
        ObjectAccess AccessType { get; set; }
        string Default { get; set; }
        int PDOMapping { get; set; }
        string DataDescription { get; set; }
        string Value { get; set; }
        string Download { get; set; }
        string Upload { get; set; }
        byte ObjectKind { get; set; }
    }

    public interface IEDSFileInfo : IDisposable
    {
        string FileName { get; set; }
        byte FileVersion { get; set; }
        byte FileRevision { get; set; }
        string EDSVersion { get; set; }
        string Description { get; set; }
        double CreationTime { get; set; }
        double CreationDate { get; set; }
        string CreatedBy { get; set; }
        double ModificationTime { get; set; }
        double ModificationDate { get; set; }
        string ModifiedBy { get; set; }
        string LastEDS { get; set; }
    }

    public interface IEDSDeviceIdentification : IDisposable
    {
        string VendorName { get; set; }
        uint VendorNumber { get; set; }
        string ProductName { get; set; }
        uint ProductNumber { get; set; }
        uint RevisionNumber { get; set; }
        string OrderCode { get; set; }
        int BaudRate_10 { get; set; }
        int BaudRate_20 { get; set; }
        int BaudRate_50 { get; set; }
        int BaudRate_100 { get; set; }
        int BaudRate_125 { get; set; }
        int BaudRate_250 { get; set; }
        int BaudRate_500 { get; set; }
        int BaudRate_800 { get; set; }
        int BaudRate_1000 { get; set; }
        int SimpleBootUpMaster { get; set; }
        int SimpleBootUpSlave { get; set; }
        int ExtendedBootUpMaster { get; set; }
        int ExtendedBootUpSlave { get; set; }
        byte Granularity { get; set; }
        uint DynamicChannelsSupported { get; set; }
        int GroupMessaging { get; set; }
        ushort NrOfRXPDO { get; set; }
        ushort NrOfTXPDO { get; set; }
        int LSS_Supported { get; set; }
        byte ProductVersion { get; set; }
        byte ProductRevision { get; set; }
        string LMT_ManufacturerName { get; set; }
        string LMT_ProductName { get; set; }
    }

    public interface IStorage : IDisposable
    {
        object CreateInterface(Type interfaceType);
        void AddObject(IEDSObject edsObject);
        object GetObject(ushort mainIndex, byte subIndex);
        IEDSFileInfo FileInfo { get; }
        IEDSDeviceIdentification DeviceInfo { get; }
        void SetDeviceInfo(IEDSDeviceIdentification deviceInfo);
        IStorage ExportToFile(string filePath);
    }

    #endregion

    #region section objects

    /// <summary>
    /// Reads and writes the keys of one section, or of a detached key collection. An empty or null
    /// string removes the key; numbers read as 0 when missing or unparsable.
    /// </summary>
    internal abstract class EDSSectionObject : IDisposable
    {
        protected EDSSectionObject(KeyDataCollection keys)
        {
            this.Keys = keys;
        }

        internal KeyDataCollection Keys { get; }

        internal static long ParseNumber(string text)
        {
            long value;
            text = text?.Trim();

            if (text != null && text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : 0;
            }

            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        protected string GetText(string key) => this.Keys[key];

        protected void SetText(string key, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                this.Keys.RemoveKey(key);
            }
            else
            {
                this.Keys[key] = value;
            }
        }

        protected long GetNumber(string key) => ParseNumber(this.GetText(key));

        protected void SetNumber(string key, long value, string format = "{0}") => this.SetText(key, string.Format(CultureInfo.InvariantCulture, format, value));

        public void Dispose()
        {
        }
    }

    internal class EDSObject : EDSSectionObject, IEDSObject
    {
        internal EDSObject(KeyDataCollection keys) : base(keys)
        {
        }

        public ushort MainIndex { get; set; }
        public byte SubIndex { get; set; }
        public byte ObjectKind { get; set; }

        public string Name { get => this.GetText("ParameterName"); set => this.SetText("ParameterName", value); }
        public byte ObjectType { get => (byte)this.GetNumber("ObjectType"); set => this.SetNumber("ObjectType", value, "0x{0:X}"); }
        public ushort DataType { get => (ushort)this.GetNumber("DataType"); set => this.SetNumber("DataType", value, "0x{0:X4}"); }
        public string Default { get => this.GetText("DefaultValue"); set => this.SetText("DefaultValue", value); }
        public int PDOMapping { get => (int)this.GetNumber("PDOMapping"); set => this.SetNumber("PDOMapping", value); }
        public string DataDescription { get => this.GetText("Denotation"); set => this.SetText("Denotation", value); }
        public string Value { get => this.GetText("ParameterValue"); set => this.SetText("ParameterValue", value); }
        public string Download { get => this.GetText("DownloadFile"); set => this.SetText("DownloadFile", value); }
        public string Upload { get => this.GetText("UploadFile"); set => this.SetText("UploadFile", value); }

        public ObjectAccess AccessType
        {
            get => Enum.GetValues(typeof(ObjectAccess)).Cast<ObjectAccess>()
                .Where(x => string.Equals(x.ToString(), this.GetText("AccessType"), StringComparison.OrdinalIgnoreCase))
                .DefaultIfEmpty(ObjectAccess.UNKNOWN).First();
            set => this.SetText("AccessType", value == ObjectAccess.UNKNOWN ? null : value.ToString().ToLowerInvariant());
        }
    }

    internal class EDSFileInfo : EDSSectionObject, IEDSFileInfo
    {
        private const string TimeFormat = "hh:mmtt";
        private const string DateFormat = "MM-dd-yyyy";

        internal EDSFileInfo(KeyDataCollection keys) : base(keys)
        {
        }

        public string FileName { get => this.GetText("FileName"); set => this.SetText("FileName", value); }
        public byte FileVersion { get => (byte)this.GetNumber("FileVersion"); set => this.SetNumber("FileVersion", value); }
        public byte FileRevision { get => (byte)this.GetNumber("FileRevision"); set => this.SetNumber("FileRevision", value); }
        public string EDSVersion { get => this.GetText("EDSVersion"); set => this.SetText("EDSVersion", value); }
        public string Description { get => this.GetText("Description"); set => this.SetText("Description", value); }
        public double CreationTime { get => this.GetDate("CreationTime", TimeFormat); set => this.SetDate("CreationTime", TimeFormat, value); }
        public double CreationDate { get => this.GetDate("CreationDate", DateFormat); set => this.SetDate("CreationDate", DateFormat, value); }
        public string CreatedBy { get => this.GetText("CreatedBy"); set => this.SetText("CreatedBy", value); }
        public double ModificationTime { get => this.GetDate("ModificationTime", TimeFormat); set => this.SetDate("ModificationTime", TimeFormat, value); }
        public double ModificationDate { get => this.GetDate("ModificationDate", DateFormat); set => this.SetDate("ModificationDate", DateFormat, value); }
        public string ModifiedBy { get => this.GetText("ModifiedBy"); set => this.SetText("ModifiedBy", value); }
        public string LastEDS { get => this.GetText("LastEDS"); set => this.SetText("LastEDS", value); }

        /// <summary>
        /// A time reads as the fraction of a day, a date as an OLE automation date; 0 when missing
        /// or unparsable.
        /// </summary>
        private double GetDate(string key, string format)
        {
            DateTime value;

            if (!DateTime.TryParseExact(this.GetText(key), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return 0;
            }

            return format == TimeFormat ? value.TimeOfDay.TotalDays : value.ToOADate();
        }

        private void SetDate(string key, string format, double value) => this.SetText(key, DateTime.FromOADate(value).ToString(format, CultureInfo.InvariantCulture));
    }

    internal class EDSDeviceIdentification : EDSSectionObject, IEDSDeviceIdentification
    {
        internal EDSDeviceIdentification(KeyDataCollection keys) : base(keys)
        {
        }

        public string VendorName { get => this.GetText("VendorName"); set => this.SetText("VendorName", value); }
        public uint VendorNumber { get => (uint)this.GetNumber("VendorNumber"); set => this.SetNumber("VendorNumber", value, "0x{0:X8}"); }
        public string ProductName { get => this.GetText("ProductName"); set => this.SetText("ProductName", value); }
        public uint ProductNumber { get => (uint)this.GetNumber("ProductNumber"); set => this.SetNumber("ProductNumber", value, "0x{0:X8}"); }
        public uint RevisionNumber { get => (uint)this.GetNumber("RevisionNumber"); set => this.SetNumber("RevisionNumber", value, "0x{0:X8}"); }
        public string OrderCode { get => this.GetText("OrderCode"); set => this.SetText("OrderCode", value); }
        public int BaudRate_10 { get => (int)this.GetNumber("BaudRate_10"); set => this.SetNumber("BaudRate_10", value); }
        public int BaudRate_20 { get => (int)this.GetNumber("BaudRate_20"); set => this.SetNumber("BaudRate_20", value); }
        public int BaudRate_50 { get => (int)this.GetNumber("BaudRate_50"); set => this.SetNumber("BaudRate_50", value); }
        public int BaudRate_100 { get => (int)this.GetNumber("BaudRate_100"); set => this.SetNumber("BaudRate_100", value); }
        public int BaudRate_125 { get => (int)this.GetNumber("BaudRate_125"); set => this.SetNumber("BaudRate_125", value); }
        public int BaudRate_250 { get => (int)this.GetNumber("BaudRate_250"); set => this.SetNumber("BaudRate_250", value); }
        public int BaudRate_500 { get => (int)this.GetNumber("BaudRate_500"); set => this.SetNumber("BaudRate_500", value); }
        public int BaudRate_800 { get => (int)this.GetNumber("BaudRate_800"); set => this.SetNumber("BaudRate_800", value); }
        public int BaudRate_1000 { get => (int)this.GetNumber("BaudRate_1000"); set => this.SetNumber("BaudRate_1000", value); }
        public int SimpleBootUpMaster { get => (int)this.GetNumber("SimpleBootUpMaster"); set => this.SetNumber("SimpleBootUpMaster", value); }
        public int SimpleBootUpSlave { get => (int)this.GetNumber("SimpleBootUpSlave"); set => this.SetNumber("SimpleBootUpSlave", value); }
        public int ExtendedBootUpMaster { get => (int)this.GetNumber("ExtendedBootUpMaster"); set => this.SetNumber("ExtendedBootUpMaster", value); }
        public int ExtendedBootUpSlave { get => (int)this.GetNumber("ExtendedBootUpSlave"); set => this.SetNumber("ExtendedBootUpSlave", value); }
        public byte Granularity { get => (byte)this.GetNumber("Granularity"); set => this.SetNumber("Granularity", value); }
        public uint DynamicChannelsSupported { get => (uint)this.GetNumber("DynamicChannelsSupported"); set => this.SetNumber("DynamicChannelsSupported", value); }
        public int GroupMessaging { get => (int)this.GetNumber("GroupMessaging"); set => this.SetNumber("GroupMessaging", value); }
        public ushort NrOfRXPDO { get => (ushort)this.GetNumber("NrOfRXPDO"); set => this.SetNumber("NrOfRXPDO", value); }
        public ushort NrOfTXPDO { get => (ushort)this.GetNumber("NrOfTXPDO"); set => this.SetNumber("NrOfTXPDO", value); }
        public int LSS_Supported { get => (int)this.GetNumber("LSS_Supported"); set => this.SetNumber("LSS_Supported", value); }
        public byte ProductVersion { get => (byte)this.GetNumber("ProductVersion"); set => this.SetNumber("ProductVersion", value); }
        public byte ProductRevision { get => (byte)this.GetNumber("ProductRevision"); set => this.SetNumber("ProductRevision", value); }
        public string LMT_ManufacturerName { get => this.GetText("LMT_ManufacturerName"); set => this.SetText("LMT_ManufacturerName", value); }
        public string LMT_ProductName { get => this.GetText("LMT_ProductName"); set => this.SetText("LMT_ProductName", value); }
    }

    #endregion

    #region storage

    /// <summary>
    /// Holds the sections and keys of one EDS file. Section and key names match case-insensitively.
    /// </summary>
    public class EDSStorage : IStorage
    {

        #region private fields

        private static readonly string[] ObjectLists = { null, "MandatoryObjects", "OptionalObjects", "ManufacturerObjects" };

        private readonly FileIniDataParser parser = new FileIniDataParser();
        private readonly IniData data;

        #endregion

        #region constructor / destructor

        public EDSStorage(string filePath, bool readFile)
        {
            this.parser.Parser.Configuration.CommentString = ";";
            this.parser.Parser.Configuration.AssigmentSpacer = "";
            this.parser.Parser.Configuration.CaseInsensitive = true;

            this.data = readFile ? this.parser.ReadFile(filePath, Encoding.UTF8) : new IniDataCaseInsensitive();
        }

        public void Dispose()
        {
        }

        #endregion

        #region public properties

        public IEDSFileInfo FileInfo => new EDSFileInfo(this.GetSection("FileInfo"));

        public IEDSDeviceIdentification DeviceInfo => new EDSDeviceIdentification(new KeyDataCollection(this.GetSection("DeviceInfo"), StringComparer.OrdinalIgnoreCase));

        #endregion

        #region public methods

        public object CreateInterface(Type interfaceType)
        {
            var keys = new KeyDataCollection(StringComparer.OrdinalIgnoreCase);

            return interfaceType == typeof(IEDSObject) ? new EDSObject(keys)
                : interfaceType == typeof(IEDSFileInfo) ? new EDSFileInfo(keys)
                : interfaceType == typeof(IEDSDeviceIdentification) ? (object)new EDSDeviceIdentification(keys)
                : null;
        }

        /// <summary>
        /// ARRAY and RECORD objects go to [XXXX]; others go to [XXXXsubY] below an existing ARRAY or
        /// RECORD, else to [XXXX]. An existing section of that name is overwritten.
        /// </summary>
        public void AddObject(IEDSObject edsObject)
        {
            var mainName = string.Format("{0:X4}", edsObject.MainIndex);
            var name = edsObject.ObjectType == 0x8 || edsObject.ObjectType == 0x9 || !this.IsArrayOrRecord(mainName)
                ? mainName
                : mainName + string.Format("sub{0:X}", edsObject.SubIndex);

            var keys = this.GetSection(name);
            keys.RemoveAllKeys();
            CopyKeys(((EDSSectionObject)edsObject).Keys, keys);

            if (this.IsArrayOrRecord(mainName))
            {
                this.data.Sections[mainName]["SubNumber"] = this.data.Sections
                    .Count(x => x.SectionName.StartsWith(mainName + "sub", StringComparison.OrdinalIgnoreCase))
                    .ToString(CultureInfo.InvariantCulture);
            }

            if (edsObject.ObjectKind >= 1 && edsObject.ObjectKind <= 3)
            {
                var list = this.GetSection(ObjectLists[edsObject.ObjectKind]);
                var count = (int)EDSSectionObject.ParseNumber(list["SupportedObjects"]);

                if (!Enumerable.Range(1, count).Any(i => EDSSectionObject.ParseNumber(list[i.ToString(CultureInfo.InvariantCulture)]) == edsObject.MainIndex))
                {
                    list["SupportedObjects"] = (count + 1).ToString(CultureInfo.InvariantCulture);
                    list[(count + 1).ToString(CultureInfo.InvariantCulture)] = string.Format("0x{0:X4}", edsObject.MainIndex);
                }
            }
        }

        public object GetObject(ushort mainIndex, byte subIndex)
        {
            var keys = this.data.Sections[string.Format("{0:X4}sub{1:X}", mainIndex, subIndex)] ?? this.data.Sections[string.Format("{0:X4}", mainIndex)];

            return keys == null ? null : new EDSObject(keys) { MainIndex = mainIndex, SubIndex = subIndex };
        }

        public void SetDeviceInfo(IEDSDeviceIdentification deviceInfo) => CopyKeys(((EDSSectionObject)deviceInfo).Keys, this.GetSection("DeviceInfo"));

        public IStorage ExportToFile(string filePath)
        {
            this.parser.WriteFile(filePath, this.data, new UTF8Encoding(false));

            return new EDSStorage(filePath, true);
        }

        #endregion

        #region private methods

        private static void CopyKeys(KeyDataCollection source, KeyDataCollection target)
        {
            foreach (var key in source)
            {
                target[key.KeyName] = key.Value;
            }
        }

        /// <summary>
        /// Returns the keys of the named section, adding the section when it is missing.
        /// </summary>
        private KeyDataCollection GetSection(string name)
        {
            this.data.Sections.AddSection(name);

            return this.data.Sections[name];
        }

        private bool IsArrayOrRecord(string mainName)
        {
            var keys = this.data.Sections[mainName];
            var objectType = keys == null ? 0 : EDSSectionObject.ParseNumber(keys["ObjectType"]);

            return objectType == 0x8 || objectType == 0x9;
        }

        #endregion

    }

    #endregion

}
