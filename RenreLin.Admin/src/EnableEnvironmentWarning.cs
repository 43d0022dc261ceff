/*
 * Builds a fixed-size confirmation dialog that warns that, once the environment is enabled,
 * scheduled runs create directory accounts for qualifying employees. The dialog closes with Yes or
 * No as its DialogResult, and whoever shows it acts on that answer.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Asks before an environment with auto-provisioning is enabled: Yes keeps it enabled, No
    /// saves it disabled.
    /// </summary>
    public class EnableEnvironmentWarning : RadForm
    {
        public EnableEnvironmentWarning()
        {
            Text = "Enable Environment";
            ClientSize = new Size(460, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The buttons and label sit at absolute positions, so resizing and maximizing are
            // ruled out to keep them in place.
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            // Giving each button a DialogResult closes a modal form with that value, with no click
            // handler needed.
            var yes = new RadButton { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(254, 120), Size = new Size(94, 36) };
            var no = new RadButton { Text = "No", DialogResult = DialogResult.No, Location = new Point(354, 120), Size = new Size(94, 36) };
            Controls.Add(new RadLabel
            {
                AutoSize = false,
                Location = new Point(12, 12),
                Size = new Size(436, 96),
                Text = "Auto-provisioning is on: once enabled, the scheduled runs create accounts in the directory for the employees that meet the auto-provision conditions.\n\nDo you want to enable the environment?"
            });
            Controls.AddRange(new Control[] { yes, no });
            // Enter answers Yes and Escape answers No.
            AcceptButton = yes;
            CancelButton = no;
        }
    }
}
