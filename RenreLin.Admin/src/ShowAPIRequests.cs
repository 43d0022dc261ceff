/*
 * Shows a PingResult's per-API request states in a read-only grid. PingResult must be set before
 * the form loads, because Load dereferences it to bind its APIStates values. When binding
 * completes, each row's icon cell gets a green check or a warning icon, depending on that item's
 * Success flag.
 */
using RenreLin.Models;
using System;

namespace RenreLin.Admin
{
    public partial class ShowAPIRequests : Telerik.WinControls.UI.RadForm
    {
        public PingResult PingResult { get; set; }

        public ShowAPIRequests()
        {
            InitializeComponent();

            APIRequestsGridView.MasterView.TableHeaderRow.Height = 40;
        }

        private async void CheckTALMENEXOnboardingAPIConnection_Load(object sender, EventArgs e)
        {
            // If APIStates is null, the binding source gets a null DataSource and the grid shows
            // no rows.
            APIStateBindingSource.DataSource = PingResult.APIStates?.Values;
        }

        private void APIRequestsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {

            if (APIRequestsGridView.Rows == null || APIRequestsGridView.Rows.Count == 0)
            {
                return;
            }

            foreach (var row in APIRequestsGridView.Rows)
            {
                // Each bound item is cast directly to APIState, so any other item type would throw
                // here.
                var logItem = (APIState)row.DataBoundItem;
                if (logItem.Success)
                {
                    row.Cells["Image"].Value = Properties.Resources.check_green24;
                }
                else
                {
                    row.Cells["Image"].Value = Properties.Resources.log_warn;
                }
            }
        }
    }
}
