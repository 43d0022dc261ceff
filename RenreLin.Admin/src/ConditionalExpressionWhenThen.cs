/*
 * Dialog for editing one conditional When/Then expression of a mapping. The constructor fills both
 * text boxes and sets the Then header to match the mapping's result type. Each keystroke
 * re-validates its own box on its own and colors it red or black. Apply and Validate instead check
 * the pair as a whole, combined by Condition.ToTernary, against a sample object: the process for
 * mappings named "On Complete Notification…", otherwise the employee. The picker buttons insert a
 * field at the caret, or replace Then with a quoted container path.
 */
using RenreLin.Admin.AD;
using RenreLin.Helpers;
using RenreLin.Models;
using System;
using System.Windows.Forms;

namespace RenreLin.Admin
{
    public partial class ConditionalExpressionWhenThen : Telerik.WinControls.UI.RadForm
    {  
        public ConditionalExpressionWhenThen(string sourceType, string targetType, string when, string then, RenreLin.Models.Mapping mapping, bool allowUserExpression)
        {
            InitializeComponent();
            this.WhenExpression.TextBoxElement.ClearButton.Margin = new System.Windows.Forms.Padding(0, 40, 0, 40);
            this.ThenExpression.TextBoxElement.ClearButton.Margin = new System.Windows.Forms.Padding(0, 40, 0, 40);

            // Mapping is assigned before When and Then on purpose. Setting their text can raise
            // TextChanged, and those handlers read Mapping.Name to choose the validation context.
            this.SourceType = sourceType;
            this.TargetType = targetType;
            this.Mapping = mapping;
            this.When = when;
            this.Then = then;
            this.Text = mapping.Name + " (" + mapping.LDAPAttribute + ")";
            // This overrides the "Name (attribute)" title just set, for any mapping whose name
            // contains that marker.
            if (mapping.Name.Contains("SourceOfTruthValue"))
            {
                this.Text = "The value/field to be sent to the target";
            }

            if (this.Mapping.ExpressionResultType == RenreLin.Models.ExpressionResultTypes.String)
            {
                // The hint stays empty for single-value mappings, so the headers below end with
                // nothing after the type description.
                string m = string.Empty;

                if (this.Mapping.IsMultiValue)
                {
                    m = "Use a semicolon character ; to split multiple values.";
                }

                // Container takes precedence over MaxLength. A container mapping gets the
                // container header even when it has a length limit.
                if (this.Mapping.Name == "Container") 
                {
                    this.ThenGroupBox.Text = "                  return a container";
                }
                else if (this.Mapping.MaxLength != 0)
                {
                    // Example: MaxLength 20 on a multi-value mapping gives "return a string with a
                    // max of 20 chars. Use a semicolon character ; to split multiple values."
                    this.ThenGroupBox.Text = string.Format("                  return a string with a max of {0} chars. {1}", this.Mapping.MaxLength, m);
                }
                else
                {
                    this.ThenGroupBox.Text = "                  return a string. " + m;
                }
            }
            else if (this.Mapping.ExpressionResultType == RenreLin.Models.ExpressionResultTypes.Bool)
            {
                this.ThenGroupBox.Text = "                  return a true or false";
            }
            else if (this.Mapping.ExpressionResultType == RenreLin.Models.ExpressionResultTypes.Int || this.Mapping.ExpressionResultType == RenreLin.Models.ExpressionResultTypes.Long)
            { 
                this.ThenGroupBox.Text = "                  return a number";
            }
            else if (this.Mapping.ExpressionResultType == RenreLin.Models.ExpressionResultTypes.DateTime)
            {
                this.ThenGroupBox.Text = "                  return a date-time";
            }

            // This flag is only passed on to the SelectField dialogs opened by the field picker
            // buttons.
            this.AllowUserExpression = allowUserExpression;
        }

        private void ConditionalExpressionWhenThen_Load(object sender, EventArgs e)
        {
            // Exactly one of the two Then-side picker buttons is shown, since both occupy the same
            // spot in the group box. Containers get the OU picker and everything else gets the
            // field picker.
            if (this.Mapping.Name == "Container")
            {
            this.SelectOUThen.Visible = true;
            this.SelectFieldThen.Visible = false;
            } else
            {
                this.SelectOUThen.Visible = false;
                this.SelectFieldThen.Visible = true;
            }

        }

        private void Apply_Click(object sender, System.EventArgs e)
        {
            // The Apply button's DialogResult is OK, so clicking it already marks the form to
            // close with OK. Resetting DialogResult to None on failure keeps the dialog open after
            // the error box.
            if (this.IsConditionValid(false, true))
            {
                this.Close();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // The Cancel button's own DialogResult makes the caller see Cancel.
            this.Close();
        }


        private void SwitchToSimpleExpression_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Validate_Click(object sender, EventArgs e)
        {
            // Both messages are requested and the result is ignored, so this only informs the user
            // and never closes the form.
            this.IsConditionValid(true, true);
        }

        /// <summary>
        /// Check if the When expression is valid
        /// </summary>
        /// <returns></returns>
        private bool IsWhenExpressionValid()
        {
            // Check the condition expression
            object o = Globals.Employee;

            // Notification mappings are checked against the process object instead of the
            // employee, so their expressions resolve process members.
            if (this.Mapping.Name.StartsWith("On Complete Notification"))
            {
                o = Globals.Process;
            }

            // Check if there is any error
            if (!string.IsNullOrEmpty(ExpressionHelper.IsValidBoolExpression(this.When, o)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check if the Then expression is valid
        /// </summary>
        /// <returns></returns>
        private bool IsThenExpressionValid()
        {
            // Error message
            string message = string.Empty;

            // Check the condition expression          
            object o = Globals.Employee;

            if (this.Mapping.Name.StartsWith("On Complete Notification"))
            {
                o = Globals.Process;
            }

            // Result types other than these four leave message empty, so the box is treated as
            // valid and shown in black.
            if (this.Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                message = ExpressionHelper.IsValidStringExpression(this.Then, o);
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
            {
                message = ExpressionHelper.IsValidBoolExpression(this.Then, o);
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Int || this.Mapping.ExpressionResultType == ExpressionResultTypes.Long)
            {
                message = ExpressionHelper.IsValidNumericExpression(this.Then, o);
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.DateTime)
            {
                message = ExpressionHelper.IsValidDateTimeExpression(this.Then, o);
            }

            // Check if there is any error
            if (!string.IsNullOrEmpty(message))
            {
                return false;
            }

            return true;
        }

         /// <summary>
         /// Returns true when ExpressionHelper reports no error for the combined ternary of When
         /// and Then. The flags control which outcome is reported in a message box owned by this
         /// form.
         /// </summary>
         private bool IsConditionValid(bool showValidMessage, bool showInvalidMessage)
        {
            // Error message
            string message = string.Empty;

            //Siple condition
            Condition condition = new Condition(this.When, this.Then);

            // Check the condition expression
            object o = Globals.Employee;
            if (this.Mapping.Name.StartsWith("On Complete Notification"))
            {
                o = Globals.Process;
            }

            // As in IsThenExpressionValid, an unlisted result type leaves message empty and counts
            // as valid, which lets Apply close the form.
            if (this.Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                message = ExpressionHelper.IsValidStringExpression(condition.ToTernary(this.Then), o);
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
            {
                message = ExpressionHelper.IsValidBoolExpression(condition.ToTernary(this.Then), o);
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.DateTime)
            {
                message = ExpressionHelper.IsValidDateTimeExpression(condition.ToTernary(this.Then), o);
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Int || this.Mapping.ExpressionResultType == ExpressionResultTypes.Long)
            {
                message = ExpressionHelper.IsValidNumericExpression(condition.ToTernary(this.Then), o);
            }


            // Check if there is any error
            if (string.IsNullOrEmpty(message))
            {
                if (showValidMessage)
                {
                    MessageBox.Show(this, "The expression is valid.", "Valid Expression", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;
            }

            if (showInvalidMessage)
            {
                // The helper's error text follows a blank line after the headline.
                MessageBox.Show(this, "The expression is not valid." + System.Environment.NewLine + System.Environment.NewLine + message, "Invalid Expression", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private void SelectOUThen_Click(object sender, EventArgs e)
        {
            // When the LDAP connection is not valid, nothing is shown and Then is left unchanged.
            ContainerSelector f = new ContainerSelector();
            if (f.LDAPConnectionIsValid)
            {
                // Show the container selector
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // The path is wrapped in double quotes so it becomes a string literal, and it
                    // replaces the whole Then text rather than inserting at the caret.
                    this.Then = "\"" + f.Container.Path + "\"";
                }
            }
        }

        private void SelectFieldWhen_Click(object sender, EventArgs e)
        {
            // The context passed here depends on LDAPAttribute starting with "OnComplete".
            // Validation instead tests Mapping.Name, so the two can differ for a given mapping.
            SelectField f = new SelectField(this.SourceType, this.TargetType, this.AllowUserExpression, this.Mapping.LDAPAttribute.StartsWith("OnComplete") ? "Process": "Employee");

            // Show the field selector
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // The field is inserted at the caret. Example: text "x == " with the caret at 5
                // and field "Age" gives "x == Age". Replacing Text raises TextChanged, which
                // re-validates the box.
                this.WhenExpression.Text = this.WhenExpression.Text.Insert(this.WhenExpression.SelectionStart, f.Field);
            }
        }

        private void SelectFieldThen_Click(object sender, EventArgs e)
        {
            // Same context choice as the When picker, here for the Then box.
            SelectField f = new SelectField(this.SourceType, this.TargetType, this.AllowUserExpression, this.Mapping.LDAPAttribute.StartsWith("OnComplete") ? "Process" : "Employee");

            // Show the field selector
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                this.ThenExpression.Text = this.ThenExpression.Text.Insert(this.ThenExpression.SelectionStart, f.Field);
            }
        }

        private void Help_Click(object sender, EventArgs e)
        {
            // Any source type other than "pro" maps to the talmenex-ready guide, and any target other
            // than "onprem" maps to the entra guide.
            string source = Globals.Environment.SourceType == "pro"? "talmenex-pro": "talmenex-ready";
            string target = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";
            // Opens the guide URL, built from the two chosen query values, through the shell's
            // default handler.
            System.Diagnostics.Process.Start("https://sync-guide.example/guide/conditional-expressions?source=" + source + "&target=" + target);
        }

        private void WhenExpression_TextChanged(object sender, EventArgs e)
        {
            // Validates only the When text as a boolean, so the color reflects that box alone and
            // not the combined condition.
            if (this.IsWhenExpressionValid())
            {
                this.WhenExpression.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                this.WhenExpression.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void ThenExpression_TextChanged(object sender, EventArgs e)
        {
            // Validates only the Then text against the mapping's result type and recolors that
            // box.
            if (this.IsThenExpressionValid())
            {
                this.ThenExpression.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                this.ThenExpression.ForeColor = System.Drawing.Color.Red;
            }
        }
    }
}
