/*
 * Pings the saved-reports API for the environment in Globals.Environment when the form loads, and
 * shows the single result in a grid. The grid's binding source gets a one-item list, and binding
 * completion then sets each row's status icon. Advanced switches on the advanced ping, the Records
 * and Duration columns, and double-click details, so set it before the form loads, because Load
 * reads it.
 */
using RenreLin.Models;
using RenreLin.TALMENEXService.Ready;
using System;
using System.Collections.Generic;

namespace RenreLin.Admin
{
    public partial class CheckTALMENEXReadyAPIConnection : Telerik.WinControls.UI.RadForm
    {
        public PingResult PingSavedReportsResult { get; set; }
        public List<PingResult> PingResults { get; set; }
        public bool Advanced { get; set; }
        public CheckTALMENEXReadyAPIConnection()
        {
            InitializeComponent();
            // The header row can only be sized here, after InitializeComponent has created the
            // grid.
            PingResulsGridView.MasterView.TableHeaderRow.Height = 40;
            // Ties the waiting indicator to the grid so that it is shown over the grid while the
            // ping runs.
            PingResultsWaitingBar.AssociatedControl = this.PingResulsGridView;
        }

        private async void CheckUKGAPIConnection_Load(object sender, EventArgs e)
        {
            // The columns are found by the Name values set in the designer, so renaming a column
            // there breaks these lookups.
            this.PingResulsGridView.Columns["RecordCount"].IsVisible = this.Advanced;
            this.PingResulsGridView.Columns["Duration"].IsVisible = this.Advanced;

            PingResultsWaitingBar.StartWaiting();

            ReadyAPIReaderService f = new ReadyAPIReaderService(Globals.Environment);
            if (this.Advanced)
            {
                this.PingSavedReportsResult = await f.PingSavedReportsAdvanced();
            }
            else
            {
                this.PingSavedReportsResult = await f.PingSavedReports();
            }

            // The grid binds to a collection, so the one result is wrapped in a list. Setting
            // DataSource raises DataBindingComplete, which fills in the icons.
            PingResults = new List<PingResult>() { this.PingSavedReportsResult };
            PingResultBindingSource.DataSource = PingResults;

            PingResultsWaitingBar.StopWaiting();
        }
        private void PingResulsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (PingResulsGridView.Rows == null || PingResulsGridView.Rows.Count == 0) { return; }

            foreach (Telerik.WinControls.UI.GridViewRowInfo gridRow in PingResulsGridView.Rows)
            {
                // The cast holds because a List<PingResult> is the only data source ever assigned.
                if (((PingResult)gridRow.DataBoundItem).Result == PingResultTypes.Success)
                {
                    gridRow.Cells["Image"].Value = Properties.Resources.check_green24;
                }
                else
                {
                    gridRow.Cells["Image"].Value = Properties.Resources.log_warn;
                }
            }
        }
        private void PingResulsGridView_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // Request details are offered only in advanced mode.
            if (!Advanced) { return; }

            ShowAPIRequests showAPIRequests = new ShowAPIRequests();

            if (e.Row.DataBoundItem == null) { return; }
            showAPIRequests.PingResult = (PingResult)PingResulsGridView.CurrentCell.RowInfo.DataBoundItem;
            showAPIRequests.Show();
        }

    }
}
