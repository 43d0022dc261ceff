/*
 * Shows a sample expression that selects several employees by number, with a button that copies
 * its text to the clipboard.
 */
using System;
using System.Windows.Forms;

namespace RenreLin.Admin.EmployeeGraph
{
    public partial class QuickExpression : Telerik.WinControls.UI.RadForm
    {
        public QuickExpression()
        {
            InitializeComponent();
        }

        private void CopyMultipleEmployeesByEmployeeNumber_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(MultipleEmployeesByEmployeeNumber.Text);
        }
    }
}
