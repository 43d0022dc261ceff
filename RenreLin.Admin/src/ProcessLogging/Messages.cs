/*
 * Lists warning and error messages in a read-only grid dialog, for either a process or an
 * employee. The constructor stores the list and sets the title from titleType. The Load handler
 * then binds that list to the grid through the binding source. Cell formatting sets each row's
 * icon and tooltip from the message type. The other handlers empty the context menu and hide the
 * search row's options button.
 */
using RenreLin.Admin.Properties;
using RenreLin.Models.ProcessLogging;
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using CoreMessage = RenreLin.Models.ProcessLogging.CoreMessage;

namespace RenreLin.Admin.ProcessLogging
{
    public partial class Messages : Telerik.WinControls.UI.RadForm
    {
        public Process Process { get; set; }
        public List<CoreMessage> CoreMessages { get; set; }

        public Messages(List<CoreMessage> coreMessages, string titleType)
        {
            InitializeComponent();
            CoreMessages = coreMessages;
            // Only the exact string "process" gives the process title. Any other value, null
            // included, gives the employee title, and either one replaces the designer's
            // placeholder text.
            if (titleType == "process")
            {
                Text = @"Process Messages";
            }
            else
            {
                Text = @"Employee Messages";
            }
        }

        private void ProcessMessages_Load(object sender, EventArgs e)
        {
            ProcessMessagesGridView.MasterView.TableHeaderRow.Height = 40;
            // The search row is left visible here, so this deferred-search setting takes effect.
            ProcessMessagesGridView.MasterView.TableSearchRow.DeferredSearch = true;
            ProcessMessagesBindingSource.DataSource = CoreMessages;
        }

        private void ProcessMessagesGridView_CellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            if (e.CellElement.ColumnInfo.Name == "TypeImage")
            {
                CoreMessage message = (CoreMessage)e.Row.DataBoundItem;

                // Only the type "warning" gets the warning icon. Any other type, null or unknown
                // included, is shown as an error.
                if (message.Type == "warning")
                {
                    e.CellElement.Image = Resources.warning24;
                    e.CellElement.ToolTipText = "Warning";
                }
                else
                {
                    e.CellElement.Image = Resources.error24;
                    e.CellElement.ToolTipText = "Error";
                }
            }
        }
        private void GridView_ContextMenuOpening(object sender, Telerik.WinControls.UI.ContextMenuOpeningEventArgs e)
        {
            // With the items removed, right-clicking a cell shows no menu entries.
            e.ContextMenu.Items.Clear();
        }
        private void GridView_ViewCellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            // Only search cells match the type test, so data cells are left unchanged.
            if ((e.CellElement as Telerik.WinControls.UI.GridSearchCellElement) != null)
            {
                ((Telerik.WinControls.UI.GridSearchCellElement)e.CellElement).OptionsButton.Visibility = ElementVisibility.Collapsed;
            }
        }
    }
}
