using System;
using System.Drawing;
using System.Windows.Forms;
using RenreLin.EntraService;
using RenreLin.Models;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.Entra
{
    /// <summary>
    /// Checks the Entra ID connection of the environment when it opens and shows the outcome.
    /// </summary>
    public class CheckEntraConnection : RadForm
    {
        private readonly RadLabel Result = new RadLabel { AutoSize = false, Text = "Checking the connection..." };

        public CheckEntraConnection()
        {
            Text = "Check Entra ID Connection";
            ClientSize = new Size(480, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            Result.Location = new Point(12, 12);
            Result.Size = new Size(456, 126);
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.OK, Location = new Point(374, 152), Size = new Size(94, 36) };
            Controls.AddRange(new Control[] { Result, close });
            AcceptButton = CancelButton = close;
            Load += CheckEntraConnection_Load;
        }

        private async void CheckEntraConnection_Load(object sender, EventArgs e)
        {
            PingResult result = await new EntraReaderService(Globals.Environment).PingAsync();
            Result.Text = (result.Result == PingResultTypes.Success ? "Connected. " : "Not connected. ") + result.Message + "\n\n" + result.TechInfo;
        }
    }
}
