/*
 * Builds catalogue XML in memory and reads it with ModuleSetReader, checking how modules are split
 * by bus, how the bus counts arise and which catalogue rules drop or reshape entries. Each small
 * helper returns one XML fragment, and every field is wrapped as a Value element inside an element
 * named after it. Read joins the array definitions and the modules under one ModuleSet root,
 * encodes them as UTF-8 and passes that stream to the reader.
 */
using System.IO;
using System.Linq;
using System.Text;
using Belrilor.AesEdsCreator.Data;
using Xunit;

namespace Belrilor.AesEdsCreator.Tests
{
    public class ModuleSetReaderTests
    {
        private static string Value(string name, object value)
        {
            return "<" + name + "><Value>" + value + "</Value></" + name + ">";
        }

        /// <summary>
        /// Every object gets PdoMapping 1 and a hex DataType; the tests vary only name, access,
        /// direction and mappable PDO range.
        /// </summary>
        private static string ModuleObject(string name, string access, string direction, int firstPdo, int lastPdo)
        {
            return "<ModuleObject>" + Value("Name", name) + Value("ParameterName", name) + Value("DataType", "0x6") + Value("AccessType", access)
                + Value("PdoMapping", 1) + Value("Direction", direction) + Value("FirstMappablePDO", firstPdo) + Value("LastMappablePDO", lastPdo) + "</ModuleObject>";
        }

        private static string MultiModuleArray(string name)
        {
            return "<MultiModuleArray>" + Value("Name", name) + Value("ParameterName", name) + Value("DataType", 6) + Value("PdoMapping", 0)
                + Value("SubNames", "Modul") + Value("MainIndex", 7) + "</MultiModuleArray>";
        }

        private static string Module(int id, string importName, string multiLinks, string objects)
        {
            return "<Module>" + Value("ModuleID", id) + Value("ImportName", importName) + "<MultiModuleArrays>" + multiLinks + "</MultiModuleArrays><Objects>" + objects + "</Objects></Module>";
        }

        private static string MultiLink(string name, int noOfSubs)
        {
            return "<MultiModuleArrayLink>" + Value("ModuleArrayLinkName", name) + Value("NoOfSubs", noOfSubs) + "</MultiModuleArrayLink>";
        }

        /// <summary>
        /// The name sits inside an ObjectLink element, while MainIndex and NoOfSubs sit beside it
        /// inside Object.
        /// </summary>
        private static string ObjectLink(string name, int mainIndex, int noOfSubs)
        {
            return "<Object><ObjectLink>" + Value("ObjectLinkName", name) + "</ObjectLink>" + Value("MainIndex", mainIndex) + Value("NoOfSubs", noOfSubs) + "</Object>";
        }

        private static IModuleSet Read(string arrays, string modules, out int electricBusMaxCount, out int pneumaticBusMaxCount)
        {
            string xml = "<ModuleSet><ModuleArrays>" + arrays + "</ModuleArrays><Modules>" + modules + "</Modules></ModuleSet>";
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return new ModuleSetReader().Read(stream, out electricBusMaxCount, out pneumaticBusMaxCount);
        }

        [Fact]
        public void Read_SplitsModulesByBusAndGivesBusCounts()
        {
            int electricBusMaxCount, pneumaticBusMaxCount;
            // ModuleID 0 puts a module in the electric list and 1 in the pneumatic list, keeping
            // catalogue order. Each bus count is the NoOfSubs of the first link on that bus's
            // first module: Bus 10 on Buskoppler and Ventile 16 on Ventiltraeger.
            IModuleSet moduleSet = Read(
                MultiModuleArray("Bus") + MultiModuleArray("Diagnose") + MultiModuleArray("Ventile") + ModuleObject("Ausgang", "RW", "SingleLingular", 0, 3),
                Module(0, "Buskoppler", MultiLink("Bus", 10) + MultiLink("Diagnose", 1), "")
                + Module(1, "Ventiltraeger", MultiLink("Ventile", 16), "")
                + Module(0, "DO16", MultiLink("Bus", 1), ObjectLink("Ausgang", 4, 2)),
                out electricBusMaxCount, out pneumaticBusMaxCount);

            Assert.Equal(new[] { "Buskoppler", "DO16" }, moduleSet.ElectricModules.Select(module => module.ImportName));
            Assert.Equal(new[] { "Ventiltraeger" }, moduleSet.PneumaticModules.Select(module => module.ImportName));
            Assert.Equal(10, electricBusMaxCount);
            Assert.Equal(16, pneumaticBusMaxCount);

            // the first module's multi arrays are numbered from 1 in link order
            Assert.Equal(new[] { 1, 2 }, moduleSet.ElectricModules[0].MultiModuleArrays.Select(link => link.ModuleArray.MainIndex));
            // The last main index is the link's MainIndex plus NoOfSubs minus 1, so 4 with 2 subs
            // spans 4 to 5.
            IModuleObject output = moduleSet.ElectricModules[1].ModuleObjects.Single();
            Assert.Equal(4, output.FirstMainIndex);
            Assert.Equal(5, output.LastMainIndex);
        }

        [Fact]
        public void Read_AppliesTheCatalogueRules()
        {
            int electricBusMaxCount, pneumaticBusMaxCount;
            // D has an unknown direction, E would end past index 23, and P1 has no multi link; the
            // access and direction spellings test that case and a stray underscore are tolerated.
            IModuleSet moduleSet = Read(
                MultiModuleArray("Bus")
                + ModuleObject("A", "rw", "Single_Both", 0, 3)
                + ModuleObject("B", "WR", "MultiLingual", 0, 3)
                + ModuleObject("C", "WO", "SingleIndex", 1, 1)
                + ModuleObject("D", "CONST", "Sideways", 0, 3)
                + ModuleObject("E", "RO", "SingleLingular", 0, 3)
                + ModuleObject("F", "RO", "SingleLingular", 0, 3),
                Module(0, "M1", MultiLink("Bus", 0), ObjectLink("A", 5, 2) + ObjectLink("B", 9, 1) + ObjectLink("C", 0, 1) + ObjectLink("D", 3, 1))
                + Module(0, "Zu weit", MultiLink("Bus", 1), ObjectLink("E", 23, 2))
                + Module(1, "P1", "", ObjectLink("F", 2, 1)),
                out electricBusMaxCount, out pneumaticBusMaxCount);

            // a module with an object beyond main index 23 is dropped
            IModule module = moduleSet.ElectricModules.Single();
            // Zu weit links E at 23 with 2 subs, which would end at 24, so the whole module is
            // removed.
            Assert.Equal("M1", module.ImportName);

            // a first module with no multi array link is kept and gives the bus count 0
            Assert.Equal("P1", moduleSet.PneumaticModules.Single().ImportName);
            Assert.Equal(0, pneumaticBusMaxCount);

            // NoOfSubs below 1 is raised to 1
            Assert.Equal(1, module.MultiModuleArrays[0].NoOfSubs);
            // M1's Bus link has NoOfSubs 0, raised to 1, and as the first electric module it sets
            // the electric bus count to 1.
            Assert.Equal(1, electricBusMaxCount);

            // an unknown direction drops the object; equal first indices sort the stricter first
            Assert.Equal(new[] { "C", "B", "A" }, module.ModuleObjects.Select(obj => obj.Name));
            // Both "rw" and "WR" read as ReadWrite; C and B both start at 0, and WriteOnly C sorts
            // ahead of ReadWrite B.
            Assert.Equal(new[] { AccessType.WriteOnly, AccessType.ReadWrite, AccessType.ReadWrite }, module.ModuleObjects.Select(obj => obj.AccessType).ToArray());
            Assert.Equal(new[] { MappingDirection.SingleIndex, MappingDirection.MultiLingular, MappingDirection.SingleBoth }, module.ModuleObjects.Select(obj => obj.MappingDirection).ToArray());
            // B is MultiLingular and spans 0 to 23 whatever its link index of 9; C at 0 with 1 sub
            // gives 0 to 0, and A at 5 with 2 subs gives 5 to 6.
            Assert.Equal(new[] { 0, 0, 5 }, module.ModuleObjects.Select(obj => obj.FirstMainIndex));
            Assert.Equal(new[] { 0, 23, 6 }, module.ModuleObjects.Select(obj => obj.LastMainIndex));
        }
    }
}
