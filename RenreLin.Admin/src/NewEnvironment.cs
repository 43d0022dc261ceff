using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Second step of a new environment: its description. Environment holds the new environment
    /// after OK.
    /// </summary>
    public class NewEnvironment : RadForm
    {
        private readonly RadTextBox Description = new RadTextBox();

        /// <summary>
        /// The new, disabled environment with the description typed and the given source and
        /// target.
        /// </summary>
        public RenreLin.Models.Environment Environment { get; }

        public NewEnvironment(string sourceType, string targetType)
        {
            Environment = new RenreLin.Models.Environment(string.Empty, false) { SourceType = sourceType, TargetType = targetType };

            Text = "New Environment";
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            Description.Location = new Point(110, 60);
            Description.Size = new Size(298, 24);
            var ok = new RadButton { Text = "OK", Location = new Point(214, 120), Size = new Size(94, 36) };
            var cancel = new RadButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(314, 120), Size = new Size(94, 36) };
            ok.Click += (sender, e) =>
            {
                // Refused as Save refuses it: the dialog stays open until a name is typed.
                if (string.IsNullOrWhiteSpace(Description.Text))
                {
                    MessageBox.Show(this, "The environment name is required.", "Environment Name is Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                Environment.Description = Description.Text;
                DialogResult = DialogResult.OK;
            };
            Controls.Add(new RadLabel { Text = Environment.SourceTargetTypeDesc, Location = new Point(12, 20) });
            Controls.Add(new RadLabel { Text = "Description", Location = new Point(12, 62) });
            Controls.AddRange(new Control[] { Description, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
