/*
 * Shows one employee's recorded changes in a read-only grid dialog. The constructor stores the
 * employee, and the Load handler later reads it to set the title, hide the old-value column for
 * inserts and bind the change list, so the employee must be set before the form loads. Cell
 * formatting picks a Field or Group icon for each row. The other two handlers empty the context
 * menu and hide the search row's options button.
 */
using RenreLin.Models.ProcessLogging;
using System;
using Telerik.WinControls;

namespace RenreLin.Admin.ProcessLogging
{
    public partial class EmployeeChanges : Telerik.WinControls.UI.RadForm
    {
        public Employee Employee { get; set; }

        public EmployeeChanges(Employee employee)
        {
            InitializeComponent();
            Employee = employee;
        }

        private void EmployeeChanges_Load(object sender, EventArgs e)
        {
            EmployeeChangesGridView.MasterView.TableHeaderRow.Height = 40;
            EmployeeChangesGridView.MasterView.TableSearchRow.DeferredSearch = true;
            EmployeeChangesGridView.MasterView.TableSearchRow.IsVisible = false;

            // The title is built from two employee fields, so a name "X" and number 5 give "X (5)
            // Changes".
            Text = Employee.FullName + " (" + Employee.EmployeeNumber + ") Changes";
            
            // Inserts show only New values, so the Old column is hidden for them.
            if ((bool)Employee.IsInsert) { EmployeeChangesGridView.Columns["OldValue"].IsVisible = false; }

            EmployeeChangesBindingSource.DataSource = Employee.EmployeeChanges;
        }

        private void EmployeeChangesGridView_CellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            if (e.CellElement.ColumnInfo.Name == "TypeImage")
            {
                EmployeeChange employeeChange = (EmployeeChange)e.Row.DataBoundItem;

                // Only the exact lower-case types "attribute" and "property" get the field icon at
                // index 0. Any other type, null included, gets the group icon at index 1.
                if (employeeChange.Type == "attribute" || employeeChange.Type == "property")
                {
                    e.CellElement.Image = TypeImageList.Images[0];
                    e.CellElement.ToolTipText = "Field";
                }
                else
                {
                    e.CellElement.Image = TypeImageList.Images[1];
                    e.CellElement.ToolTipText = "Group";
                }
            }
        }

        private void GridView_ContextMenuOpening(object sender, Telerik.WinControls.UI.ContextMenuOpeningEventArgs e)
        {
            // Clearing the items leaves the grid's built-in menu with no entries on any
            // right-click.
            e.ContextMenu.Items.Clear();
        }
        private void GridView_ViewCellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            // Cells are matched by type, so only search cells are changed.
            if ((e.CellElement as Telerik.WinControls.UI.GridSearchCellElement) != null)
            {
                ((Telerik.WinControls.UI.GridSearchCellElement)e.CellElement).OptionsButton.Visibility = ElementVisibility.Collapsed;
            }
        }
    }
}
