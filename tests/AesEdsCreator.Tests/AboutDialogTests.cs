/*
 * Checks that the about dialog, built from the program's own assembly, lists the loaded assemblies
 * in case-insensitive name order and shows the program name in its title or description label, and
 * that leaving the using block disposes the form.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Belrilor.AesEdsCreator.Tests
{
    public class AboutDialogTests
    {
        [Fact]
        public void AboutDialog_ListsTheLoadedAssembliesSortedByName()
        {
            AboutDialog aboutDialog;
            using (aboutDialog = new AboutDialog(typeof(AboutDialog).Assembly))
            {
                ListView assemblyList = (ListView)aboutDialog.Controls.Find("assemblyListView", true).Single();
                string[] names = assemblyList.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();

                Assert.Contains("Belrilor.AesEdsCreator", names);
                // The shown list must equal its own ordinal case-insensitive sort, so a single
                // misplaced item fails the test.
                Assert.Equal(names.OrderBy(name => name, System.StringComparer.OrdinalIgnoreCase), names);
                Assert.Contains("Belrilor.AesEdsCreator", aboutDialog.Text + aboutDialog.Controls.Find("descriptionLabel", true).Single().Text);
            }

            // disposing reaches the form's own Dispose
            Assert.True(aboutDialog.IsDisposed);
        }
    }
}
