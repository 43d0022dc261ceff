using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.QuickTips
{
    /// <summary>
    /// A quick tip: a small dialog showing a short plain text and a Close button.
    /// </summary>
    public class QuickTip : RadForm
    {
        public QuickTip(string title, string text)
        {
            Text = title;
            ClientSize = new Size(480, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            var close = new RadButton { Text = "Close", DialogResult = DialogResult.OK, Location = new Point(387, 142), Size = new Size(81, 36) };
            Controls.Add(new RadLabel { AutoSize = false, Location = new Point(12, 12), Size = new Size(456, 120), Text = text });
            Controls.Add(close);
            AcceptButton = CancelButton = close;
        }
    }

    /// <summary>Quick tip for the TALMENEX Pro host.</summary>
    public class TALMENEXProConnectionHost : QuickTip
    {
        public TALMENEXProConnectionHost() : base("Host", "The address of your company's TALMENEX Pro web services, for example https://yourcompany.example.com. The sync reads the employees from there.") { }
    }

    /// <summary>Quick tip for the TALMENEX Pro service account.</summary>
    public class TALMENEXProConnectionServiceAccount : QuickTip
    {
        public TALMENEXProConnectionServiceAccount() : base("Service Account", "A TALMENEX Pro web service account with its password, and the client and user access keys of your company. The account needs read access to the employee services, and write access for the fields that are written back.") { }
    }

    /// <summary>Quick tip for the TALMENEX Ready host.</summary>
    public class TALMENEXReadyConnectionHost : QuickTip
    {
        public TALMENEXReadyConnectionHost() : base("Host", "The address of the TALMENEX Ready service and your company's short name. The sync reads the employees from there.") { }
    }

    /// <summary>Quick tip for the TALMENEX Ready service account.</summary>
    public class TALMENEXReadyConnectionServiceAccount : QuickTip
    {
        public TALMENEXReadyConnectionServiceAccount() : base("Service Account", "A TALMENEX Ready API user with its password and API key. The user needs read access to the employee accounts, and write access for the fields that are written back.") { }
    }

    /// <summary>Quick tip for the Active Directory host.</summary>
    public class ADConnectionHost : QuickTip
    {
        public ADConnectionHost() : base("Domain", "The LDAP path of the domain the users are kept in, for example LDAP://server.example.com/DC=example,DC=com.") { }
    }

    /// <summary>Quick tip for the Active Directory account.</summary>
    public class ADConnectionAccount : QuickTip
    {
        public ADConnectionAccount() : base("Account", "An Active Directory account with its password that may read, create and update the users, and change group memberships, in that domain.") { }
    }

    /// <summary>Quick tip for the lookback days.</summary>
    public class GeneralLookbackDays : QuickTip
    {
        public GeneralLookbackDays() : base("Lookback Days", "How many days back a run looks for employee changes. Employees not changed within these days are not read.") { }
    }

    /// <summary>Quick tip for the schedule.</summary>
    public class GeneralSchedule : QuickTip
    {
        public GeneralSchedule() : base("Schedule", "How often the sync runs on its own. The schedule is kept as a scheduled task on this machine.") { }
    }

    /// <summary>Quick tip for the enabled switch.</summary>
    public class GeneralEnabled : QuickTip
    {
        public GeneralEnabled() : base("Enabled", "Only an enabled environment runs on its schedule. A disabled one keeps its settings and can still be previewed.") { }
    }

    /// <summary>Quick tip for auto-provisioning.</summary>
    public class UseAutoProvision : QuickTip
    {
        public UseAutoProvision() : base("Auto Provision", "When on, an employee who has no linked user and meets the provisioning conditions gets a new user. When off, only linked users are updated.") { }
    }

    /// <summary>Quick tip for the provisioning conditions of the given source ("pro", "ready" or "onboarding").</summary>
    public class AutoProvisionConditions : QuickTip
    {
        public AutoProvisionConditions(string sourceType) : base("Provisioning Conditions", "An expression that must be true for a user to be provisioned; leave it blank for no conditions. For example: "
            + (sourceType == "pro" ? "Employment.EmployeeStatusCode == \"A\"" : sourceType == "ready" ? "Employment.EmployeeStatus == \"Active\"" : "Employment.OnboardingStatus.OneOf(\"Launched,Completed\")")) { }
    }

    /// <summary>Quick tip for the identity of new users.</summary>
    public class Identity : QuickTip
    {
        public Identity() : base("Identity", "The expressions for the userPrincipalName, sAMAccountName and cn of a new user. When a name is taken, the next expression in the list is tried.") { }
    }

    /// <summary>Quick tip for the password of new users.</summary>
    public class Password : QuickTip
    {
        public Password() : base("Password", "The expression for the first password of a new user. It must meet the password policy of the directory.") { }
    }

    /// <summary>Quick tip for password expiry of new users.</summary>
    public class PasswordNeverExpires : QuickTip
    {
        public PasswordNeverExpires() : base("Password Never Expires", "An expression that is true when the password of a new user should never expire.") { }
    }

    /// <summary>Quick tip for the account type of new users.</summary>
    public class AccountType : QuickTip
    {
        public AccountType() : base("Account Type", "An expression giving \"User\" or \"Contact\": the kind of directory object made for a new employee.") { }
    }

    /// <summary>Quick tip for the attribute of a custom attribute mapping.</summary>
    public class AddCustomAttributeMappingAttribute : QuickTip
    {
        public AddCustomAttributeMappingAttribute() : base("Custom Attribute", "The LDAP name of a directory attribute that no standard mapping covers, for example extensionAttribute1.") { }
    }

    /// <summary>Quick tip for the type of a custom attribute mapping.</summary>
    public class AddCustomAttributeMappingType : QuickTip
    {
        public AddCustomAttributeMappingType() : base("Attribute Type", "The data type of the custom attribute's values, and whether it holds more than one value.") { }
    }
}
