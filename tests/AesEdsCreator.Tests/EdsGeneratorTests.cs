/*
 * Tests the EDS generator against the shipped module catalogue, which each test instance reads
 * through the test settings. A test picks modules by import name, writes an EDS to a temporary
 * file and parses the INI-style output back into section-to-key maps. It then checks the device
 * info, object entries and PDO mapping values. Other tests expect a PDO overflow to throw without
 * creating the file, and an EdsFile with no loaded template to reject calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belrilor.AesEdsCreator.Data;
using Belrilor.AesEdsCreator.Generator;
using Belrilor.CodeIsolators.IO;
using Xunit;

namespace Belrilor.AesEdsCreator.Tests
{
    public class EdsGeneratorTests
    {
        private readonly IApplicationSettings applicationSettings = new OutputFolderSettings();
        private readonly IModuleSet moduleSet;

        /// <summary>
        /// xUnit builds a new instance for each test, so the catalogue file is read again for every
        /// test.
        /// </summary>
        public EdsGeneratorTests()
        {
            int electricBusMaxCount, pneumaticBusMaxCount;
            using (Stream stream = new DefaultFile().OpenRead(this.applicationSettings.ModuleDefinitionFile))
                this.moduleSet = new ModuleSetReader().Read(stream, out electricBusMaxCount, out pneumaticBusMaxCount);
        }

        /// <summary>
        /// Results follow the order of importNames, one per name, so a repeated name yields the
        /// same module several times; Single throws if a name matches no module or several.
        /// </summary>
        private IList<IModule> Modules(IList<IModule> modules, params string[] importNames)
        {
            return importNames.Select(name => modules.Single(module => module.ImportName == name)).ToList();
        }

        /// <summary>
        /// The EdsFile and the generator receive the same IFile and IPath instances.
        /// </summary>
        private IEdsGenerator CreateGenerator()
        {
            IFile file = new DefaultFile();
            IPath path = new DefaultPath();
            return new EdsGenerator(new EdsFile(file, path), new DataTypeSizes(), this.applicationSettings, file, path);
        }

        /// <summary>
        /// The written EDS as section name to keys.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> ReadEds(string filePath)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> section = null;
            foreach (string line in File.ReadAllLines(filePath).Select(text => text.Trim()).Where(text => text.Length > 0 && !text.StartsWith(";")))
            {
                // A header line opens a new map that later key lines fill; keys split at the first
                // '=', so a value may itself contain '=', and a repeated section or key makes Add
                // throw.
                if (line.StartsWith("["))
                    sections.Add(line.Trim('[', ']'), section = new Dictionary<string, string>());
                else
                    section.Add(line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));
            }
            return sections;
        }

        [Fact]
        public void Generate_WritesModulesProductNameAndPdoMappings()
        {
            // A GUID name keeps repeated runs apart, and the finally block deletes the file even
            // when an assertion fails.
            string outputFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".eds");
            try
            {
                // Two electric and two pneumatic modules, each group in the given order.
                this.CreateGenerator().Generate(Modules(this.moduleSet.ElectricModules, "DI16", "AI1"), Modules(this.moduleSet.PneumaticModules, "Einspeisung", "V2"), "Testprodukt", outputFilePath);
                var eds = ReadEds(outputFilePath);

                Assert.Equal("Testprodukt", eds["DeviceInfo"]["ProductName"]);
                Assert.Equal("1", eds["DeviceInfo"]["NrOfRXPDO"]);
                Assert.Equal("4", eds["DeviceInfo"]["NrOfTXPDO"]);
                Assert.Equal("Device type", eds["1000"]["ParameterName"]);

                // a single array entry at 0x2003, in a record counted by sub 0
                Assert.Equal("0x9", eds["2003"]["ObjectType"]);
                // SubNumber 2 counts sub 0 plus the single array entry.
                Assert.Equal("2", eds["2003"]["SubNumber"]);
                Assert.Equal("1", eds["2003sub0"]["DefaultValue"]);
                Assert.Equal("Eingänge 0-15", eds["2003sub1"]["ParameterName"]);
                Assert.Equal("0x0006", eds["2003sub1"]["DataType"]);
                Assert.Equal("ro", eds["2003sub1"]["AccessType"]);
                Assert.Equal("1", eds["2003sub1"]["PDOMapping"]);

                // the electric module array once, with the sub-entries of both links
                Assert.Equal("2", eds["2001sub0"]["DefaultValue"]);
                Assert.Equal("Modultyp", eds["2001sub2"]["ParameterName"]);

                // sub 0 named by the object's SubNullName
                Assert.Equal("Anzahl Druckwerte", eds["3002sub0"]["ParameterName"]);
                Assert.Equal("rw", eds["3004sub2"]["AccessType"]);
                Assert.Contains("0x3002", eds["ManufacturerObjects"].Values);

                // read-only entries into TPDOs, the others into RPDOs: index, sub, bit length
                Assert.Equal("1", eds["1A00sub0"]["DefaultValue"]);
                // A mapping value packs index, sub-index and bit length: 0x20030110 is index
                // 0x2003, sub 0x01, 0x10 = 16 bits, matching the CANopen UNSIGNED16 type 0x0006 of
                // 2003sub1.
                Assert.Equal("0x20030110", eds["1A00sub1"]["DefaultValue"]);
                Assert.Equal("0x20060120", eds["1A01sub1"]["DefaultValue"]);
                Assert.Equal("0x20020108", eds["1A02sub1"]["DefaultValue"]);
                Assert.Equal("0x30020120", eds["1A04sub1"]["DefaultValue"]);
                // The one RPDO takes two 8-bit entries, subs 1 and 2 of object 0x3004, the
                // writable one.
                Assert.Equal("2", eds["1600sub0"]["DefaultValue"]);
                Assert.Equal("0x30040108", eds["1600sub1"]["DefaultValue"]);
                Assert.Equal("0x30040208", eds["1600sub2"]["DefaultValue"]);
                Assert.Contains("0x1A04", eds["OptionalObjects"].Values);
            }
            finally
            {
                File.Delete(outputFilePath);
            }
        }

        [Fact]
        public void Generate_ThrowsArgumentException_WhenThePdoRangeOverflows()
        {
            // the analogue input maps 4 bytes into TPDO 1 only, so the third one has no room
            string outputFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".eds");
            // The overflow reaches the caller as an ArgumentException whose inner exception is the
            // AesEdsCreatorException, and no output file may be left behind.
            ArgumentException exception = Assert.Throws<ArgumentException>(() => this.CreateGenerator().Generate(Modules(this.moduleSet.ElectricModules, "AI1", "AI1", "AI1"), new List<IModule>(), "Testprodukt", outputFilePath));

            Assert.IsType<AesEdsCreatorException>(exception.InnerException);
            Assert.False(File.Exists(outputFilePath));
        }

        [Fact]
        public void EdsFile_Throws_BeforeLoad()
        {
            // Built without loading a template, the EdsFile rejects both object creation and
            // device info, each with its own message key.
            EdsFile edsFile = new EdsFile(new DefaultFile(), new DefaultPath());

            Assert.Equal("NO_EDSFILE_LOADED", Assert.Throws<AesEdsCreatorException>(() => edsFile.CreateObject()).Message);
            Assert.Equal("ERROR_SET_DEVICEINFO", Assert.Throws<AesEdsCreatorException>(() => edsFile.SetDeviceInfo(new EdsDeviceInfo())).Message);
        }
    }
}
