using System.Collections.Generic;
using System.Linq;

using Belrilor.AesEdsCreator.Data;

using EDSLibWrapper;

namespace Belrilor.AesEdsCreator.Generator
{
    /// <summary>
    /// The writing half. Main index m of the electric modules is EDS index 0x2000 + m, of the
    /// pneumatic modules 0x3000 + m. Each such index is a record: sub 0 counts its entries, and the
    /// modules, in list order, append their entries as the next sub-indices.
    /// </summary>
    public partial class EdsGenerator
    {

        #region private fields

        private const byte ObjectTypeVar = 0x7;
        private const byte ObjectTypeRecord = 0x9;
        private const int MaxPdoBytes = 8;

        #endregion

        #region private methods

        /// <summary>
        /// Clears the maps, loads the template and counts the sub-entries of every multi module
        /// array over all links of the given modules.
        /// </summary>
        private void PrepareGeneration(IList<IModule> electricModules, IList<IModule> pneumaticModules)
        {
            this.dictModulesInEds.Clear();
            this.dictRPdo.Clear();
            this.dictTPdo.Clear();

            this.edsFile.Load(this.applicationSettings.EdsTemplateFile);

            foreach (IModule module in electricModules.Concat(pneumaticModules))
            {
                foreach (IModuleArrayLink<IMultiModuleArray> link in module.MultiModuleArrays)
                {
                    ArrayCount<IMultiModuleArray> arrayCount;
                    if (!this.dictModulesInEds.TryGetValue(link.ModuleArray.Name, out arrayCount))
                    {
                        arrayCount = new ArrayCount<IMultiModuleArray> { Array = link.ModuleArray };
                        this.dictModulesInEds.Add(link.ModuleArray.Name, arrayCount);
                    }
                    arrayCount.Count += link.NoOfSubs;
                }
            }
        }

        private void WriteEdsObjects(IList<IModule> electricModules, IList<IModule> pneumaticModules)
        {
            this.WriteModules(electricModules, 0x2000);
            this.WriteModules(pneumaticModules, 0x3000);

            this.WritePdoMappings(this.dictRPdo, 0x1600, "RPDO mapping parameter");
            this.WritePdoMappings(this.dictTPdo, 0x1A00, "TPDO mapping parameter");
        }

        /// <summary>
        /// Sets product name and PDO counts in the device info and saves the file.
        /// </summary>
        private void SaveEdsFile(string productName, string outputFilePath)
        {
            IEdsDeviceInfo deviceInfo = this.edsFile.GetDeviceInfo();

            deviceInfo.ProductName = productName;
            deviceInfo.NrOfRXPDO = (ushort)this.dictRPdo.Count;
            deviceInfo.NrOfTXPDO = (ushort)this.dictTPdo.Count;

            this.edsFile.SetDeviceInfo(deviceInfo);
            this.edsFile.Save(outputFilePath);
        }

        /// <summary>
        /// Collects the entries of one bus by main index, then writes one record for each.
        /// </summary>
        private void WriteModules(IList<IModule> modules, int baseIndex)
        {
            var records = new SortedDictionary<int, List<IEdsObject>>();

            foreach (IModule module in modules)
            {
                foreach (IModuleObject moduleObject in module.ModuleObjects)
                    for (int mainIndex = moduleObject.FirstMainIndex; mainIndex <= moduleObject.LastMainIndex; ++mainIndex)
                        this.AddEntry(records, baseIndex, mainIndex, moduleObject, moduleObject.ParameterName);

                foreach (IModuleArrayLink<ISingleModuleArray> link in module.SingleModuleArrays)
                {
                    ISingleModuleArray array = link.ModuleArray;
                    for (int mainIndex = array.FirstMainIndex; mainIndex <= array.LastMainIndex; ++mainIndex)
                        for (int i = 0; i < link.NoOfSubs; ++i)
                            this.AddEntry(records, baseIndex, mainIndex, array, array.SubNames[i % array.SubNames.Count]);
                }
            }

            // a multi module array once per bus, with the entries of all its links
            foreach (IMultiModuleArray array in modules.SelectMany(module => module.MultiModuleArrays).Select(link => link.ModuleArray).Distinct())
                for (int i = 0; i < this.dictModulesInEds[array.Name].Count; ++i)
                    this.AddEntry(records, baseIndex, array.MainIndex, array, array.SubNames[i % array.SubNames.Count]);

            foreach (KeyValuePair<int, List<IEdsObject>> record in records)
                this.WriteRecord(baseIndex + record.Key, record.Value, record.Value.Count - 2);
        }

        /// <summary>
        /// Appends one entry to the record of a main index (record object and sub 0 come first) and
        /// maps it into a PDO.
        /// </summary>
        private void AddEntry(IDictionary<int, List<IEdsObject>> records, int baseIndex, int mainIndex, IModuleObjectBase definition, string parameterName)
        {
            List<IEdsObject> entries;
            if (!records.TryGetValue(mainIndex, out entries))
            {
                entries = this.CreateRecord(definition.ParameterName, ObjectKind.MANUFACTURER);
                records.Add(mainIndex, entries);
            }
            if (definition.SubNullName != null)
                entries[1].ParameterName = definition.SubNullName;

            IEdsObject entry = this.CreateVar(parameterName, definition.DataType, definition.AccessType, definition.DefaultValue);
            entry.LowLimit = definition.LowLimit;
            entry.HighLimit = definition.HighLimit;
            entry.PDOMapping = definition.PdoMappable;
            entries.Add(entry);

            this.MapToPdo(definition, baseIndex + mainIndex, entries.Count - 2);
        }

        /// <summary>
        /// Puts a mappable entry into the first PDO of its range with room left: read-only entries
        /// into a TPDO, the others into an RPDO.
        /// </summary>
        private void MapToPdo(IModuleObjectBase definition, int index, int subIndex)
        {
            byte size = this.dataTypeSizes.GetSize(definition.DataType);
            if (!definition.PdoMappable || (size == 0))
                return;

            IDictionary<int, PdoCount> pdos = (definition.AccessType == AccessType.ReadOnly ? this.dictTPdo : this.dictRPdo);
            for (int pdoNumber = definition.FirstMappablePdo.Value; pdoNumber <= definition.LastMappablePdo.Value; ++pdoNumber)
            {
                PdoCount pdo;
                if (!pdos.TryGetValue(pdoNumber, out pdo))
                    pdos.Add(pdoNumber, pdo = new PdoCount());

                if (pdo.ByteCount + size <= MaxPdoBytes)
                {
                    pdo.ObjectCount++;
                    pdo.ByteCount += size;
                    pdo.MappedObjects.Add((uint)((index << 16) | (subIndex << 8) | (size * 8)));
                    return;
                }
            }

            throw new AesEdsCreatorException(AesEdsCreatorErrors.NO_FREE_PDO);
        }

        private void WritePdoMappings(IDictionary<int, PdoCount> pdos, int baseIndex, string parameterName)
        {
            foreach (KeyValuePair<int, PdoCount> pdo in pdos.OrderBy(entry => entry.Key))
            {
                List<IEdsObject> entries = this.CreateRecord(parameterName, ObjectKind.OPTIONAL);
                foreach (uint mappedObject in pdo.Value.MappedObjects)
                    entries.Add(this.CreateVar("Mapped object " + (entries.Count - 1), (int)DataType.UNSIGNED32, AccessType.ReadWrite, "0x" + mappedObject.ToString("X8")));

                this.WriteRecord(baseIndex + pdo.Key, entries, pdo.Value.ObjectCount);
            }
        }

        /// <summary>
        /// The record object and its sub 0, which counts the entries.
        /// </summary>
        private List<IEdsObject> CreateRecord(string parameterName, ObjectKind objectKind)
        {
            IEdsObject record = this.edsFile.CreateObject();
            record.ParameterName = parameterName;
            record.ObjectType = ObjectTypeRecord;
            record.ObjectKind = (byte)objectKind;

            return new List<IEdsObject> { record, this.CreateVar("Number of entries", (int)DataType.UNSIGNED8, AccessType.ReadOnly, null) };
        }

        private IEdsObject CreateVar(string parameterName, int dataType, AccessType accessType, string defaultValue)
        {
            IEdsObject edsObject = this.edsFile.CreateObject();
            edsObject.ParameterName = parameterName;
            edsObject.ObjectType = ObjectTypeVar;
            edsObject.DataType = (ushort)dataType;
            edsObject.AccessType = (byte)accessType;
            edsObject.DefaultValue = defaultValue;
            return edsObject;
        }

        /// <summary>
        /// Writes the record object, then sub 0 with the count, then its entries from sub 1 on.
        /// </summary>
        private void WriteRecord(int index, List<IEdsObject> entries, int count)
        {
            entries[1].DefaultValue = count.ToString();
            for (int i = 0; i < entries.Count; ++i)
                this.edsFile.SetObject((ushort)index, (byte)(i == 0 ? 0 : i - 1), entries[i]);
        }

        #endregion
    }
}
