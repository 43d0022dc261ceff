using System;
using Telerik.WinControls.UI;
using System.Diagnostics;

namespace RenreLin.Admin.QuickTips
{
    public partial class UserMustChangePasswordAtNextLogon : RadForm
    {
        public UserMustChangePasswordAtNextLogon()
        {
            InitializeComponent();
        }

        private void LearnMoreLink_Click(object sender, EventArgs e)
        {
            // Any source other than "pro" maps to talmenex-ready and any target other than "onprem"
            // maps to entra, so both query parameters are always set.
            string sourceType = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            string targetType = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";
            Process.Start("https://help.example/hc/en-us/articles/36595491786899-Account-Type?source=" + sourceType + "&target=" + targetType);
        }
    }
}
