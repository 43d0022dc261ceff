/*
 * Lets the user pick something to map, either a standard mappable user field from a drop-down or a
 * custom attribute given as a name, an attribute and a data type. On load the drop-down is filled
 * from FieldService, leaving out fields already used by ExistingMappings and a fixed set of
 * excluded names, then sorted by display name and given icons. IsCustom, MappingName,
 * LDAPAttribute and DefaultExpression are computed from whichever page is selected, so the caller
 * reads them after the dialog returns OK. Apply closes with OK, and FormClosing runs IsValid for
 * custom entries, cancelling the close on failure so the dialog stays open.
 */
using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.Models.Target.Entra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RenreLin.Admin
{
    public partial class AddMapping : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Filled in AddMapping_Load with every mappable field except the group-related ones,
        /// including fields that are already mapped; the description lookup and IsValid search this
        /// list, not the narrower drop-down source.
        /// </summary>
        public List<Field> Fields { get; set; }
        public bool IsCustom
        {
            get
            {
                // Any page other than the standard one, which in practice is the custom page,
                // counts as custom.
                if (AttributeTypePageView.SelectedPage.Name == StandardAttributePage.Name)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public string MappingName
        {
            get
            {
                // The standard page yields the trimmed display text of the selected item, while
                // the custom name is returned untrimmed; with no standard item selected the result
                // is an empty string.
                if (AttributeTypePageView.SelectedPage.Name == StandardAttributePage.Name)
                {
                    if (UserFields.SelectedItem != null)
                    {
                        return UserFields.SelectedItem.Text.Trim();
                    }
                }
                else
                {
                    return CustomAttributeName.Text;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Standard fields yield their Name. Custom attributes yield the typed text as is.
        /// </summary>
        public string LDAPAttribute
        {
            get
            {
                if (AttributeTypePageView.SelectedPage.Name == StandardAttributePage.Name)
                {
                    if (UserFields.SelectedItem != null)
                    {
                        return UserFields.SelectedItem.Value.ToString();
                    }
                }
                else
                {
                    return CustomAttribute.Text;
                }
                return string.Empty;
            }
        }
        public string DefaultExpression
        {
            get
            {
                if (AttributeTypePageView.SelectedPage.Name == StandardAttributePage.Name)
                {
                    if (UserFields.SelectedItem != null)
                    {
                        // A fresh user object of the target type is built only so its properties
                        // can be inspected by reflection.
                        IUser userObject = (Globals.Environment.TargetType == "entra") ? new EntraUser(Globals.Environment.SourceType) { } : new ADUser(Globals.Environment.SourceType);
                        string sProperty = UserFields.SelectedItem.Value.ToString();
                        // The field Name is turned into a property name by replacing hyphens with
                        // underscores, so a value such as a-b looks up property a_b, and the
                        // DefaultExpression of its single Mappable attribute is returned.
                        return userObject.GetType().GetProperty(sProperty.Replace("-", "_")).GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault().DefaultExpression;
                    }
                }
                else
                {
                    return string.Empty;
                }
                return string.Empty;
            }
        }
        public BindingList<Mapping> ExistingMappings { get; set; }
        /// <summary>
        /// ExistingMappings must be set here because AddMapping_Load reads it. For an entra target
        /// the custom tab item is hidden, leaving only the standard page reachable from the strip.
        /// </summary>
        public AddMapping(BindingList<Mapping> existingMappings)
        {
            InitializeComponent();
            this.ExistingMappings = existingMappings;
            UserFields.Focus();

            if (Globals.Environment.TargetType == "entra")
            {
                this.AttributeTypePageView.Pages["CustomAttributePage"].Item.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            }
            else
            {
                this.AttributeTypePageView.Pages["CustomAttributePage"].Item.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            }
        }
        private void AddMapping_Load(object sender, EventArgs e)
        {       
            // Forces the standard page on every load, so IsCustom starts out false.
            AttributeTypePageView.SelectedPage = AttributeTypePageView.Pages[0];
            this.Fields = Models.FieldService.GetMappableUserFields(Globals.Environment.SourceType,Globals.Environment.TargetType, true).ToList<Field>();
            // These group-related names are removed from Fields itself, so they never reach the
            // description lookup or the Path check in IsValid.
            this.Fields = this.Fields.Where(x => x.Name != "Group" && x.Name != "IgnoreGroupMappings" && x.Name != "RemoveFromAllGroups").ToList<Field>();
            // Existing mappings are matched on LDAPAttribute against each field Name, which is
            // what LDAPAttribute returns for a standard selection.
            List<string> existingFields = ExistingMappings.Select(m => m.LDAPAttribute).ToList();
            List<Field> available = this.Fields.Where(f => !existingFields.Contains(f.Name)).ToList();
            // Both members are set before binding, so items show DisplayName while Value holds
            // Name, the value read by LDAPAttribute and DefaultExpression.
            UserFields.DisplayMember = "DisplayName";
            UserFields.ValueMember = "Name";
            // These names are only kept out of the drop-down; they remain in Fields. Any name
            // containing SourceOfTruth is also dropped.
            List<Field> source = available.Where(x => x.Name != "EmployeeFilter" && x.Name != "UseAutoProvision" && x.Name != "AutoProvision" && x.Name != "Identity" && x.Name != "IdentityMatch" && x.Name != "userPrincipalNameSuffix" && x.Name != "password" && x.Name != "passwordNeverExpires" && !x.Name.Contains("SourceOfTruth") && x.Name != "AccountType" && x.Name != "UserMustChangePasswordAtNextLogon").OrderBy(x => x.DisplayName).ToList();
            // When nothing is left the binding source stays unset, the drop-down stays empty and
            // the standard-page properties return empty strings.
            if(source.Count > 0)
            {
                UserFieldsBindingSource.DataSource = source;
                // Icons are assigned after binding because the items exist only once the data
                // source is set; phone-type values are checked against the comma-separated list,
                // and anything unmatched gets the generic field icon.
                foreach(Telerik.WinControls.UI.RadListDataItem item in UserFields.Items)
                {
                    if (item.Value.ToString() == "Container")
                    {
                        item.Image = Properties.Resources.OU24;
                    }
                    else if (item.Value.ToString() == "EnableAccount")
                    {
                        item.Image = Properties.Resources.enable_account;
                    }
                    else if (item.Value.ToString() == "manager")
                    {
                        item.Image = Properties.Resources.manager;
                    }
                    else if (item.Value.ToString() == "mail")
                    {
                        item.Image = Properties.Resources.mail;
                    }
                    else if (item.Value.ToString() == "accountExpires")
                    {
                        item.Image = Properties.Resources.account_expires;
                    }
                    else if (item.Value.ToString().OneOf("telephoneNumber,mobile,homePhone,pager,ipPhone,facsimileTelephoneNumber,mobilePhone,businessPhones"))
                    {
                        item.Image = Properties.Resources.phone;
                    }
                    else if (item.Value.ToString() == "IgnoreFieldMappings")
                    {
                        item.Image = Properties.Resources.ignore_green24;
                    }
                    else
                    {
                        item.Image = Properties.Resources.field24;
                    }
                }
            }
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            // The designer sets this button's DialogResult to OK, so closing here passes through
            // AddMapping_FormClosing with OK.
            this.Close();
        }

        private void UserFields_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (UserFields.SelectedItem != null)
            {
                // Both description labels get the Description of the Fields entry whose Name
                // matches the selected value.
                FieldDescription2.Text = FieldDescription.Text = this.Fields.FirstOrDefault(x => x.Name == UserFields.SelectedItem.Value.ToString()).Description;
            }
        }

        private void AddMapping_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and other close paths skip validation. Standard selections are not checked
            // here because their list already excludes mapped fields.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (IsCustom && !IsValid())
                {
                    e.Cancel = true;
                }
            }
        }

        private bool IsValid()
        {
            // The typed attribute is compared with existing mappings by exact, case-sensitive
            // string equality.
            Mapping existingMapping = ExistingMappings.Where(x => x.LDAPAttribute == this.LDAPAttribute).FirstOrDefault();
            if (existingMapping != null)
            {
                string message = $"Mapping {existingMapping.Name} already references the LDAP attribute {this.LDAPAttribute}.{System.Environment.NewLine}{System.Environment.NewLine}You can not add a duplicate mapping.";
                MessageBox.Show(this, message, "Duplicate Mapping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            IUser userObject = (Globals.Environment.TargetType == "entra") ? new EntraUser(Globals.Environment.SourceType) { } : new ADUser(Globals.Environment.SourceType);
            // A custom attribute is rejected when the target user type has a Mappable property
            // whose name exactly equals the typed attribute, so the standard mapping is used
            // instead.
            PropertyInfo prop = userObject.GetType().GetProperties().Where(x => x.Name == this.LDAPAttribute).Where(p => Attribute.IsDefined(p, typeof(Models.Target.Mappable))).FirstOrDefault();
            if (prop != null)
            {
                // The message names the standard field only when a Fields entry has that attribute
                // as its Path; otherwise a generic message is shown, and both cases return false.
                Field existingField = this.Fields.Where(x => x.Path == this.LDAPAttribute).FirstOrDefault();
                if (existingField != null)
                {
                    string message = $"Standard field mapping {existingField.DisplayName} references attribute {this.LDAPAttribute}.{System.Environment.NewLine}{System.Environment.NewLine}Please use the standard mapping {existingField.DisplayName}.";
                    MessageBox.Show(this, message, "Use Standard Mapping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    string message = $"There is a standard field mapping for attribute {this.LDAPAttribute}.{System.Environment.NewLine}{System.Environment.NewLine}Please use the standard mapping.";
                    MessageBox.Show(this, message, "Use Standard Mapping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        private void CustomAttributeDataType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Only the String type offers the multi-valued switch. For any other type it is reset
            // to false before being hidden, so a hidden switch cannot keep a true value.
            if (CustomAttributeDataType.SelectedItem.Text == "String")
            {
                CustomAttributeIsMultiValued.Visible = MultiValuedLabel.Visible = true;
            }
            else
            {
                CustomAttributeIsMultiValued.Value = false;
                CustomAttributeIsMultiValued.Visible = MultiValuedLabel.Visible = false;
            }
        }

        private void CustomAttributeQuickTip_Click(object sender, EventArgs e)
        {
            // Opens the help window for the attribute box, modal and owned by this dialog.
            QuickTips.AddCustomAttributeMappingAttribute form = new QuickTips.AddCustomAttributeMappingAttribute();
            form.ShowDialog(this);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Opens the help window for the data type choice, modal and owned by this dialog.
            QuickTips.AddCustomAttributeMappingType form = new QuickTips.AddCustomAttributeMappingType();
            form.ShowDialog(this);
        }
    }
}
