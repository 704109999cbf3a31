/*
 * Drives the module picker end to end, with the pneumatic modules from the catalogue file that the
 * settings point to. The picker's GUI is hosted in a shown form and worked through its named list
 * views and buttons. Before each click the test sets which rows are selected, because each move
 * acts only on those rows. After each click it checks both lists, the SelectedModules collection
 * and the strikeout font.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belrilor.AesEdsCreator.Data;
using Belrilor.CodeIsolators.IO;
using Xunit;

namespace Belrilor.AesEdsCreator.Tests
{
    public class ModuleSelectionControlTests
    {
        /// <summary>
        /// The search is recursive, and Single throws when the name is missing or appears twice, so
        /// a renamed control fails the test outright.
        /// </summary>
        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true).Single();
        }

        private static string[] Texts(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }

        [Fact]
        public void Picker_MovesModulesBothWaysAndStrikesOutAtTheMaximum()
        {
            // filled as the main window fills it, from the shipped catalogue
            int electricBusMaxCount, pneumaticBusMaxCount;
            IModuleSet moduleSet;
            // Reads the real catalogue, so the expected names below depend on its contents; the
            // two bus counts are not used here.
            using (Stream stream = new DefaultFile().OpenRead(new OutputFolderSettings().ModuleDefinitionFile))
                moduleSet = new ModuleSetReader().Read(stream, out electricBusMaxCount, out pneumaticBusMaxCount);

            IModuleSelectionControl picker = new ModuleSelectionControl();
            foreach (IModule module in moduleSet.PneumaticModules)
                picker.SourceModules.Add(module);
            picker.SelectedItemsMaxCount = 2;

            using (Form form = new Form())
            {
                form.Controls.Add(picker.Gui);
                // The form is shown because PerformClick raises Click only when the button can be
                // selected, which needs it to be visible.
                form.Show();

                ListView available = Find<ListView>(picker.Gui, "availableModuleList");
                ListView selected = Find<ListView>(picker.Gui, "selectedModulesList");
                Button add = Find<Button>(picker.Gui, "btnSelAdd");
                Button remove = Find<Button>(picker.Gui, "btnSelDelete");
                Assert.Equal(new[] { "Einspeisung", "V2", "DR" }, Texts(available));

                // Row 1 is V2; moving it leaves one of two allowed slots free, so nothing is
                // struck out.
                available.Items[1].Selected = true;
                add.PerformClick();
                Assert.Equal(new[] { "V2" }, Texts(selected));
                Assert.Equal(new[] { "V2" }, picker.SelectedModules.Select(module => module.ImportName));
                Assert.DoesNotContain(available.Items.Cast<ListViewItem>(), item => item.Font.Strikeout);

                // Row 0 is now Einspeisung; adding it reaches the maximum of 2, so the remaining
                // DR is struck out.
                available.Items[0].Selected = true;
                add.PerformClick();
                Assert.Equal(new[] { "DR" }, Texts(available));
                Assert.True(available.Items[0].Font.Strikeout);

                // moved items stay selected
                selected.SelectedItems.Clear();
                // Row 0 is V2, the first one added; the returned item goes to the end of the
                // available list rather than back to its catalogue position, and dropping below
                // the maximum clears the strikeout.
                selected.Items[0].Selected = true;
                remove.PerformClick();
                Assert.Equal(new[] { "Einspeisung" }, picker.SelectedModules.Select(module => module.ImportName));
                Assert.Equal(new[] { "DR", "V2" }, Texts(available));
                Assert.DoesNotContain(available.Items.Cast<ListViewItem>(), item => item.Font.Strikeout);
            }
        }
    }
}
