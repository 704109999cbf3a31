/*
 * Adapts one EDSStorage from EDSLibWrapper to the IEdsFile interface, copying values between the
 * library's objects and the program's EdsObject, EdsFileInfo and EdsDeviceInfo types. The expected
 * order is Load, then any mix of Create, Get and Set calls, then Save or Close. Save also unloads,
 * so another Load is needed before further access. Every accessor reads the storage field into a
 * local and acts only when it is not null. On the normal path, library objects fetched or created
 * for a single call are disposed before the method returns, while the Get and Create methods for
 * file and device info hand their library object to a wrapper.
 */
using System;
using System.Linq;

using EDSLibWrapper;

using Belrilor.CodeIsolators.IO;

namespace Belrilor.AesEdsCreator.Generator
{
    /// <summary>
    /// Wraps one EDSStorage opened by Load. Until Load runs, every accessor throws
    /// NO_EDSFILE_LOADED, except SetDeviceInfo, which throws ERROR_SET_DEVICEINFO. Close and Save
    /// do nothing when nothing is loaded.
    /// </summary>
    public class EdsFile : IEdsFile, IDisposable
    {

        #region private fields

        private readonly IFile file;
        private readonly IPath path;

        /// <summary>
        /// Path given to Load.
        /// </summary>
        private string cachedFileName;
        /// <summary>
        /// Null whenever nothing is loaded: Load sets it, Close and Save clear it, and each
        /// accessor tests this field before touching the library.
        /// </summary>
        private IStorage edsStorage;
        private IntPtr progressPointer;
        private PEDSPROGRESSCB progressCallback;
        private bool localEdsUsed;
        private string localEdsPath;
        private readonly IIniAccess iniAccess;

        /// <summary>
        /// Flag indicating an npm to eds migration has been performed.
        /// </summary>
        private bool hasBeenMigrated;

        #endregion

        #region constructor / destructor

        public EdsFile(IFile file, IPath path)
            : this(file, path, new IniAccess())
        {

        }

        /// <summary>
        /// Lets a different IIniAccess be supplied; the public constructor always uses
        /// IniAccess.
        /// </summary>
        internal EdsFile(IFile file, IPath path, IIniAccess iniAccess)
        {
            this.file = file;
            this.path = path;
            this.iniAccess = iniAccess;
        }

        /// <summary>
        /// Disposing only closes the storage, so it follows the same rules as Close.
        /// </summary>
        public void Dispose() => this.Close();
        #endregion

        #region public methods

        public void Load(string filePath)
        {
            // The storage is built before either field is assigned, so if the EDSStorage
            // constructor throws, the previous storage and cached name stay as they were.
            this.edsStorage = new EDSStorage(filePath, true);
            this.cachedFileName = filePath;
        }

        /// <summary>
        /// The field is cleared before disposing, so a second Close or Dispose does nothing.
        /// Exceptions from Dispose are swallowed, so closing never throws.
        /// </summary>
        public void Close()
        {

            var edsStorage = this.edsStorage;
            this.edsStorage = null;

            if (edsStorage != null)
            {
                try
                {
                    edsStorage.Dispose();
                }
                catch (Exception)
                {
                    // ignored
                }
            }

        }

        public IEdsObject CreateObject()
        {
            object edsObj;

            // Each method reads the field once into a local, so the null test and the later calls
            // work on the same storage even if the field is changed in between.
            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // The created interface only shows that creation works: it is disposed at once,
                // and the method returns a new EdsObject with default values that holds no
                // reference to the storage.
                edsObj = edsStorage.CreateInterface(typeof(IEDSObject));
            }
            else
            {
                throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
            }


            // A null from CreateInterface is reported as CANT_CREATE_EDSOBJECT rather than
            // returned.
            if (edsObj != null)
            {
                ((IDisposable)edsObj).Dispose();
                return new EdsObject();
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.CANT_CREATE_EDSOBJECT);
        }

        public IEdsFileInfo CreateFileInfo()
        {
            object fileInfoObj;

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // CreateInterface builds a new file-info object, whereas GetFileInfo wraps the
                // storage's own FileInfo. A null result falls through to CANT_CREATE_FILEINFO, and
                // a result that is not an IEDSFileInfo fails the cast.
                fileInfoObj = edsStorage.CreateInterface(typeof(IEDSFileInfo));
            }
            else
            {
                throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
            }


            if (fileInfoObj != null)
            {
                return new EdsFileInfo((IEDSFileInfo)fileInfoObj);
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.CANT_CREATE_FILEINFO);
        }

        public IEdsDeviceInfo CreateDeviceInfo()
        {
            object devIdObj;

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // Same pattern as CreateFileInfo, for the device identification. A null falls
                // through to CANT_CREATE_DEVICEINFO, and a result that is not an
                // IEDSDeviceIdentification fails the cast.
                devIdObj = edsStorage.CreateInterface(typeof(IEDSDeviceIdentification));
            }
            else
            {
                throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
            }


            if (devIdObj != null)
            {
                return new EdsDeviceInfo((IEDSDeviceIdentification)devIdObj);
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.CANT_CREATE_DEVICEINFO);
        }

        public IEdsObject GetObject(ushort mainIndex, byte subIndex)
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // Values are copied into a new EdsObject. Enum and integer fields are narrowed by
                // casts, and any nonzero PDOMapping becomes true. HighLimit, LowLimit and ObjFlags
                // are left unset. The fetched object is disposed after the copy.
                var edsObj = (IEDSObject)edsStorage.GetObject(mainIndex, subIndex);

                // The copy keeps no MainIndex, so callers must track the main index themselves.
                // SubNumber takes the object's SubIndex.
                var copy = new EdsObject
                {
                    AccessType = (byte)edsObj.AccessType,
                    DataType = (ushort)edsObj.DataType,
                    DefaultValue = edsObj.Default,
                    Denotation = edsObj.DataDescription,
                    DownloadFile = edsObj.Download,
                    ObjectKind = (byte)edsObj.ObjectKind,
                    ObjectType = (byte)edsObj.ObjectType,
                    ParameterName = edsObj.Name,
                    ParameterValue = edsObj.Value,
                    PDOMapping = edsObj.PDOMapping != 0,
                    SubNumber = (byte)edsObj.SubIndex,
                    UploadFile = edsObj.Upload
                };

                edsObj.Dispose();
                return copy;
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
        }

        public IEdsFileInfo GetFileInfo()
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // There is no null test on FileInfo: whatever it returns is cast and wrapped, and
                // each call builds a new EdsFileInfo.
                return new EdsFileInfo((IEDSFileInfo)edsStorage.FileInfo);
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
        }

        public void Save(string filePath)
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // ExportToFile returns a second storage for the written file; both it and the
                // current storage are disposed here, and nothing stays loaded.
                var newEdsStorage = edsStorage.ExportToFile(filePath);

                // The field is cleared only after ExportToFile returns, so a failed export leaves
                // the storage loaded. It is cleared before the disposals, so a Dispose that throws
                // still leaves nothing loaded, and a later Close does not dispose the old storage
                // again.
                this.edsStorage = null;

                edsStorage.Dispose();

                newEdsStorage.Dispose();

            }
        }

        public void SetObject(ushort mainIndex, byte subIndex, IEdsObject edsObject)
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {

                // Each call builds a fresh wrapper, adds it to the storage and then disposes it.
                // Null strings become "" except Name, which is passed as is. The sub index comes
                // from the parameter, not from SubNumber.
                var obj = (IEDSObject)edsStorage.CreateInterface(typeof(IEDSObject));

                // Both indices come from the parameters, so one EdsObject can be written at
                // several index pairs.
                obj.MainIndex = mainIndex;
                obj.SubIndex = subIndex;

                obj.Download = edsObject.DownloadFile ?? "";
                obj.Upload = edsObject.UploadFile ?? "";

                obj.DataType = edsObject.DataType;
                obj.DataDescription = edsObject.Denotation ?? "";
                obj.Default = edsObject.DefaultValue ?? "";
                obj.Name = edsObject.ParameterName;
                obj.Value = edsObject.ParameterValue ?? "";

                obj.ObjectKind = edsObject.ObjectKind;
                obj.ObjectType = edsObject.ObjectType;
                // Together with GetObject, this makes PDOMapping a 0/1 flag: a stored 2 reads back
                // as true and is written again as 1.
                obj.PDOMapping = edsObject.PDOMapping ? 1 : 0;
                // A byte outside the ObjectAccess members is passed through unchanged, since C#
                // enum casts do not check range.
                obj.AccessType = (EDSLibWrapper.ObjectAccess)edsObject.AccessType;

                edsStorage.AddObject(obj);
                obj.Dispose();


            }
            else
            {
                throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
            }
        }

        public void SetFileInfo(IEdsFileInfo fileInfo)
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                var fileInfoObj = (IEDSFileInfo)edsStorage.FileInfo;

                // Values are copied as given, with no null-to-empty replacement as in SetObject.
                // Unlike SetDeviceInfo, no setter is called on the storage: the fields are
                // assigned on the object FileInfo returns, which is then disposed.
                fileInfoObj.CreatedBy = fileInfo.CreatedBy;
                fileInfoObj.CreationTime = fileInfo.CreationTime;
                fileInfoObj.CreationDate = fileInfo.CreationDate;
                fileInfoObj.FileName = fileInfo.FileName;
                fileInfoObj.FileRevision = fileInfo.FileRevision;
                fileInfoObj.FileVersion = fileInfo.FileVersion;
                fileInfoObj.EDSVersion = fileInfo.EDSVersion;
                fileInfoObj.Description = fileInfo.Description;
                fileInfoObj.ModificationTime = fileInfo.ModificationTime;
                fileInfoObj.ModificationDate = fileInfo.ModificationDate;
                fileInfoObj.ModifiedBy = fileInfo.ModifiedBy;
                fileInfoObj.LastEDS = fileInfo.LastEDS;

                fileInfoObj.Dispose();
            }
            else
            {
                throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
            }
        }

        public IEdsDeviceInfo GetDeviceInfo()
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                // Wraps the storage's own device identification, unlike CreateDeviceInfo, which
                // asks the storage for a new one. Each call builds a new EdsDeviceInfo.
                return new EdsDeviceInfo((IEDSDeviceIdentification)edsStorage.DeviceInfo);
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_EDSFILE_LOADED);
        }

        public void SetDeviceInfo(IEdsDeviceInfo deviceInfo)
        {

            var edsStorage = this.edsStorage;

            if (edsStorage != null)
            {
                var devIdObj = (IEDSDeviceIdentification)edsStorage.DeviceInfo;

                devIdObj.VendorName = deviceInfo.VendorName;
                devIdObj.VendorNumber = deviceInfo.VendorNumber;
                devIdObj.ProductName = deviceInfo.ProductName;
                devIdObj.ProductNumber = deviceInfo.ProductNumber;
                devIdObj.RevisionNumber = deviceInfo.RevisionNumber;
                devIdObj.ProductVersion = deviceInfo.ProductVersion;
                devIdObj.ProductRevision = deviceInfo.ProductRevision;

                // Each flag becomes 1 or 0. For example, if only BaudRate125 and BaudRate250 are
                // true, those two fields get 1 and the other seven get 0.
                devIdObj.BaudRate_10 = deviceInfo.BaudRate10 ? 1 : 0;
                devIdObj.BaudRate_20 = deviceInfo.BaudRate20 ? 1 : 0;
                devIdObj.BaudRate_50 = deviceInfo.BaudRate50 ? 1 : 0;
                devIdObj.BaudRate_100 = deviceInfo.BaudRate100 ? 1 : 0;
                devIdObj.BaudRate_125 = deviceInfo.BaudRate125 ? 1 : 0;
                devIdObj.BaudRate_250 = deviceInfo.BaudRate250 ? 1 : 0;
                devIdObj.BaudRate_500 = deviceInfo.BaudRate500 ? 1 : 0;
                devIdObj.BaudRate_800 = deviceInfo.BaudRate800 ? 1 : 0;
                devIdObj.BaudRate_1000 = deviceInfo.BaudRate1000 ? 1 : 0;

                devIdObj.SimpleBootUpMaster = deviceInfo.SimpleBootUpMaster ? 1 : 0;
                devIdObj.SimpleBootUpSlave = deviceInfo.SimpleBootUpSlave ? 1 : 0;
                devIdObj.ExtendedBootUpMaster = deviceInfo.ExtendedBootUpMaster ? 1 : 0;
                devIdObj.ExtendedBootUpSlave = deviceInfo.ExtendedBootUpSlave ? 1 : 0;
                devIdObj.GroupMessaging = deviceInfo.GroupMessaging ? 1 : 0;
                devIdObj.LSS_Supported = deviceInfo.LssSupported ? 1 : 0;

                // The counts, names and order code below are copied unchanged, with no range or
                // null checks.
                devIdObj.Granularity = deviceInfo.Granularity;
                devIdObj.DynamicChannelsSupported = deviceInfo.DynamicChannelsSupported;
                devIdObj.NrOfRXPDO = deviceInfo.NrOfRXPDO;
                devIdObj.NrOfTXPDO = deviceInfo.NrOfTXPDO;

                devIdObj.LMT_ManufacturerName = deviceInfo.LmtManufacturerName;
                devIdObj.LMT_ProductName = deviceInfo.LmtProductName;

                devIdObj.OrderCode = deviceInfo.OrderCode;

                // The filled object is handed back to the storage before it is disposed.
                edsStorage.SetDeviceInfo(devIdObj);


                devIdObj.Dispose();
            }
            else
            {
                throw new AesEdsCreatorException(AesEdsCreatorErrors.ERROR_SET_DEVICEINFO);
            }
        }

        #endregion

        #region private methods

        #region event callback

        private void OnEDSSysProgressCallback(uint msgid, IntPtr lparam)
        {
        }

        #endregion

        #endregion

        #region help methods

        #endregion

    }
}
