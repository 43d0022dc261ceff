/*
 * Makes the user type an environment's Description before deletion goes ahead. The Delete button
 * carries DialogResult.OK, and its Click handler withdraws that result on a mismatch, so the
 * caller sees OK only when the names match. The names are trimmed and compared without case, so "
 * Prod " matches "prod".
 */
using RenreLin.Models;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenreLin.Admin
{
    public partial class ConfirmDeleteEnvironment : Telerik.WinControls.UI.RadForm
    {
        public RenreLin.Models.Environment Environment { get; set; }
        public ConfirmDeleteEnvironment(RenreLin.Models.Environment environment)
        {
            InitializeComponent();
            this.Environment = environment;
            // The environment must not be null, because its Description is read here.
            this.Text = "Are you sure that you want to delete the " + this.Environment.Description + " environment?";
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            if (this.ConfirmEnvironmentName.Text.Trim().ToLower() != this.Environment.Description.Trim().ToLower())
            {
                MessageBox.Show(this, "The environment name does not match.",
                                "Incorrect Environment Name",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Clearing the button's OK result keeps the dialog open for another try.
                this.DialogResult = DialogResult.None;
                return;
            }

            // DialogResult is still OK from the button, so the caller sees a confirmed delete.
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
