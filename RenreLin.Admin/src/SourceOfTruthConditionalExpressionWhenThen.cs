/*
 * Edits a when/then condition for a mapping whose source of truth is mail or telephone. The
 * constructor fills the Field list from the mapping's flags and SourceType, then sets When and
 * Then. Each selection in the list is written straight into Mapping.Expression, so Cancel puts
 * back the expression saved at construction. Validate and Apply both build a Condition from When
 * and Then and check it with ExpressionHelper according to Mapping.ExpressionResultType; Apply
 * keeps the dialog open when the check fails.
 */
using RenreLin.Admin.QuickTips.Mappings;
using RenreLin.Helpers;
using RenreLin.Models;
using Telerik.WinControls.UI.Data;

namespace RenreLin.Admin
{
    public partial class SourceOfTruthConditionalExpressionWhenThen : Telerik.WinControls.UI.RadForm
    {
        public Mapping Mapping { get; set; }

        private string originalExpression;

        public string When
        {
            get { return WhenExpression.Text; }
            set { WhenExpression.Text = value; }
        }

        public string Then
        {
            // Empty when nothing is selected. When no mail or telephone flag is set, the list gets no
            // items.
            get { return Field.SelectedItem == null ? string.Empty : Field.SelectedItem.Value.ToString(); }
            // Matches against item values, which are quoted field paths such as
            // "'Person.EmailAddress'" or the bare "Ignore", not the display text.
            set { Field.SelectedValue = value; }
        }

        public string SourceType { get; set; }

        public string TargetType { get; set; }

        public SourceOfTruthConditionalExpressionWhenThen(string sourceType, string targetType, string when, string then, Mapping mapping)
        {
            InitializeComponent();

            SourceType = sourceType;
            TargetType = targetType;

            Mapping = mapping;
            // Saved before any list selection is made below, because selecting an item rewrites
            // Mapping.Expression through Field_SelectedIndexChanged and Cancel needs the value
            // from before that.
            originalExpression = Mapping.Expression;

            if (Mapping.IsMailSourceOfTruth)
            {
                this.Text = "The Email Field to Update in TALMENEX";

                Field.Items.Clear();

                // Any SourceType other than "pro", including null, gets the second set of fields.
                if (SourceType == "pro")
                {
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.EmailAddressAlternate", "'Person.EmailAddressAlternate'"));
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.EmailAddress", "'Person.EmailAddress'"));
                }
                else
                {
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.PrimaryEmail", "'Person.PrimaryEmail'"));
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.SecondaryEmail", "'Person.SecondaryEmail'"));
                }

                Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Ignore", "Ignore"));

                // Preselects the item whose value equals the current expression; the Then
                // assignment at the end of the constructor runs afterwards and can change this
                // selection.
                Field.SelectedValue = Mapping.Expression;
            }
            else if (Mapping.IsTelephoneNumberSourceOfTruth)
            {
                this.Text = "The Telephone Number Field to Update in TALMENEX";

                Field.Items.Clear();

                if (SourceType == "pro")
                {
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Employment.WorkPhoneNumber", "'Employment.WorkPhoneNumber'"));
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.HomePhone", "'Person.HomePhone'"));
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Employment.WorkPhoneExtension", "'Employment.WorkPhoneExtension'"));
                }
                else
                {
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.WorkPhone", "'Person.WorkPhone'"));
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.CellPhone", "'Person.CellPhone'"));
                    Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Person.HomePhone", "'Person.HomePhone'"));
                }

                Field.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Ignore", "Ignore"));

                Field.SelectedValue = Mapping.Expression;
            }

            // Done after the list is filled, since Then selects by item value and needs the items
            // to exist.
            When = when;
            Then = then;
        }

        private void ConditionalExpressionWhenThen_Load(object sender, System.EventArgs e)
        {

        }

        private void Field_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (Field.SelectedItem != null)
            {
                // The mapping is changed on every selection, not only on Apply, so leaving through
                // Cancel must restore it.
                Mapping.Expression = Field.SelectedItem.Value.ToString();
            }
        }

        private void Apply_Click(object sender, System.EventArgs e)
        {
            if (IsValid(false))
            {
                Close();
            }
            else
            {
                // The Apply button carries DialogResult OK; resetting it to None keeps the form
                // open so the user can correct the expression.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // Undoes any change made by list selections since the dialog opened.
            Mapping.Expression = originalExpression;
            Close();
        }

        private void SwitchToSimpleExpression_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void Validate_Click(object sender, System.EventArgs e)
        {
            IsValid(true);
        }

        private bool IsValid(bool showIsValidMessage)
        {
            string error = string.Empty;

            Condition condition = new Condition(this.When, this.Then);

            // For a result type that is neither String nor Bool, error stays empty and the
            // condition counts as valid.
            if (Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                error = ExpressionHelper.IsValidStringExpression(condition.ToTernary(this.Then), Globals.Employee);
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
            {
                error = ExpressionHelper.IsValidBoolExpression(condition.ToTernary(this.Then), Globals.Employee);
            }

            if (string.IsNullOrEmpty(error))
            {
                if (showIsValidMessage)
                {
                    System.Windows.Forms.MessageBox.Show(this, "The expression is valid.", "Valid Expression", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

                return true;
            }
            else
            {
                // Shown whether or not showIsValidMessage is set, so Apply also tells the user why
                // the dialog did not close.
                System.Windows.Forms.MessageBox.Show(this, "The expression is not valid." + System.Environment.NewLine + System.Environment.NewLine + error, "Invalid Expression", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        private void SelectFieldWhen_Click(object sender, System.EventArgs e)
        {
            // The field chooser is given "Process" when the mapping's LDAPAttribute starts with
            // "OnComplete", otherwise "Employee".
            SelectField selectField = new SelectField(SourceType, TargetType, true, Mapping.LDAPAttribute.StartsWith("OnComplete") ? "Process" : "Employee");
            if (selectField.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Inserts the chosen field at the caret rather than replacing the text; e.g. with
                // the caret at 5 in "A and B", the field lands right after "A and". Any result
                // other than OK leaves the text as it was.
                WhenExpression.Text = WhenExpression.Text.Insert(WhenExpression.SelectionStart, selectField.Field);
            }
        }

        private void SelectFieldThen_Click(object sender, System.EventArgs e)
        {
            SelectField selectField = new SelectField(SourceType, TargetType, true, Mapping.LDAPAttribute.StartsWith("OnComplete") ? "Process" : "Employee");
            selectField.ShowDialog(this);
        }

        private void Help_Click(object sender, System.EventArgs e)
        {
            SourceOfTruth quickTip = new SourceOfTruth();
            quickTip.ShowDialog(this);
        }
    }
}
