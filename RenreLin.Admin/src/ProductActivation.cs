/*
 * Collects a company name and a multi-line activation key, unpacks the key, and passes both to
 * ProductActivationStore together with this assembly's version. The dialog closes with OK only
 * after the store call returns. Any exception from unpacking or storing is shown to the user and
 * leaves the form open for another try.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RenreLin.Models;
using RenreLin.Store;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Activates the product with the company name and the activation key typed; the store checks
    /// and saves the key.
    /// </summary>
    public class ProductActivation : RadForm
    {
        private readonly RadTextBox Company = new RadTextBox();
        private readonly RadTextBox Key = new RadTextBox();

        public ProductActivation()
        {
            Text = "Product Activation";
            ClientSize = new Size(520, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            Company.Location = new Point(110, 20);
            Company.Size = new Size(398, 24);
            // Multiline lets a long pasted key wrap and keep any line breaks. Trim in
            // Activate_Click strips only the surrounding whitespace.
            Key.Multiline = true;
            Key.Location = new Point(110, 60);
            Key.Size = new Size(398, 100);
            // Activate has no DialogResult, so closing with OK is left to Activate_Click.
            var activate = new RadButton { Text = "Activate", Location = new Point(314, 180), Size = new Size(94, 36) };
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(414, 180), Size = new Size(94, 36) };
            activate.Click += Activate_Click;
            Controls.Add(new RadLabel { Text = "Company", Location = new Point(12, 22) });
            Controls.Add(new RadLabel { Text = "Key", Location = new Point(12, 62) });
            Controls.AddRange(new Control[] { Company, Key, activate, close });
            CancelButton = close;
        }

        /// <summary>
        /// Unpacks the key in its version's layout and hands it to the store; a rejected key is
        /// shown and the dialog stays open.
        /// </summary>
        private void Activate_Click(object sender, EventArgs e)
        {
            try
            {
                string text = Key.Text.Trim();
                var key = new ProductActivationKey();
                // Any version other than 1 is unpacked with the V2 layout.
                if (key.GetVersion(text) == 1)
                {
                    key.UnpackV1(text);
                }
                else
                {
                    key.UnpackV2(text);
                }

                // This is reached only if unpacking did not throw. The company name is trimmed
                // like the key.
                ProductActivationStore.SetProductActivationKey(Company.Text.Trim(), key, Assembly.GetExecutingAssembly().GetName().Version);
                MessageBox.Show(this, "The product has been activated.", Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception message is the only feedback. DialogResult stays unset, so the
                // form does not close.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
