/*
 * Lets the user edit one mapping as a single, unconditional expression in a modal dialog. The
 * constructor takes a working copy of the mapping, sets the title, return-type hint, picker button
 * and option panels from it, and loads the expression text. Every edit writes straight into
 * Mapping.Expression, is re-validated silently and turns the text red when invalid. Closing with
 * OK is refused while the expression fails validation, and Retry tells the caller to switch to the
 * conditional editor. Source-of-truth sub-mappings are created when first needed and edited
 * through nested dialogs that alternate between simple and conditional editors while Retry comes
 * back.
 */
using RenreLin.Models;
using System;
using System.Windows.Forms;
using RenreLin.Helpers;
using Telerik.WinControls;
using RenreLin.Admin.AD;
using RenreLin.Service;
using Telerik.WinControls.UI;
using System.Drawing;

namespace RenreLin.Admin
{
    public partial class SimpleExpressionMapping : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Working mapping that callers read back after the dialog closes; edits from the text box,
        /// toggles and pickers are applied to it directly.
        /// </summary>
        public Mapping Mapping { get; set; }
        /// <summary>
        /// Optional sub-mapping edited by the target button on the source-of-truth row; null until
        /// passed in or created by SourceOfTruth_ValueChanged or SourceOfTruthMappingSetup_Click.
        /// </summary>
        public Mapping SourceOfTruthMapping { get; set; }
        /// <summary>
        /// Optional sub-mapping edited by the source button on the source-of-truth row; like
        /// SourceOfTruthMapping, it stays null until supplied or first needed.
        /// </summary>
        public Mapping SourceOfTruthValueMapping { get; set; }

        /// <summary>
        /// Set by edits in this form and by nested dialogs that report changes; callers use it to
        /// decide whether to load Mapping back.
        /// </summary>
        public bool HasChanges { get; set; }

        public string SourceType { get; set; }
        public string TargetType { get; set; }

        /// <summary>
        /// Passed on to the field picker; the constructor always sets it to true.
        /// </summary>
        public bool AllowUserExpression { get; set; }

        /// <summary>
        /// Write-only switch that shows or hides the button which closes the dialog with Retry.
        /// </summary>
        public bool AllowConditionalExpression
        {
            set
            {
                SwitchToConditionalExpression.Visible = value;
            }
        }

        public string ExpressionTitle
        {
            get
            {
                return ExpressionGroupBox.Text;
            }
            set
            {
                ExpressionGroupBox.Text = value;
            }
        }

        /// <summary>
        /// Five spaces when the environment target type is "entra", otherwise empty; it is
        /// prepended to each source-of-truth label text built in this class.
        /// </summary>
        public string EntraLabelFiller
        {
            get
            {
                if (Globals.Environment.TargetType == "entra")
                {
                    return "     ";
                }
                else
                {
                    return "";
                }
            }
        }


        public SimpleExpressionMapping(string sourceType, string targetType, Mapping mapping, Mapping sourceOfTruthMapping, Mapping sourceOfTruthValueMapping)
        {
            InitializeComponent();

            ExpressionEntry.TextBoxElement.ClearButton.Margin = new Padding(0, 70, 0, 70);

            this.SourceType = sourceType;
            this.TargetType = targetType;

            // The form edits the value returned by ShadowCopy, and its conditions list is cleared
            // because a simple expression carries no conditions.
            this.Mapping = mapping.ShadowCopy();

            if (this.Mapping.Conditions != null)
            {
                this.Mapping.Conditions.Clear();
            }

            if (sourceOfTruthMapping != null)
            {
                this.SourceOfTruthMapping = sourceOfTruthMapping.ShadowCopy();
            }

            if (sourceOfTruthValueMapping != null)
            {
                this.SourceOfTruthValueMapping = sourceOfTruthValueMapping.ShadowCopy();
            }


            // When the name without spaces equals the attribute, only the name is shown, e.g.
            // "Last Name" with "LastName"; otherwise both appear, e.g. "Job Title (title)".
            if (Mapping.Name.Replace(" ", "") == Mapping.LDAPAttribute)
            {
                this.Text = Mapping.Name == null ? "" : Mapping.Name;
            }
            else
            {
                this.Text = Mapping.Name + " (" + Mapping.LDAPAttribute + ")";
            }

            // Nested value editors opened from SourceOfTruthMappingValueSetup_Click get a mapping
            // whose name ends in "SourceOfTruthValue", so they replace the title set above.
            if (mapping.Name.Contains("SourceOfTruthValue"))
            {
                this.Text = "The value/field to be sent to the target";
            }

            ExpressionGroupBox.Text = Mapping.Description + ".";

            // Must run before the expression text is loaded, because it decides which option
            // panels are shown and syncs the source-of-truth controls.
            SetType();
            
            // Builds the hint under the text box; result types not handled here keep the designer
            // text. Example: a multi-value string with MaxLength 64 reads "...max of 64 chars. Use
            // a semicolon character ; to split multiple values."
            if (Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                string multivalueExpressionMessage = string.Empty;
                if (Mapping.IsMultiValue)
                {
                    multivalueExpressionMessage = "Use a semicolon character ; to split multiple values.";
                }

                if (Mapping.Name == "Container")
                {
                    ExpressionReturnType.Text = "This expression must return a container.";
                }
                else if (Mapping.MaxLength != 0)
                {
                    ExpressionReturnType.Text = string.Format("This expression must return a string with a max of {0} chars. {1}", Mapping.MaxLength, multivalueExpressionMessage);
                }
                else
                {
                    ExpressionReturnType.Text = string.Format("This expression must return a string. {0}", multivalueExpressionMessage);
                }
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
            {
                ExpressionReturnType.Text = "This expression must return a true or false.";
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.DateTime)
            {
                ExpressionReturnType.Text = "This expression must return a date-time.";
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.Integer || Mapping.ExpressionResultType == ExpressionResultTypes.Double)
            {
                ExpressionReturnType.Text = "This expression must return a number.";
            }

            // When this assignment changes the text, ExpressionEntry_TextChanged runs, copying the
            // text back into Mapping, colouring it and setting HasChanges.
            ExpressionEntry.Text = Mapping.Expression;

            // The two picker buttons sit almost on top of each other, so exactly one of them is
            // made visible.
            if (Mapping.Name == "Container")
            {
                SelectContainer.Visible = true;
                SelectField.Visible = false;
            }
            else
            {
                SelectField.Visible = true;
                SelectContainer.Visible = false;
            }

            AllowUserExpression = true;
        }

        private void MappingExpression_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each keystroke stores the text even when invalid, so Mapping.Expression always matches
        /// the box; validation here shows no message boxes.
        /// </summary>
        private void ExpressionEntry_TextChanged(object sender, EventArgs e)
        {
            this.Mapping.Expression = ExpressionEntry.Text;

            if (IsValid(false, false))
            {
                ExpressionEntry.ForeColor = Color.Black;
            }
            else
            {
                ExpressionEntry.ForeColor = Color.Red;
            }

            HasChanges = true;
        }

        /// <summary>
        /// Converts the toggle to 1 or 0 on the mapping and shows the target/source buttons and
        /// their joining labels only while it is on. Turning it on creates missing sub-mappings
        /// named from SourceOfTruthName, e.g. "Title" gives "TitleSourceOfTruth" and
        /// "TitleSourceOfTruthValue", each with its default expression.
        /// </summary>
        private void SourceOfTruth_ValueChanged(object sender, EventArgs e)
        {
            Mapping.SourceOfTruth = Convert.ToInt32(this.SourceOfTruth.Value);
            SourceOfTruthMappingSetup.Visible = this.SourceOfTruth.Value;
            SourceOfTruthMappingValueSetup.Visible = this.SourceOfTruth.Value;
            SourceOfTruthUsingLabel.Visible = this.SourceOfTruth.Value;
            SourceOfTruthExpressionLabel.Visible = this.SourceOfTruth.Value;
            if (this.SourceOfTruth.Value)
            {
                if (this.SourceOfTruthMapping == null)
                {
                    this.SourceOfTruthMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, Mapping.SourceOfTruthName + "SourceOfTruth", Mapping.SourceOfTruthName + "SourceOfTruth");
                    this.SourceOfTruthMapping.SetDefaultExpression();
                }

                if (this.SourceOfTruthValueMapping == null)
                {
                    this.SourceOfTruthValueMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, Mapping.SourceOfTruthName + "SourceOfTruthValue", Mapping.SourceOfTruthName + "SourceOfTruthValue");
                    this.SourceOfTruthValueMapping.SetDefaultExpression();
                }
            }
            // Refreshes tooltips and label text after the sub-mappings may have been created
            // above.
            SetSourceOfTruthExpression();
            HasChanges = true;
        }

        private void GroupAddOnly_ValueChanged(object sender, EventArgs e)
        {
            Mapping.GroupAddOnly = this.GroupAddOnly.Value;
            HasChanges = true;
        }

        /// <summary>
        /// Chooses which option panel applies: fields may get the source-of-truth row, groups get
        /// the add-only switch, except "Remove from All Groups", and other mappings get neither.
        /// </summary>
        private void SetType()
        {
            if (this.Mapping.IsField)
            {
                if (Mapping.AllowSourceOfTruthChange)
                {
                    SourceOfTruthLabel.Text = this.EntraLabelFiller + Globals.Environment.TargetTypeDesc + " is the source of truth.";
                    this.SourceOfTruthPanel.Visible = true;
                    // A nonzero Mapping.SourceOfTruth turns the toggle on.
                    this.SourceOfTruth.Value = Convert.ToBoolean(Mapping.SourceOfTruth);
                    this.SetSourceOfTruthExpression();
                }
                else
                {
                    this.SourceOfTruthPanel.Visible = false;
                    this.SourceOfTruth.Value = false;
                    SourceOfTruthUsingLabel.Visible = false;
                }

                // Called directly because the toggle raises ValueChanged only when its value
                // actually changes, and the button and label visibility must be synced either way.
                SourceOfTruth_ValueChanged(this.SourceOfTruth, null);
                GroupAddOnlyPanel.Visible = false;
            }
            else if (Mapping.IsGroup)
            {
                GroupAddOnlyPanel.Visible = true;
                this.GroupAddOnly.Value = Convert.ToBoolean(Mapping.GroupAddOnly);
                if (Mapping.Name == "Remove from All Groups")
                {
                    GroupAddOnlyPanel.Visible = false;
                }

                this.SourceOfTruthPanel.Visible = false;
            }
            else
            {
                this.SourceOfTruthPanel.Visible = false;
                GroupAddOnlyPanel.Visible = false;
            }
        }

        /// <summary>
        /// Tooltips show each sub-mapping's display expression with single quotes removed, e.g.
        /// 'abc' becomes abc; while the toggle is off or a sub-mapping is missing, fixed
        /// placeholder text is used.
        /// </summary>
        private void SetSourceOfTruthExpression()
        {
            if (SourceOfTruth.Value && this.SourceOfTruthMapping != null)
            {
                SourceOfTruthMappingSetupToolTip.SetToolTip(SourceOfTruthMappingSetup, this.SourceOfTruthMapping.DisplayExpression.Replace("'", ""));
                // The longer sentence leads into the target button, field label and source button
                // that follow it on the row.
                SourceOfTruthLabel.Text = this.EntraLabelFiller + Globals.Environment.TargetTypeDesc + " is the source of truth. Set the TALMENEX";
            }
            else
            {
                SourceOfTruthMappingSetupToolTip.SetToolTip(SourceOfTruthMappingSetup, "TALMENEX Target Value");
                SourceOfTruthLabel.Text = this.EntraLabelFiller + Globals.Environment.TargetTypeDesc + " is the source of truth.";
            }

            if (SourceOfTruth.Value && this.SourceOfTruthValueMapping != null)
            {
                SourceOfTruthMappingValueSetupToolTip.SetToolTip(SourceOfTruthMappingValueSetup, this.SourceOfTruthValueMapping.DisplayExpression.Replace("'", ""));
            }
            else
            {
                SourceOfTruthMappingValueSetupToolTip.SetToolTip(SourceOfTruthMappingValueSetup, "Target Value");
            }
        }

        private void Validate_Click(object sender, EventArgs e)
        {
            IsValid(true, true);
        }

        /// <summary>
        /// Picks the validator from the mapping's result type and treats an empty or null message
        /// as valid; for result types not listed, no validator runs and the result is true. The
        /// text is trimmed before checking.
        /// </summary>
        private bool IsValid(bool showValidMessage, bool showInvalidMessage)
        {
            string message = string.Empty;

                object employee = Globals.Employee;
            // Mappings whose names start with "On Complete Notification" are checked against
            // Globals.Process instead of Globals.Employee.
            if (Mapping.Name.StartsWith("On Complete Notification"))
            {
                employee = Globals.Process;
            }
            if (Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                message = ExpressionHelper.IsValidStringExpression(ExpressionEntry.Text.Trim(), employee);
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
            {
                message = ExpressionHelper.IsValidBoolExpression(ExpressionEntry.Text.Trim(), employee);
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.DateTime)
            {
                message = ExpressionHelper.IsValidDateTimeExpression(ExpressionEntry.Text.Trim(), employee);
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.Integer || Mapping.ExpressionResultType == ExpressionResultTypes.Double)
            {
                message = ExpressionHelper.IsValidNumericExpression(ExpressionEntry.Text.Trim(), employee);
            }

            if (string.IsNullOrEmpty(message))
            {
                if (showValidMessage)
                {
                    MessageBox.Show(this, "The expression is valid.", "Valid Expression", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;
            }
            else
            {
                if (showInvalidMessage)
                {
                    MessageBox.Show(this, "The expression is not valid." + System.Environment.NewLine + System.Environment.NewLine + message, "Invalid Expression", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }
        }

        /// <summary>
        /// The button carries DialogResult.Retry, so the caller sees Retry and can open the
        /// conditional editor; FormClosing validates only for OK, so an invalid expression may
        /// still be handed over.
        /// </summary>
        private void SwitchToConditionalExpression_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Apply carries DialogResult.OK, so this close passes through the validation in
        /// SimpleExpressionMapping_FormClosing.
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SimpleExpressionMapping_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the dialog open after the error box; Cancel and Retry
            // closes skip this check.
            if (this.DialogResult == DialogResult.OK && !IsValid(false, true))
                e.Cancel = true;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SelectContainer_Click(object sender, EventArgs e)
        {
            // Nothing happens when the LDAP connection check fails or no container is chosen; a
            // chosen path is wrapped in double quotes so the expression is a string literal.
            ContainerSelector cSelector = new ContainerSelector();
            if (cSelector.LDAPConnectionIsValid)
            {
                if (cSelector.ShowDialog(this) == DialogResult.OK && cSelector.Container != null)
                {
                    this.ExpressionEntry.Text = "\"" + cSelector.Container.Path + "\"";
                }
            }
        }

        private void SelectField_Click(object sender, EventArgs e)
        {
            // Picks the field context "Process" for attributes starting with "OnComplete",
            // otherwise "Employee".
            SelectField selectField = new SelectField(this.SourceType, this.TargetType, this.AllowUserExpression, Mapping.LDAPAttribute.StartsWith("OnComplete") ? "Process" : "Employee");
            if (selectField.ShowDialog(this) == DialogResult.OK)
            {
                // Inserts at the caret instead of appending, e.g. text "A + " with the caret at 4
                // gets the field at the end; setting Text then runs ExpressionEntry_TextChanged.
                this.ExpressionEntry.Text = this.ExpressionEntry.Text.Insert(this.ExpressionEntry.SelectionStart, selectField.Field);
            }
        }

        private void Help_Click(object sender, EventArgs e)
        {
            // Any source other than "pro" maps to "talmenex-ready", and any target other than "onprem"
            // maps to "entra".
            string source = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            string target = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";

            // The two mapped values are passed as the help page's query parameters.
            System.Diagnostics.Process.Start("https://docs.example/guide/expressions?source=" + source + "&target=" + target);
        }

        /// <summary>
        /// Both editors are built up front over the same sub-mapping, so switching between them
        /// keeps each one's state. Example: the simple editor opens first, the user switches to
        /// conditional (Retry), switches back (Retry), then presses OK, and the simple editor's
        /// mapping is loaded.
        /// </summary>
        private void SourceOfTruthMappingSetup_Click(object sender, EventArgs e)
        {
            if (this.SourceOfTruthMapping == null)
            {
                // The new mapping's name is built from Mapping.Name, e.g. "Department" gives
                // "DepartmentSourceOfTruth".
                this.SourceOfTruthMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, Mapping.Name + "SourceOfTruth", Mapping.Name + "SourceOfTruth");
                this.SourceOfTruthMapping.SetDefaultExpression();
            }

            SourceOfTruthUpdateField sourceOfTruthUpdateField = new SourceOfTruthUpdateField(this.SourceOfTruthMapping, this.SourceType);
            SourceOfTruthConditionalUpdateField sourceOfTruthConditionalUpdateField = new SourceOfTruthConditionalUpdateField(this.SourceType, this.TargetType, this.SourceOfTruthMapping);
            ExpressionTypes expressionType = ExpressionTypes.Simple;
            DialogResult result = DialogResult.Retry;

            if (this.SourceOfTruthMapping == null || !this.SourceOfTruthMapping.HasConditions)
            {
                expressionType = ExpressionTypes.Simple;
                result = sourceOfTruthUpdateField.ShowDialog(this);
            }
            else
            {
                expressionType = ExpressionTypes.Conditional;
                result = sourceOfTruthConditionalUpdateField.ShowDialog(this);
            }

            // Alternates editors for as long as the shown one closes with Retry; any other result
            // ends the loop.
            while (result == DialogResult.Retry)
            {
                if (expressionType == ExpressionTypes.Simple)
                {
                    expressionType = ExpressionTypes.Conditional;
                    result = sourceOfTruthConditionalUpdateField.ShowDialog(this);
                }
                else if (expressionType == ExpressionTypes.Conditional)
                {
                    expressionType = ExpressionTypes.Simple;
                    result = sourceOfTruthUpdateField.ShowDialog(this);
                }
            }

            // Only OK with reported changes copies the chosen editor's mapping back; Cancel leaves
            // the sub-mapping unchanged.
            if (result == DialogResult.OK)
            {
                if (expressionType == ExpressionTypes.Simple)
                {
                    if (sourceOfTruthUpdateField.HasChanges)
                    {
                        SourceOfTruthMapping.Load(sourceOfTruthUpdateField.Mapping);
                        this.HasChanges = true;
                    }
                }
                else
                {
                    if (sourceOfTruthConditionalUpdateField.HasChanges)
                    {
                        SourceOfTruthMapping.Load(sourceOfTruthConditionalUpdateField.Mapping);
                        this.HasChanges = true;
                    }
                }

                // Rerunning SetType refreshes the tooltips so they show the new expression.
                SetType();
            }
        }

        /// <summary>
        /// Same switching flow as SourceOfTruthMappingSetup_Click, but it uses this form and the
        /// conditional expression form, with no source-of-truth sub-mappings of their own, to edit
        /// the value mapping.
        /// </summary>
        private void SourceOfTruthMappingValueSetup_Click(object sender, EventArgs e)
        {
            if (this.SourceOfTruthValueMapping == null)
            {
                this.SourceOfTruthValueMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, Mapping.Name + "SourceOfTruthValue", Mapping.Name + "SourceOfTruthValue");
                this.SourceOfTruthValueMapping.SetDefaultExpression();
            }

            // The nested form's title becomes the value/field text because the mapping name
            // contains "SourceOfTruthValue".
            SimpleExpressionMapping simpleExpressionMapping = new SimpleExpressionMapping(this.SourceType, this.TargetType, this.SourceOfTruthValueMapping, null, null);
            ConditionalExpressionMapping conditionalExpressionMapping = new ConditionalExpressionMapping(this.SourceType, this.TargetType, this.SourceOfTruthValueMapping, null, null);
            ExpressionTypes expressionType = ExpressionTypes.Simple;
            DialogResult result = DialogResult.Retry;

            if (this.SourceOfTruthValueMapping == null || !this.SourceOfTruthValueMapping.HasConditions)
            {
                expressionType = ExpressionTypes.Simple;
                result = simpleExpressionMapping.ShowDialog(this);
            }
            else
            {
                expressionType = ExpressionTypes.Conditional;
                result = conditionalExpressionMapping.ShowDialog(this);
            }

            while (result == DialogResult.Retry)
            {
                if (expressionType == ExpressionTypes.Simple)
                {
                    expressionType = ExpressionTypes.Conditional;
                    result = conditionalExpressionMapping.ShowDialog(this);
                }
                else if (expressionType == ExpressionTypes.Conditional)
                {
                    expressionType = ExpressionTypes.Simple;
                    result = simpleExpressionMapping.ShowDialog(this);
                }
            }

            // Changes are loaded back only after OK from an editor that reports HasChanges;
            // SetType then refreshes the value tooltip.
            if (result == DialogResult.OK)
            {
                if (expressionType == ExpressionTypes.Simple)
                {
                    if (simpleExpressionMapping.HasChanges)
                    {
                        SourceOfTruthValueMapping.Load(simpleExpressionMapping.Mapping);
                        this.HasChanges = true;
                    }
                }
                else
                {
                    if (conditionalExpressionMapping.HasChanges)
                    {
                        SourceOfTruthValueMapping.Load(conditionalExpressionMapping.Mapping);
                        this.HasChanges = true;
                    }
                }

                SetType();
            }
        }

     

        /// <summary>
        /// Builds the same source and target query values as Help_Click, for the source-of-truth
        /// help page.
        /// </summary>
        private void SourceOfTruthHelp_Click(object sender, EventArgs e)
        {
            string source = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            string target = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";

            System.Diagnostics.Process.Start("https://support.example/hc/en-us/articles/40218767140243-Source-of-truth?source=" + source + "&target=" + target);
        }
    }

}
