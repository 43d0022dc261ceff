/*
 * Builds a fixed-size dialog whose grid is filled once, from its Load handler, with PingResult
 * rows for the environment held in Globals. The handler gets one ping row from an
 * EntraReaderService and asks for permission rows only when that row reports Success. Any
 * exception from building the reader or from either call replaces the whole list with one Failed
 * row. The grid is bound only after the list is complete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenreLin.EntraService;
using RenreLin.Models;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.Entra
{
    /// <summary>
    /// Checks the Entra ID connection of the environment when it opens and shows the outcome and the
    /// application permissions granted to it.
    /// </summary>
    public class CheckEntraConnection : RadForm
    {
        private readonly RadGridView PingResultsGridView = new RadGridView { ReadOnly = true, AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill };

        /// <summary>
        /// The connection check, then (when it succeeded) the application permissions read from the token.
        /// </summary>
        public List<PingResult> PingResults { get; set; }

        public CheckEntraConnection()
        {
            Text = "Check Entra ID Connection";
            ClientSize = new Size(760, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            PingResultsGridView.Location = new Point(12, 12);
            PingResultsGridView.Size = new Size(736, 346);
            // Each FieldName must match a PingResult property name for the bound grid to fill the
            // column; TechInfo appears under the header "Details".
            PingResultsGridView.Columns.Add(new GridViewTextBoxColumn { Name = "Name", FieldName = "Name", HeaderText = "Name", Width = 200 });
            PingResultsGridView.Columns.Add(new GridViewTextBoxColumn { Name = "Result", FieldName = "Result", HeaderText = "Result", Width = 90 });
            PingResultsGridView.Columns.Add(new GridViewTextBoxColumn { Name = "Message", FieldName = "Message", HeaderText = "Message", Width = 220 });
            PingResultsGridView.Columns.Add(new GridViewTextBoxColumn { Name = "TechInfo", FieldName = "TechInfo", HeaderText = "Details", Width = 220 });
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.OK, Location = new Point(654, 372), Size = new Size(94, 36) };
            Controls.AddRange(new Control[] { PingResultsGridView, close });
            // With the one button as both Accept and Cancel, Enter and Esc each close the dialog
            // with OK.
            AcceptButton = CancelButton = close;
            Load += CheckEntraConnection_Load;
        }

        /// <summary>
        /// The awaits resume on the UI thread, so the dialog is visible while the check runs; the
        /// try keeps failures from escaping this async void handler.
        /// </summary>
        private async void CheckEntraConnection_Load(object sender, EventArgs e)
        {
            try
            {
                var reader = new EntraReaderService(Globals.Environment);
                PingResults = new List<PingResult> { await reader.PingAsync() };
                // Row 0 is always the ping row; permissions are appended after it, so a successful
                // ping with three permissions gives four rows.
                if (PingResults[0].Result == PingResultTypes.Success)
                {
                    PingResults.AddRange(await reader.GetPermissions());
                }
            }
            catch (Exception ex)
            {
                // The reader cannot be built without a tenant, client id and secret (its constructor throws).
                PingResults = new List<PingResult> { new PingResult("Entra", PingResultTypes.Failed, "Tenant ID = " + Globals.Environment.TargetInfo.EntraTenantID, ex.GetBaseException().Message) };
            }
            // Bound after the try/catch so both the success and failure lists are shown.
            PingResultsGridView.DataSource = PingResults;
        }
    }
}
