/*
 * Checks that the Admin main window, shown for real and given one pass of the message loop, lists
 * every environment in config.db and fills its fields from the environment the registry marks as
 * current. The data comes from StoreWriter and RegistryService calls made before the form is
 * built.
 */
using System.Windows.Forms;
using RenreLin.Store;
using Telerik.WinControls.UI;
using Xunit;
using static RenreLin.Tests.AdminForms;

namespace RenreLin.Tests
{
    /// <summary>
    /// The Admin's main window under Xvfb, on the data folder's config.db.
    /// </summary>
    [Collection("data folder")]
    public class AdminTests
    {
        [Fact]
        public void MainWindowListsTheEnvironmentsAndLoadsTheSelectedOne()
        {
            // Touching Root creates the data folder and its databases once, before any store call
            // in this test.
            _ = DataFolderFixture.Root;
            StoreWriter.InsertEnvironment(new Models.Environment { Description = "admin first", SourceType = "pro", TargetType = "onprem" });
            var second = StoreWriter.InsertEnvironment(new Models.Environment { Description = "admin second", SourceType = "ready", TargetType = "entra" });
            // The second environment is marked current, so the form has to load it and not simply
            // the first in its list.
            RegistryService.SetCurrentEnvironment(second.Id);

            using (var admin = new Admin.Admin())
            {
                admin.Show();
                // Pumps the pending window messages so the form's load and show handlers run
                // before the assertions.
                Application.DoEvents();

                var list = Field<RadDropDownList>(admin, "EnvironmentList");
                Assert.Contains(list.Items, x => x.Text == "admin first");
                Assert.Contains(list.Items, x => x.Text == "admin second");
                // The description shows "admin second", which proves the current environment was
                // loaded and not the first entry.
                Assert.Equal("admin second", Field<RadTextBox>(admin, "Description").Text);
                admin.Close();
            }
        }
    }
}
