/*
 * Lets the user pick the HR source and the directory target of a new environment from two fixed
 * lists, and exposes the choices as SourceType and TargetType. Each list item pairs a display name
 * with the short code those properties return. Both lists start on their first item, so OK with no
 * changes yields "pro" and "onprem".
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// First step of a new environment: picks the HR source and the directory target.
    /// </summary>
    public class SelectSourceTarget : RadForm
    {
        private readonly RadDropDownList Source = new RadDropDownList();
        private readonly RadDropDownList Target = new RadDropDownList();

        /// <summary>
        /// "pro", "ready" or "onboarding".
        /// </summary>
        public string SourceType => Source.SelectedValue?.ToString();

        /// <summary>
        /// "onprem" or "entra".
        /// </summary>
        public string TargetType => Target.SelectedValue?.ToString();

        public SelectSourceTarget()
        {
            Text = "New Environment";
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            // The second argument is the item's value. SelectedValue, and so SourceType and
            // TargetType, return that value rather than the display text.
            Source.Items.Add(new RadListDataItem("TALMENEX Pro", "pro"));
            Source.Items.Add(new RadListDataItem("TALMENEX Ready", "ready"));
            Source.Items.Add(new RadListDataItem("TALMENEX Onboarding", "onboarding"));
            Target.Items.Add(new RadListDataItem("Active Directory", "onprem"));
            Target.Items.Add(new RadListDataItem("Entra ID", "entra"));
            foreach (RadDropDownList list in new[] { Source, Target })
            {
                // DropDownList style allows picking only from the items, so no typed text can
                // become a type code.
                list.DropDownStyle = RadDropDownStyle.DropDownList;
                list.SelectedIndex = 0;
                list.Size = new Size(250, 24);
            }
            Source.Location = new Point(150, 20);
            Target.Location = new Point(150, 60);

            // OK closes at once with DialogResult.OK and checks nothing. Enter does the same
            // through AcceptButton, and Escape cancels.
            var ok = new RadButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(214, 120), Size = new Size(94, 36) };
            var cancel = new RadButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(314, 120), Size = new Size(94, 36) };
            Controls.Add(new RadLabel { Text = "Source", Location = new Point(12, 22) });
            Controls.Add(new RadLabel { Text = "Target", Location = new Point(12, 62) });
            Controls.AddRange(new Control[] { Source, Target, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
