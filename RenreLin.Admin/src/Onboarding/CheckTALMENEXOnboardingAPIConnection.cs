/*
 * Runs connection checks against the onboarding API when the form opens and lists the results in a
 * read-only grid. On load it hides the request, record and duration columns unless Advanced is
 * set, and shows a waiting indicator. It then runs either the advanced ping set or two separate
 * pings. Binding the results fires the grid's binding-complete handler, which sets a status icon
 * for each row. Advanced must be set before the form loads, because both the column visibility and
 * the double-click behaviour read it.
 */
using RenreLin.Admin.Properties;
using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.TALMENEXService.Onboarding;
using System;
using System.Collections.Generic;
using System.Threading;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.Onboarding
{
    public partial class CheckTALMENEXOnboardingAPIConnection : RadForm
    {
        public List<PingResult> PingResults { get; set; }
        public PingResult PingTokenIntrospectResult { get; set; }
        public PingResult PingInProgressResult { get; set; }
        public List<PingResult> PingAdvancedResults { get; set; }
        public bool Advanced { get; set; }

        public CheckTALMENEXOnboardingAPIConnection()
        {
            InitializeComponent();
            this.PingResulsGridView.MasterView.TableHeaderRow.Height = 40;
            // Ties the waiting indicator to the grid so that it is drawn over the grid while the
            // pings run.
            PingResultsWaitingBar.AssociatedControl = PingResulsGridView;
        }

        private async void CheckTALMENEXOnboardingAPIConnection_Load(object sender, EventArgs e)
        {
            this.PingResulsGridView.Columns["RequestCount"].IsVisible = Advanced;
            this.PingResulsGridView.Columns["RecordCount"].IsVisible = Advanced;
            this.PingResulsGridView.Columns["Duration"].IsVisible = Advanced;

            PingResultsWaitingBar.StartWaiting();

            var onboardingAPIReaderService = new OnboardingAPIReaderService(Globals.Environment)
            {
                RetryAttempts = 2,
                CancellationTokenSource = null
            };

            if (Advanced)
            {
                PingAdvancedResults = await onboardingAPIReaderService.PingAdvanced();
                PingResults = new List<PingResult>();
                PingResults.AddRange(PingAdvancedResults);
            }
            else
            {
                // Both requests are started before either is awaited, so they run at the same time
                // instead of one after the other.
                var pingTokenIntrospectTask = onboardingAPIReaderService.PingTokenIntrospectAsync();
                var pingInProgressTask = onboardingAPIReaderService.PingCompletedAsync();

                PingTokenIntrospectResult = await pingTokenIntrospectTask;
                PingInProgressResult = await pingInProgressTask;
                PingResults = new List<PingResult>() { PingTokenIntrospectResult, PingInProgressResult };
            }

            // Binding raises DataBindingComplete, which is where each row's status icon gets set.
            PingResultBindingSource.DataSource = PingResults;
            PingResultsWaitingBar.StopWaiting();
        }

        private void PingResulsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if (PingResulsGridView.Rows == null || PingResulsGridView.Rows.Count == 0)
            {
                return;
            }

            foreach (var row in PingResulsGridView.Rows)
            {
                // Every result other than Success gets the warning icon. The cast expects each
                // bound item to be a PingResult.
                if (((PingResult)row.DataBoundItem).Result == PingResultTypes.Success)
                {
                    row.Cells["Image"].Value = Resources.check_green24;
                }
                else
                {
                    row.Cells["Image"].Value = Resources.log_warn;
                }
            }
        }

        private void PingResulsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (!Advanced) return;
            var showAPIRequests = new ShowAPIRequests();
            // Rows with no bound item, such as the header row, open nothing.
            if (e.Row.DataBoundItem == null) return;
            showAPIRequests.PingResult = (PingResult)PingResulsGridView.CurrentCell.RowInfo.DataBoundItem;
            showAPIRequests.Show();
        }
    }
}
