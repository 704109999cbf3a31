/*
 * Turns a module definition XML stream into a ModuleSet in stages. Links are resolved against
 * dictionaries of parsed array and object instances, so later changes to one of them (object index
 * ranges per link, multi array renumbering) are seen by every module that links that name. Modules
 * that fail the checks on index ranges, sub names or PDO ranges are dropped before the result is
 * split by ID. A mandatory number that is missing or unparsable makes the following .Value throw,
 * which aborts the whole Read.
 */
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using System.IO;

namespace Belrilor.AesEdsCreator.Data
{
    public class ModuleSetReader : IModuleSetReader
    {
        /// <summary>
        /// Arrays and objects are parsed into name-keyed dictionaries first, so modules can resolve
        /// their links by name. Each bus count comes from the first multi array link of the first
        /// ID 0 or ID 1 module, and is 0 when there is no such module or it has no multi array link.
        /// </summary>
        public IModuleSet Read(Stream stream, out int electricBusMaxCount, out int pneumaticBusMaxCount)
        {
            XmlDocument modulesDefXml = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // document.
            modulesDefXml.XmlResolver = null;
            modulesDefXml.Load(stream);

            IDictionary<string, ISingleModuleArray> singleModuleArrays = this.ParseSingleModuleArrays(modulesDefXml);
            IDictionary<string, IMultiModuleArray> multiModuleArrays = this.ParseMultiModuleArrays(modulesDefXml);
            IDictionary<string, IModuleObject> moduleObjects = this.ParseModuleObjects(modulesDefXml);
            IList<IModule> parsedModules = this.ParseModules(modulesDefXml.SelectNodes("/ModuleSet/Modules/Module"), singleModuleArrays, multiModuleArrays, moduleObjects);

            ModuleSet res = new ModuleSet();
            IModule module;

            // Both lines reuse the variable module. NoOfSubs is at least 1 here because
            // ParseModules raises lower counts. Example: if the first ID 0 module's first multi
            // link has NoOfSubs 8, electricBusMaxCount is 8.
            electricBusMaxCount = ((module = parsedModules.FirstOrDefault(mod => mod.ID == 0)) != null && module.MultiModuleArrays.Count > 0 ? module.MultiModuleArrays[0].NoOfSubs : 0);
            pneumaticBusMaxCount = ((module = parsedModules.FirstOrDefault(mod => mod.ID == 1)) != null && module.MultiModuleArrays.Count > 0 ? module.MultiModuleArrays[0].NoOfSubs : 0);

            res.ElectricModules = parsedModules.Where(mod => mod.ID == 0).ToList();
            res.PneumaticModules = parsedModules.Where(mod => mod.ID == 1).ToList();

            return res;
        }

        #region Workers
        private IList<IModule> ParseModules(XmlNodeList moduleNodes, IDictionary<string, ISingleModuleArray> singleModuleArrays, IDictionary<string, IMultiModuleArray> multiModuleArrays, IDictionary<string, IModuleObject> moduleObjects)
        {
            // Builds one Module per XML node. ModuleID is mandatory, so a missing or unparsable
            // value throws here.
            Module[] res = moduleNodes.Cast<XmlNode>().Select(node =>
            {
                Module module = new Module();
                module.ID = (int)this.ReadNumber(node, "./ModuleID/Value", true, 0).Value;
                module.DisplayName = this.ReadText(node, "./DisplayName/Value");
                module.ImportName = this.ReadText(node, "./ImportName/Value");
                // Gives 1 when none of the bits in mask 13 are set and 0 otherwise. Example: 2
                // gives 2 & 13 = 0, so 1; 5 gives 5 & 13 = 5, so 0. A missing node uses default 0
                // and gives 1. An unparsable value is null, the comparison is false, and the
                // result is 0.
                module.AdditionalInfoFlags = ((this.ReadNumber(node, "./AdditionalInfo/Value", false, 0) & 13) == 0 ? 1 : 0);

                // A link whose name has no parsed array, such as one dropped for a bad main index,
                // is skipped rather than failing the module.
                this.ParseArrayLinks(node.SelectNodes("./SingleModuleArrays/SingleModuleArrayLink"), singleModuleArrays, module.SingleModuleArrays, ".");
                this.ParseArrayLinks(node.SelectNodes("./MultiModuleArrays/MultiModuleArrayLink"), multiModuleArrays, module.MultiModuleArrays, ".");
                this.ParseObjectLinks(node.SelectNodes("./Objects/Object"), moduleObjects, module.ModuleObjects);

                // fix empty arrays, because EDSLibNet.Import throws an exception if index has counter [0]
                foreach (var link in module.SingleModuleArrays)
                    if (link.NoOfSubs <= 0)
                        link.NoOfSubs = 1;
                foreach (var link in module.MultiModuleArrays)
                    if (link.NoOfSubs <= 0)
                        link.NoOfSubs = 1;

                return module;
            }).ToArray<Module>();

            // Drops a module that links nothing, any of whose linked arrays has no sub names, or
            // any of whose objects lies outside main indices 0 to 23 or is SingleIndex with PDO
            // ends that differ.
            var parsedModules = res.Where(m =>
            {
                if (m.ModuleObjects.Count <= 0&&m.SingleModuleArrays.Count <= 0&&m.MultiModuleArrays.Count <= 0)
                    return false;

                foreach (var l in m.SingleModuleArrays)
                    if (l.ModuleArray.SubNames.Count <= 0)
                        return false;

                foreach (var l in m.MultiModuleArrays)
                    if (l.ModuleArray.SubNames.Count <= 0)
                        return false;
                foreach (var o in m.ModuleObjects)
                {
                    // Checks the range ParseObjectLinks wrote. All modules are parsed before this
                    // filter runs, so a shared object holds the range from the last module that
                    // linked it.
                    if ((o.FirstMainIndex < 0)||(o.LastMainIndex >= 24))
                        return false;
                    if (o.MappingDirection == MappingDirection.SingleIndex)
                    {
                        // int? comparison: two nulls count as equal, a null and a number do not.
                        if (o.FirstMappablePdo != o.LastMappablePdo)
                            return false;
                    }
                }
                return true;
            }).ToArray<Module>();

            // Taken from the filtered list, so a dropped first module takes no part in the
            // renumbering below.
            Module firstElectricModule = parsedModules.FirstOrDefault(mod => mod.ID == 0),
                   firstPneumaticModule = parsedModules.FirstOrDefault(mod => mod.ID == 1);

            // we need to fix the MainIndex
            // some modules are defined with SingleMainIndex flag, but do not have them set
            int mainIndex;
            if (firstElectricModule != null)
            {
                // Numbering starts at 1 in link order. Example: three multi links give MainIndex
                // 1, 2 and 3. The arrays are the dictionary instances, so every other module
                // linking them sees the new index, which replaces the value read from the XML and
                // checked against 0 to 23.
                mainIndex = 1;
                foreach (var link in firstElectricModule.MultiModuleArrays)
                    link.ModuleArray.MainIndex = mainIndex++;
            }

            if (firstPneumaticModule != null)
            {
                // Pneumatic numbering restarts at 1, independent of the electric one.
                mainIndex = 1;
                foreach (var link in firstPneumaticModule.MultiModuleArrays)
                    link.ModuleArray.MainIndex = mainIndex++;
            }

            return parsedModules;
        }

        #region Links parser
        private void ParseArrayLinks<T>(XmlNodeList linkNodes, IDictionary<string, T> availableArrays, IList<IModuleArrayLink<T>> moduleList, string basePath)
            where T : IModuleArray
        {

            int c = linkNodes.Count;
            IModuleArrayLink<T> link;

            for (int i = 0; i < c; ++i)
            {
                XmlNode node = linkNodes.Item(i);

                string name = this.ReadText(node, basePath + "/ModuleArrayLinkName/Value");
                T arr;

                // A missing name node gives null, and TryGetValue with a null key throws
                // ArgumentNullException. Unknown names are skipped.
                if (!availableArrays.TryGetValue(name, out arr))
                    continue;

                link = new ModuleArrayLink<T>();
                link.ModuleArray = arr;
                // NoOfSubs must be present and parse as a number, otherwise .Value throws. 0 is
                // accepted here and raised to 1 later in ParseModules.
                link.NoOfSubs = (int)this.ReadNumber(node, basePath + "/NoOfSubs/Value", true, (ulong)(i == 0 ? c - 1 : 0)).Value;

                moduleList.Add(link);
            }
        }
        #endregion

        #region Object parser
        private void ParseObjectLinks(XmlNodeList objectNodes, IDictionary<string, IModuleObject> availableObjects, IList<IModuleObject> moduleList)
        {
            int c = objectNodes.Count;

            for (int i = 0; i < c; ++i)
            {
                XmlNode node = objectNodes.Item(i);
                // The name sits one level deeper than in array links, under ObjectLink.
                string name = this.ReadText(node, "./ObjectLink/ObjectLinkName/Value");
                IModuleObject obj;

                // A missing name, an unknown name or a null entry skips the node instead of
                // throwing.
                if ((name == null) || !availableObjects.TryGetValue(name, out obj) || (obj == null))
                    continue;

                obj.FirstMainIndex = (int)this.ReadNumber(node, "./MainIndex/Value", true, 0).Value;
                switch (obj.MappingDirection)
                {
                    case MappingDirection.SingleIndex:
                        // SingleIndex covers exactly its main index. Example: MainIndex 3 gives 3
                        // to 3.
                        obj.FirstMainIndex = obj.LastMainIndex = (int)this.ReadNumber(node, "./MainIndex/Value", true, 0).Value;
                        break;

                    case MappingDirection.SingleLingular:
                    case MappingDirection.SingleBoth:
                        obj.FirstMainIndex = (int)this.ReadNumber(node, "./MainIndex/Value", true, 0).Value;
                        // Example: MainIndex 3 with NoOfSubs 4 gives 3 to 3 + 4 - 1 = 6. NoOfSubs
                        // is mandatory here, and a value of 0 gives LastMainIndex 2, one below the
                        // start.
                        obj.LastMainIndex = obj.FirstMainIndex + (int)this.ReadNumber(node, "./NoOfSubs/Value", true, 1).Value - 1;
                        break;

                    case MappingDirection.MultiBoth:
                    case MappingDirection.MultiLingular:
                        obj.FirstMainIndex = 0;
                        // Multi directions span the full range 0 to 23 whatever MainIndex says.
                        obj.LastMainIndex = 24 - 1;
                        break;

                    default:
                        // This continue applies to the for loop, so objects with any other
                        // direction, such as None, are not added to the module.
                        continue;
                }

                moduleList.Add(obj);
            }

            /* sort it - objects with equal first main index are ordered by their mapping direction */
            bool sorted;
            IModuleObject listItem;

            // Each move takes item i out and reinserts it at i - 1, which swaps neighbours. Passes
            // repeat until one moves nothing, and equal pairs are never moved, so they keep their
            // order. Example: first indices 5, 2, 2 become 2, 5, 2 and then 2, 2, 5 in the first
            // pass, and the second pass finds nothing to move.
            do
            {
                sorted = true;

                for (int i = 1; i < moduleList.Count; ++i)
                {
                    /* check if the two object have an equal first main index and 
                     * compare them by mapping directions */
                    if (moduleList[i].FirstMainIndex == moduleList[i - 1].FirstMainIndex)
                    {
                        /* compare by MappingDirection - the more strict, the smaller => [a-1] <= [a] 
                         * otherwise move the above object to the head of the list */

                        if (moduleList[i - 1].MappingDirection > moduleList[i].MappingDirection)
                        {
                            listItem = moduleList[i];
                            moduleList.RemoveAt(i);
                            moduleList.Insert(i - 1, listItem);
                            sorted = false;
                        }
                    }
                    else if (moduleList[i].FirstMainIndex < moduleList[i - 1].FirstMainIndex)
                    /* move the object with the lower first index above the previous one */
                    {
                        listItem = moduleList[i];
                        moduleList.RemoveAt(i);
                        moduleList.Insert(i - 1, listItem);
                        sorted = false;
                    }
                }
            } while (!sorted);
        }
        #endregion

        #region Array parsers
        private IDictionary<string, ISingleModuleArray> ParseSingleModuleArrays(XmlDocument document)
        {
            XmlNodeList xmlArrays = document.SelectNodes("/ModuleSet/ModuleArrays/SingleModuleArray");
            SingleModuleArray[] arr = xmlArrays.Cast<XmlNode>().Select(node =>
            {
                SingleModuleArray array = new SingleModuleArray();
                this.ParseModuleArray(node, array);
                // Both ends are mandatory; a missing or unparsable one throws.
                array.FirstMainIndex = (int)this.ReadNumber(node, "./FirstMainIndex/Value", true, 0).Value;
                array.LastMainIndex = (int)this.ReadNumber(node, "./LastMainIndex/Value", true, 0).Value;

                return array;
            }).ToArray<SingleModuleArray>();

            // Arrays with either end outside 0 to 23 are left out, so module links naming them are
            // skipped later. ToDictionary throws when two arrays share a Name or a Name is null.
            return arr.Where(array =>
            {
                if ((array.FirstMainIndex < 0)||(array.FirstMainIndex >= 24))
                    return false;
                if ((array.LastMainIndex < 0) || (array.LastMainIndex >= 24))
                    return false;
                return true;
            }).ToDictionary<SingleModuleArray, string, ISingleModuleArray>(array => array.Name, array => array);
        }

        private IDictionary<string,IMultiModuleArray> ParseMultiModuleArrays(XmlDocument document)
        {
            XmlNodeList xmlArrays = document.SelectNodes("/ModuleSet/ModuleArrays/MultiModuleArray");
            MultiModuleArray[] arr = xmlArrays.Cast<XmlNode>().Select(node =>
            {
                MultiModuleArray array = new MultiModuleArray();
                this.ParseModuleArray(node, array);
                // Mandatory. ParseModules later overwrites it for arrays linked by the first
                // electric and the first pneumatic module.
                array.MainIndex = (int)this.ReadNumber(node, "./MainIndex/Value", true, 0).Value;

                return array;
            }).ToArray<MultiModuleArray>(); 

            // Same 0 to 23 filter and duplicate-name rule as for single arrays.
            return arr.Where(array =>
            {
                if ((array.MainIndex < 0) || (array.MainIndex >= 24))
                    return false;
                return true;
            }).ToDictionary<MultiModuleArray, string, IMultiModuleArray>(array => array.Name, array => array);
        }

        private IDictionary<string,IModuleObject> ParseModuleObjects(XmlDocument document)
        {
            // Objects are read from under ModuleArrays, beside the array elements.
            XmlNodeList xmlObjects = document.SelectNodes("/ModuleSet/ModuleArrays/ModuleObject");
            ModuleObject[] arr = xmlObjects.Cast<XmlNode>().Select(node =>
            {
                ModuleObject obj = new ModuleObject();
                this.ParseModuleObjectBase(node, obj);
                obj.SubNullName = this.ReadText(node, "./SubNullName/Value");

                return obj;
            }).ToArray<ModuleObject>();

            // No range filter here, because ranges are set per link in ParseObjectLinks. Duplicate
            // or missing names make ToDictionary throw.
            return arr.ToDictionary<ModuleObject, string, IModuleObject>(obj => obj.Name, obj => obj);
        }
        #endregion

        #region Parse data object
        /// <summary>
        /// PDO fields are read only when PdoMapping is above 0; otherwise MappingDirection and both
        /// PDO numbers keep their defaults.
        /// </summary>
        private void ParseModuleObjectBase(XmlNode node, ModuleObjectBase obj)
        {
            obj.Name = this.ReadText(node, "./Name/Value");
            obj.ParameterName = this.ReadText(node, "./ParameterName/Value");
            obj.DataType = (int)this.ReadNumber(node, "./DataType/Value", true, 0).Value;
            obj.AccessType = this.ParseAccessType(this.ReadText(node, "./AccessType/Value"));
            obj.DefaultValue = this.ReadText(node, "./DefaultValue/Value");
            // PdoMapping is mandatory, so a missing or unparsable value throws.
            obj.PdoMappable = (this.ReadNumber(node, "./PdoMapping/Value", true, 0).Value > 0);
            if (obj.PdoMappable)
            {
                obj.MappingDirection = this.ParseMappingDirection(this.ReadText(node, "./Direction/Value"));
                // Both PDO numbers are optional here: a missing first gives 0 and a missing last
                // gives 7, but a present yet unparsable one still throws.
                obj.FirstMappablePdo = (int)this.ReadNumber(node, "./FirstMappablePDO/Value", false, 0).Value;
                obj.LastMappablePdo = (int)this.ReadNumber(node, "./LastMappablePDO/Value", false, 7).Value;
            }
            obj.LowLimit = this.ReadText(node, "./LowLimit/Value");
            obj.HighLimit = this.ReadText(node, "./HighLimit/Value");
        }

        /// <summary>
        /// Reads the same fields as ParseModuleObjectBase, except that the PDO numbers are
        /// mandatory and SubNames is added.
        /// </summary>
        private void ParseModuleArray(XmlNode node, ModuleArray array)
        {
            array.Name = this.ReadText(node, "./Name/Value");
            array.ParameterName = this.ReadText(node, "./ParameterName/Value");
            array.DataType = (int)this.ReadNumber(node, "./DataType/Value", true, 0).Value;
            array.AccessType = this.ParseAccessType(this.ReadText(node, "./AccessType/Value"));
            array.DefaultValue = this.ReadText(node, "./DefaultValue/Value");
            array.PdoMappable = (this.ReadNumber(node, "./PdoMapping/Value", true, 0).Value > 0);
            if (array.PdoMappable)
            {
                array.MappingDirection = this.ParseMappingDirection(this.ReadText(node, "./Direction/Value"));
                array.FirstMappablePdo = (int)this.ReadNumber(node, "./FirstMappablePDO/Value", true, 0).Value;
                array.LastMappablePdo = (int)this.ReadNumber(node, "./LastMappablePDO/Value", true, 7).Value;
            }
            array.LowLimit = this.ReadText(node, "./LowLimit/Value");
            array.HighLimit = this.ReadText(node, "./HighLimit/Value");
            // A missing SubNames node gives null and Split throws. An empty value gives one empty
            // name, and "a;b" gives two.
            array.SubNames = this.ReadText(node, "./SubNames/Value").Split(';');
        }
        #endregion

        #region Low level parsers
        /// <summary>
        /// Returns the default only for a missing optional node. It returns null for a missing
        /// mandatory node, and for text that does not parse whatever mandatory says.
        /// </summary>
        private UInt64? ReadNumber(XmlNode node, string path, bool mandatory, UInt64 defaultValue)
        {
            if (string.IsNullOrWhiteSpace(path))
                return null;

            XmlNode valueNode = node.SelectSingleNode(path);
            if (valueNode == null)
                return (mandatory ? null : (UInt64?)defaultValue);

            string val = valueNode.InnerText;
            // Only a lowercase 0x prefix with at least one digit after it is read as hex. Example:
            // "0x1A" gives 26 and "12" gives 12, while "0X1A", "0x", " 12" and "-5" all give null.
            if ((val.Length > 2) && (val.Substring(0, 2) == "0x"))
            {
                UInt64 res;
                if (UInt64.TryParse(val.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out res))
                    return res;
            }
            else
            {
                UInt64 res;
                if (UInt64.TryParse(val, NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out res))
                    return res;
            }

            return null;
        }

        private string ReadText(XmlNode node, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return null;

            XmlNode valueNode = node.SelectSingleNode(path);

            // Returns InnerText, which joins the text of all child nodes, or null when the path
            // matches nothing.
            return(valueNode==null?null:valueNode.InnerText);
        }

        /// <summary>
        /// Only the first two characters count, case-insensitively. Examples: "rw" and "WR" give
        /// ReadWrite and "WO" gives WriteOnly, while a lone "W", "RO", "CONST", empty text or
        /// unknown text give ReadOnly.
        /// </summary>
        private AccessType ParseAccessType(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return AccessType.ReadOnly;
            switch (char.ToUpper(text[0], CultureInfo.InvariantCulture))
            {
                case 'R':
                    return (text.Length >= 2 ? (char.ToUpper(text[1], CultureInfo.InvariantCulture) == 'W' ? AccessType.ReadWrite : AccessType.ReadOnly) : AccessType.ReadOnly);
                case 'W':
                    return (text.Length >= 2 ? (char.ToUpper(text[1], CultureInfo.InvariantCulture) == 'R' ? AccessType.ReadWrite : AccessType.WriteOnly) : AccessType.ReadOnly);
                case 'C':
                    return AccessType.ReadOnly;
            }
            return AccessType.ReadOnly;
        }

        private MappingDirection ParseMappingDirection(string text)
        {
            if (text == null)
                return MappingDirection.None;
            // Underscores are removed and the text is upper-cased with the current culture, so
            // "Single_Lingual" and "SINGLELINGULAR" both give SingleLingular; unknown text gives
            // None.
            switch (text.Replace("_", "").ToUpper())
            {
                case "SINGLEBOTH":
                    return MappingDirection.SingleBoth;
                case "SINGLELINGULAR":
                    return MappingDirection.SingleLingular;
                case "SINGLELINGUAL":
                    return MappingDirection.SingleLingular;
                case "SINGLEINDEX":
                    return MappingDirection.SingleIndex;
                case "MULTIBOTH":
                    return MappingDirection.MultiBoth;
                case "MULTILINGULAR":
                    return MappingDirection.MultiLingular;
                case "MULTILINGUAL":
                    return MappingDirection.MultiLingular;
            }

            return MappingDirection.None;
        }
        #endregion
        #endregion
    }
}
