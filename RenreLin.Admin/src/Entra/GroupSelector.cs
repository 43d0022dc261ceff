/*
 * Shows a modal list of groups fetched through EntraReaderService and records the one the user
 * picks. Load starts the spinner, awaits the fetch, hides groups that already have a mapping, and
 * binds the rest, after which DataBindingComplete fills each row's icon. A single click stores
 * SelectedGroup, a double-click stores it and closes with OK, and the OK button closes but turns
 * the result into Cancel if nothing was picked.
 */
using System.Collections.Generic;
using RenreLin.Models;
using RenreLin.EntraService;
using System.Linq;
using System.Windows.Forms;
using RenreLin.Models.Target;
using RenreLin.Admin.Properties;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.Entra {
    public partial class GroupSelector : Telerik.WinControls.UI.RadForm {

        public List<Group> Groups { get; set; }
        public Group SelectedGroup { get; set; }
        /// <summary>
        /// Only GroupId is read from these mappings, to leave already mapped groups out of the
        /// list.
        /// </summary>
        public System.ComponentModel.BindingList<Mapping> ExistingMappings { get; set; }

        public GroupSelector(System.ComponentModel.BindingList<Mapping> existingMappings) {
            InitializeComponent();
            ExistingMappings = existingMappings;
            this.GroupsGridView.MasterView.TableHeaderRow.Height = 40;
            this.GroupsGridView.MasterView.TableHeaderRow.Height = 40;
            // Ties the spinner to the grid, so it shows over the grid while the groups load.
            this.GroupsGridViewWaitingBar.AssociatedControl = this.GroupsGridView;

        }

        private async void GroupSelector_Load(object sender, System.EventArgs e) {
            this.GroupsGridViewWaitingBar.StartWaiting();
            this.Groups = await new EntraReaderService(Globals.Environment).GetGroups();
            // If the fetch returns null, the grid stays unbound and the spinner stops.
            if (this.Groups == null) {
                GroupsGridViewWaitingBar.StopWaiting();
                return;
            }
            // Example: mappings with GroupId A and B, and groups A, B and C, leave only C in the
            // grid.
            var existingGroups = this.ExistingMappings.Select(m => m.GroupId).ToList();
            var available = this.Groups.Where(g => !existingGroups.Contains(g.GroupId)).ToList();
            this.GroupsGridView.DataSource = available;
            this.GroupsGridViewWaitingBar.StopWaiting();
        }

        private void Cancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        private void OK_Click(object sender, System.EventArgs e) {
            this.Close();
            // The designer gives the OK button a result of OK, so this makes it Cancel when no row
            // was clicked.
            if (this.SelectedGroup == null) {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void GroupsGridView_Click(object sender, System.EventArgs e) {
            if (this.GroupsGridView.CurrentCell != null) {
                this.SelectedGroup = (Group)this.GroupsGridView.CurrentCell.RowInfo.DataBoundItem;
            }
        }

        private void GroupsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e) {
            // Rows with no bound item, such as the search row, are ignored and the dialog stays
            // open.
            if (e.Row.DataBoundItem == null) {
                return;
            }

            if (this.GroupsGridView.CurrentCell != null) {
                this.SelectedGroup = (Group)this.GroupsGridView.CurrentCell.RowInfo.DataBoundItem;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void GroupsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e) {
            if (this.GroupsGridView.Rows == null || this.GroupsGridView.Rows.Count == 0) {
                return;
            }

            // The Image column has no FieldName, so icons are set here after each binding. Names
            // are compared exactly.
            foreach (var row in this.GroupsGridView.Rows) {
                if (((Group)row.DataBoundItem).Name == "Remove from All Groups") {
                    row.Cells["Image"].Value = Resources.remove_from_all_groups24;
                    continue;
                }
                if (((Group)row.DataBoundItem).Name == "Ignore Group Mappings") {
                    row.Cells["Image"].Value = Resources.Ignore32;
                    continue;
                }
                row.Cells["Image"].Value = Resources.group24;
            }
        }

    }
}
