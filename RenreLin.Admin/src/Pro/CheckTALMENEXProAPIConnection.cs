/*
 * Pings a set of API endpoints through ProAPIReaderService when the form loads and shows one grid
 * row per PingResult. The Advanced flag decides which ping methods run, how many org levels are
 * checked, which columns are visible, and whether double-clicking a row opens a detail window. The
 * core pings run concurrently. The alternate-phone and secondary-job pings, each switched on by
 * the environment's source info, run after them one at a time. When the list is bound to the grid,
 * the binding-complete handler sets each row's status icon from the row's Result.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Drawing;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenreLin.Models;
using RenreLin.TALMENEXService.Pro;
using RenreLin.Admin.Properties;

namespace RenreLin.Admin.Pro
{

    public partial class CheckTALMENEXProAPIConnection : RadForm
    {
        /// <summary>
        /// Each of these properties keeps the latest result for one endpoint. A property not
        /// assigned in a run keeps its old value, which is null on first show; for example,
        /// OrgLevels2 through 4 are never assigned in plain mode.
        /// </summary>
        public PingResult PingPersonDetailsResult { get; set; }
        public PingResult PingEmploymentDetailsResult { get; set; }
        public PingResult PingOrgLevels1Result { get; set; }
        public PingResult PingOrgLevels2Result { get; set; }
        public PingResult PingOrgLevels3Result { get; set; }
        public PingResult PingOrgLevels4Result { get; set; }
        public PingResult PingLocationsResult { get; set; }
        public PingResult PingJobsResult { get; set; }
        public PingResult PingProjectsResult { get; set; }
        public PingResult PingCompaniesResult { get; set; }
        public PingResult PingAlternatePhonesResult { get; set; }
        public PingResult PingSecondaryJobsResult { get; set; }
        /// <summary>
        /// The list bound to the grid, so its order is the order of the rows on screen.
        /// </summary>
        public List<PingResult> PingResults { get; set; }
        /// <summary>
        /// Load and the double-click handler read this flag, so it must be set before the form is
        /// shown to take effect.
        /// </summary>
        public bool Advanced { get; set; }
        public CheckTALMENEXProAPIConnection()
        {
            InitializeComponent();
            // The header height is set after InitializeComponent because the grid only exists from
            // that point.
            PingResulsGridView.MasterView.TableHeaderRow.Height = 40;
            // Links the waiting bar to the grid, so the StartWaiting call in Load shows the
            // indicator over the grid.
            PingResultsWaitingBar.AssociatedControl = PingResulsGridView;
        }

        /// <summary>
        /// Async void because this is an event handler. The form stays responsive while the pings
        /// are awaited, and the grid stays empty until binding at the end.
        /// </summary>
        private async void CheckUKGAPIConnection_Load(object sender, EventArgs e)
        {
            // The record count, request count and duration columns are only shown in advanced
            // mode.
            PingResulsGridView.Columns["RecordCount"].IsVisible = Advanced;
            PingResulsGridView.Columns["RequestCount"].IsVisible = Advanced;
            PingResulsGridView.Columns["Duration"].IsVisible = Advanced;
            PingResultsWaitingBar.StartWaiting();
            ProAPIReaderService apiReaderService = new ProAPIReaderService(Globals.Environment);
            // These settings are made once on the single service instance that every ping in this
            // run uses.
            apiReaderService.RetryAttempts = 2;
            apiReaderService.CancellationTokenSource = null;
            if (Advanced)
            {
                // All ten tasks are started before any await, so the requests run concurrently;
                // advanced mode pings org levels 1 to 4 as separate calls.
                Task<PingResult> pingPersonDetailsTask = apiReaderService.PingPersonDetailsAdvanced();
                Task<PingResult> pingEmploymentDetailsTask = apiReaderService.PingEmploymentDetailsAdvanced();
                Task<PingResult> pingOrgLevels1Task = apiReaderService.PingOrgLevelsAdvanced(1);
                Task<PingResult> pingOrgLevels2Task = apiReaderService.PingOrgLevelsAdvanced(2);
                Task<PingResult> pingOrgLevels3Task = apiReaderService.PingOrgLevelsAdvanced(3);
                Task<PingResult> pingOrgLevels4Task = apiReaderService.PingOrgLevelsAdvanced(4);
                Task<PingResult> pingLocationsTask = apiReaderService.PingLocationsAdvanced();
                Task<PingResult> pingJobsTask = apiReaderService.PingJobsAdvanced();
                Task<PingResult> pingProjectsTask = apiReaderService.PingProjectsAdvanced();
                Task<PingResult> pingCompaniesTask = apiReaderService.PingCompaniesAdvanced();
                // Wait for all operations to complete
                await Task.WhenAll(pingPersonDetailsTask, pingEmploymentDetailsTask, pingOrgLevels1Task, pingOrgLevels2Task,
                    pingOrgLevels3Task, pingOrgLevels4Task, pingLocationsTask, pingJobsTask, pingProjectsTask, pingCompaniesTask);
                // By this point WhenAll has finished, so .Result returns at once without blocking;
                // if any task had faulted, the await would already have thrown.
                PingPersonDetailsResult = pingPersonDetailsTask.Result;
                PingEmploymentDetailsResult = pingEmploymentDetailsTask.Result;
                PingOrgLevels1Result = pingOrgLevels1Task.Result;
                PingOrgLevels2Result = pingOrgLevels2Task.Result;
                PingOrgLevels3Result = pingOrgLevels3Task.Result;
                PingOrgLevels4Result = pingOrgLevels4Task.Result;
                PingLocationsResult = pingLocationsTask.Result;
                PingJobsResult = pingJobsTask.Result;
                PingProjectsResult = pingProjectsTask.Result;
                PingCompaniesResult = pingCompaniesTask.Result;
            }
            else
            {
                // Plain mode runs seven pings, and the single org-level ping is stored in the
                // level 1 slot.
                Task<PingResult> pingPersonDetailsTask = apiReaderService.PingPersonDetails();
                Task<PingResult> pingEmploymentDetailsTask = apiReaderService.PingEmploymentDetails();
                Task<PingResult> pingOrgLevels1Task = apiReaderService.PingOrgLevels();
                Task<PingResult> pingLocationsTask = apiReaderService.PingLocations();
                Task<PingResult> pingJobsTask = apiReaderService.PingJobs();
                Task<PingResult> pingProjectsTask = apiReaderService.PingProjects();
                Task<PingResult> pingCompaniesTask = apiReaderService.PingCompanies();
                // Wait for all operations to complete
                await Task.WhenAll(pingPersonDetailsTask, pingEmploymentDetailsTask, pingOrgLevels1Task, pingLocationsTask,
                    pingJobsTask, pingProjectsTask, pingCompaniesTask);
                PingPersonDetailsResult = pingPersonDetailsTask.Result;
                PingEmploymentDetailsResult = pingEmploymentDetailsTask.Result;
                PingOrgLevels1Result = pingOrgLevels1Task.Result;
                PingLocationsResult = pingLocationsTask.Result;
                PingJobsResult = pingJobsTask.Result;
                PingProjectsResult = pingProjectsTask.Result;
                PingCompaniesResult = pingCompaniesTask.Result;
            }
            // Fixed row order: person, employment, org level 1, then levels 2 to 4 in advanced
            // mode only, then locations, jobs, projects and companies.
            PingResults = new List<PingResult> {
                    PingPersonDetailsResult
                    , PingEmploymentDetailsResult
                    , PingOrgLevels1Result
                };
            if (Advanced)
            {
                PingResults.Add(PingOrgLevels2Result);
                PingResults.Add(PingOrgLevels3Result);
                PingResults.Add(PingOrgLevels4Result);
            }
            PingResults.Add(PingLocationsResult);
            PingResults.Add(PingJobsResult);
            PingResults.Add(PingProjectsResult);
            PingResults.Add(PingCompaniesResult);
            // The optional pings start only after the concurrent batch, and each one is awaited
            // before the next begins, so their durations add up.
            if (Globals.Environment.SourceInfo.IncludeAlternatePhones)
            {
                Task<PingResult> pingAlternatePhonesTask = Advanced ? apiReaderService.PingAlternatePhonesAdvanced() : apiReaderService.PingAlternatePhones();
                PingAlternatePhonesResult = await pingAlternatePhonesTask;
                PingResults.Add(PingAlternatePhonesResult);
            }
            if (Globals.Environment.SourceInfo.IncludeSecondaryJobs)
            {
                Task<PingResult> pingSecondaryJobsTask = Advanced ? apiReaderService.PingSecondaryJobsAdvanced() : apiReaderService.PingSecondaryJobs();
                PingSecondaryJobsResult = await pingSecondaryJobsTask;
                PingResults.Add(PingSecondaryJobsResult);
            }
            // Setting DataSource binds the grid, which raises DataBindingComplete, where the row
            // icons are set. Only after that is the waiting indicator stopped.
            PingResultBindingSource.DataSource = PingResults;
            PingResultsWaitingBar.StopWaiting();
        }

        private void PingResulsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            // With nothing bound there are no rows to decorate.
            if (PingResulsGridView.Rows == null || PingResulsGridView.Rows.Count == 0)
            {
                return;
            }
            foreach (GridViewRowInfo rowInfo in PingResulsGridView.Rows)
            {
                // The cast holds because only PingResults is ever bound. Any Result other than
                // Success gets the warning icon.
                if (((PingResult)rowInfo.DataBoundItem).Result == PingResultTypes.Success)
                {
                    rowInfo.Cells["Image"].Value = Resources.check_green24;
                }
                else
                {
                    rowInfo.Cells["Image"].Value = Resources.log_warn;
                }
            }
        }

        private void PingResulsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Per-request details are only available in advanced mode.
            if (!Advanced)
            {
                return;
            }
            ShowAPIRequests showAPIRequests = new ShowAPIRequests();
            // A click on a row with no bound item, such as a header, opens nothing.
            if (e.Row.DataBoundItem == null)
            {
                return;
            }
            // Uses the current cell's row, which the double-click selects. Show is modeless, so
            // several detail windows can be open at the same time.
            showAPIRequests.PingResult = (PingResult)PingResulsGridView.CurrentCell.RowInfo.DataBoundItem;
            showAPIRequests.Show();
        }
    }
}
