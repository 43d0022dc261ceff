/*
 * Dialog that edits the ordered When/Then conditions of one Mapping and, for field mappings, its
 * source-of-truth settings. The constructor keeps ShadowCopy results of the mappings it is given,
 * and every edit goes to the Mapping, SourceOfTruthMapping and SourceOfTruthValueMapping
 * properties, which the caller reads after the dialog closes. Grid clicks record
 * SelectedCondition, which the move, remove and double-click handlers then act on. Each edit sets
 * HasChanges, and that setter also flags Mapping.ConditionsChanged. SetType chooses which option
 * panel is shown, the two setup buttons open nested simple and conditional dialogs that swap on
 * DialogResult.Retry, and Apply checks every condition before the dialog may close with OK.
 */
using RenreLin.Models;
using RenreLin.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Diagnostics;

namespace RenreLin.Admin
{
    /// <seealso cref="Telerik.WinControls.UI.RadForm" />
    public class ConditionalExpressionMapping : RadForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionalExpressionMapping"/> class.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="mapping">The mapping.</param>
        /// <param name="sourceOfTruthMapping">The source of truth mapping.</param>
        /// <param name="sourceOfTruthValueMapping">The source of truth value mapping.</param>
        public ConditionalExpressionMapping(string sourceType, string targetType, Mapping mapping, Mapping sourceOfTruthMapping, Mapping sourceOfTruthValueMapping)
        {
            // Must run first, because SetType below writes to controls such as SourceOfTruthPanel
            // and SourceOfTruth, which exist only after this call.
            this.InitializeComponent();

            this.SourceType = sourceType;
            this.TargetType = targetType;

            // The form works on the ShadowCopy result, not on the argument. Callers must read the
            // Mapping property after the dialog closes to see the edits.
            this.Mapping = mapping.ShadowCopy();
            // A null sub-mapping stays null here. SetSourceOfThruth or the setup click handlers
            // create it later, only when it is needed.
            if (sourceOfTruthMapping != null) { this.SourceOfTruthMapping = sourceOfTruthMapping.ShadowCopy(); }
            if (sourceOfTruthValueMapping != null) { this.SourceOfTruthValueMapping = sourceOfTruthValueMapping.ShadowCopy(); }                
            
            // Default title, for example "Department (department)" for a mapping named Department
            // whose LDAPAttribute is department. The check below may replace it.
            this.Text = this.Mapping.Name + " (" + this.Mapping.LDAPAttribute + ")";
            // For field mappings, this call runs SourceOfTruth_ValueChanged, which sets HasChanges
            // to true and therefore marks Mapping.ConditionsChanged before the user edits
            // anything.
            this.SetType();

            // Tests the name of the argument. This catches the nested instance created by
            // SourceOfTruthValueMappingSetup_Click, whose mapping name ends in
            // "SourceOfTruthValue", and gives that dialog its own title.
            if (mapping.Name.Contains("SourceOfTruthValue")) {
                this.Text = "The value/field to be sent to the target";
            }

            // Passed on to each ConditionalExpressionWhenThen editor that CellDoubleClick opens.
            this.AllowUserExpression = true;
        }

        /// <summary>
        /// Backing value for HasChanges. Write it only through the property, so that
        /// Mapping.ConditionsChanged is set as well.
        /// </summary>
        private bool hasChanges;

        /// <summary>
        /// Holds the binding source and tooltips created in InitializeComponent. Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets the mapping.
        /// </summary>
        /// <value>The mapping.</value>
        public Mapping Mapping { get; set; }

        /// <summary>
        /// Gets or sets the source of truth mapping.
        /// </summary>
        /// <value>The source of truth mapping.</value>
        public Mapping SourceOfTruthMapping { get; set; }

        /// <summary>
        /// Gets or sets the source of truth value mapping.
        /// </summary>
        /// <value>The source of truth value mapping.</value>
        public Mapping SourceOfTruthValueMapping { get; set; }

        /// <summary>
        /// Gets or sets the selected condition.
        /// </summary>
        /// <value>The selected condition.</value>
        public Condition SelectedCondition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is organizational unit.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is organizational unit; otherwise, <c>false</c>.
        /// </value>
        public bool IsOrganizationalUnit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has changes.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has changes; otherwise, <c>false</c>.
        /// </value>
        public bool HasChanges
        {
            // Callers read this after the dialog closes to decide whether the mapping was edited.
            get { return this.hasChanges; }
            set { 
                this.hasChanges = value;
                // Runs on every assignment, including false. SetSourceOfThruth(false) would
                // therefore still mark the mapping's conditions as changed.
                this.Mapping.ConditionsChanged = true;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [allow user expression].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow user expression]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowUserExpression { get; set; }

        /// <summary>
        /// Gets or sets the type of the source.
        /// </summary>
        /// <value>
        /// The type of the source.
        /// </value>
        public string SourceType { get; set; }

        /// <summary>
        /// Gets or sets the type of the target.
        /// </summary>
        /// <value>
        /// The type of the target.
        /// </value>
        public string TargetType { get; set; }

        /// <summary>
        /// Gets the entra label filler.
        /// </summary>
        /// <value>
        /// The entra label filler.
        /// </value>
        public string EntraLabelFiller
        {
            // Prepended to every SourceOfTruthLabel text when the environment target type is
            // "entra". Any other target type gets no prefix.
            get { return (Globals.Environment.TargetType == "entra" ? "     " : ""); }
        }

        /// <summary>
        /// Handles the Load event of the ConditionalExpressionMapping control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void ConditionalExpressionMapping_Load(object sender, EventArgs e)
        {
            
            // Sets the header row height to 40 pixels.
            this.ConditionsGridView.MasterView.TableHeaderRow.Height = 40;
            // Binds the grid straight to the conditions list, replacing the
            // ConditionsBindingSource set in InitializeComponent. AddCondition_Click later routes
            // the grid back through the binding source.
            this.ConditionsGridView.DataSource = this.Mapping.Conditions;
        }

        /// <summary>
        /// Sets the type.
        /// </summary>
        private void SetType()
        {
            // Field mappings can show the source-of-truth panel. Group mappings can show the
            // add-only toggle. Any other mapping shows neither panel.
            if (this.Mapping.IsField)
            {
                if (this.Mapping.AllowSourceOfTruthChange)
                {
                    // Sets the short label text. SetSourceOfTruthExpression, called next, extends
                    // it when the toggle is on and a source-of-truth mapping exists.
                    this.SourceOfTruthLabel.Text = this.EntraLabelFiller + Globals.Environment.TargetTypeDesc + " is the source of truth.";
                    this.SourceOfTruthPanel.Visible = true;
                    // Mapping.SourceOfTruth holds the flag as a number. Convert.ToBoolean turns 0
                    // into false and any other value into true.
                    this.SourceOfTruth.Value = Convert.ToBoolean(this.Mapping.SourceOfTruth);
                    this.SetSourceOfTruthExpression();
                }
                else
                {
                    this.SourceOfTruthPanel.Visible = false;
                    // Forces the toggle off when the mapping does not allow the source of truth to
                    // change, so the handler below stores 0 in Mapping.SourceOfTruth.
                    this.SourceOfTruth.Value = false;
                }
                // Called directly, so the dependent buttons, labels and sub-mappings are refreshed
                // whether or not the Value assignment above raised the event. As a side effect it
                // sets HasChanges to true.
                this.SourceOfTruth_ValueChanged(this.SourceOfTruth, null);
                this.GroupAddOnlyPanel.Visible = false;
            }
            else if (this.Mapping.IsGroup) 
            {
                this.GroupAddOnlyPanel.Visible = true;
                // Assigning the toggle value may raise GroupAddOnly_ValueChanged, which writes the
                // same value back and sets HasChanges.
                this.GroupAddOnly.Value = Convert.ToBoolean(this.Mapping.GroupAddOnly);
                if (this.Mapping.Name == "Remove from All Groups")
                {
                    // The "Remove from All Groups" mapping never shows the add-only option, even
                    // though it is a group mapping.
                    this.GroupAddOnlyPanel.Visible = false;
                }
                this.SourceOfTruthPanel.Visible = false;
            }
            else
            {
                this.SourceOfTruthPanel.Visible = false;
                this.GroupAddOnlyPanel.Visible = false;
            }
        }

        /// <summary>
        /// Handles the CellDoubleClick event of the ConditionsGridView control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The <see cref="GridViewCellEventArgs" /> instance containing the event data.</param>
        private void ConditionsGridView_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // Ignores double-clicks on rows that have no bound Condition, such as the header row.
            if (e.Row.DataBoundItem == null)
            {
                return;
            }
            if (this.ConditionsGridView.CurrentCell != null)
            {

                // The selection comes from CurrentCell, not from e.Row. The double-clicked cell is
                // normally the current one.
                this.SelectedCondition = (Condition)this.ConditionsGridView.CurrentCell.RowInfo.DataBoundItem;

                // Opens the When/Then editor on copies of the two strings. The condition changes
                // only if the user confirms with OK.
                ConditionalExpressionWhenThen dataEditor = new ConditionalExpressionWhenThen(this.SourceType, this.TargetType, this.SelectedCondition.When, this.SelectedCondition.Then, this.Mapping, this.AllowUserExpression);
                if (dataEditor.ShowDialog(this) == DialogResult.OK)
                {
                    // HasChanges is set only when the text really differs. Pressing OK without
                    // edits leaves the flag as it was.
                    if (this.SelectedCondition.When != dataEditor.When || this.SelectedCondition.Then != dataEditor.Then)
                    {
                        this.HasChanges = true;
                    }

                    this.SelectedCondition.When = dataEditor.When;
                    this.SelectedCondition.Then = dataEditor.Then;
                }
                // Refreshes on every outcome so the grid shows the updated When and Then text.
                this.ConditionsGridView.MasterTemplate.Refresh();
            }
        }

        /// <summary>
        /// Handles the Click event of the Apply control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void Apply_Click(object sender, EventArgs e)
        {
            // A null Conditions list skips validation and closes the dialog at once.
            if (this.Mapping.Conditions != null)
            {
                // Supplies the sample object that the validators evaluate against. Employee data
                // is the default, and notification mappings use process data instead.
                Object src = Globals.Employee;
                if (this.Mapping.Name.StartsWith("On Complete Notification"))
                {
                    src = Globals.Process;
                }

                // Only String and Boolean result types are checked. Integer, Long and DateTime
                // conditions close the dialog without validation.
                if (this.Mapping.ExpressionResultType == ExpressionResultTypes.String)
                {
                    foreach (Condition condition in this.Mapping.Conditions)
                    {
                        // ToTernary combines the condition with its Then value into one
                        // expression. The validator returns an empty or null string when the
                        // expression is valid and a message when it is not.
                        if (!String.IsNullOrEmpty(ExpressionHelper.IsValidStringExpression(condition.ToTernary(condition.Then),src)))
                        {
                            MessageBox.Show(this, "Your conditions contain invalid expressions. Please review them and try again.", "Invalid Expressions", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // The Apply button carries DialogResult.OK. Resetting the form's
                            // result to None keeps the dialog open so the user can fix the
                            // expressions.
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
                else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Boolean)
                {
                    foreach (Condition condition in this.Mapping.Conditions)
                    {
                        if (!String.IsNullOrEmpty(ExpressionHelper.IsValidBoolExpression(condition.ToTernary(condition.Then),src)))
                        {
                            MessageBox.Show(this, "Your conditions contain invalid expressions. Please review them and try again.", "Invalid Expressions", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
            }

            // With no error found, closing here keeps the OK result set by the Apply button.
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the Cancel control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void Cancel_Click(object sender, EventArgs e)
        {
            // The Cancel button carries DialogResult.Cancel, which the callers treat as discarding
            // the edits.
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the SwitchToSimpleExpression control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SwitchToSimpleExpression_Click(object sender, EventArgs e)
        {
            // The button carries DialogResult.Retry. The setup handlers in this file read Retry as
            // a request to switch to the simple-expression form of the same mapping.
            this.Close();
        }

        /// <summary>
        /// Handles the CellClick event of the ConditionsGridView control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The <see cref="GridViewCellEventArgs" /> instance containing the event data.</param>
        private void ConditionsGridView_CellClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // No current cell means there is nothing to select, so SelectedCondition keeps its
            // previous value.
            if (this.ConditionsGridView.CurrentCell == null)
            {
                return;
            }

            // Records the condition for the move and remove buttons, which act on
            // SelectedCondition rather than on the grid's own selection.
            this.SelectedCondition = (Condition)this.ConditionsGridView.CurrentCell.RowInfo.DataBoundItem;
        }

        /// <summary>
        /// Selects the row of the selected condition.
        /// </summary>
        private void SetSelectedRow()
        {
            if (this.SelectedCondition == null)
            {
                return;
            }

            // Assumes the grid rows follow the order of Mapping.Conditions, so the list index can
            // address the grid row directly.
            int index = this.Mapping.Conditions.IndexOf(this.SelectedCondition);
            // Clears the current row first, so that only the moved condition's row stays
            // highlighted.
            this.ConditionsGridView.CurrentRow = null;
            this.ConditionsGridView.Rows[index].IsSelected = true;
        }

        /// <summary>
        /// Moves up_ click.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void MoveUp_Click(object sender, EventArgs e)
        {
            if (this.SelectedCondition != null)
            {
                // Reorders the bound list itself. HasChanges is set even when the condition is
                // already at the top.
                CollectionHelper.MoveUpList(this.Mapping.Conditions, this.SelectedCondition);
                this.HasChanges = true;
            }

            // Moving changes the condition's index, so the highlight is placed again on its new
            // position.
            SetSelectedRow();
        }

        /// <summary>
        /// Moves down_ click.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void MoveDown_Click(object sender, EventArgs e)
        {
            if (this.SelectedCondition != null)
            {
                // Moves the condition one place toward the end of the list, the reverse of
                // MoveUp_Click.
                CollectionHelper.MoveDownList(this.Mapping.Conditions, this.SelectedCondition);
                this.HasChanges = true;
            }
            SetSelectedRow();
        }

        /// <summary>
        /// Removes the condition_ click.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void RemoveCondition_Click(object sender, EventArgs e)
        {
            // Without a selected condition the button does nothing and asks no question.
            if (this.SelectedCondition == null)
            {
                return;
            }

            if (MessageBox.Show(this, "Are you sure that you want to remove this condition?", "Remove Condition", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Makes sure the list exists before Remove is called on it.
                if (this.Mapping.Conditions == null)
                {
                    this.Mapping.Conditions = new BindingList<Condition>();
                }
                this.Mapping.Conditions.Remove(this.SelectedCondition);
                this.HasChanges = true;
                // Clears the selection so the move buttons cannot act on a condition that has been
                // removed.
                this.SelectedCondition = null;

                this.ConditionsGridView.MasterTemplate.Refresh();
            }
        }

        /// <summary>
        /// Adds the condition_ click.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void AddCondition_Click(object sender, EventArgs e)
        {
            // Creates the list on first use. A mapping without conditions may have a null list.
            if (this.Mapping.Conditions == null)
            {
                this.Mapping.Conditions = new BindingList<Condition>();
            }

            // The new condition starts with the When text "Default" and a Then value that fits the
            // mapping's result type, so it passes the checks in Apply_Click. Result types not
            // listed here add no condition.
            if (this.Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                if (this.Mapping.Name == "Container")
                {
                    // A "Container" mapping defaults to null instead of a quoted string literal.
                    this.Mapping.Conditions.Add(new Condition("Default", "null"));
                }
                else
                {
                    this.Mapping.Conditions.Add(new Condition("Default", "'value'"));
                }
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Boolean)
            {
                this.Mapping.Conditions.Add(new Condition("Default", "true"));
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.Integer || this.Mapping.ExpressionResultType == ExpressionResultTypes.Long)
            {
                this.Mapping.Conditions.Add(new Condition("Default", "0"));
            }
            else if (this.Mapping.ExpressionResultType == ExpressionResultTypes.DateTime)
            {
                this.Mapping.Conditions.Add(new Condition("Default", "DateTime.Now"));
            }
            this.HasChanges = true;

            // For the listed result types, the condition just added is the last item, so it
            // becomes the target of the move and remove buttons.
            this.SelectedCondition = this.Mapping.Conditions[this.Mapping.Conditions.Count - 1];
            // Routes the grid back through ConditionsBindingSource, replacing the direct list
            // binding made in the Load handler.
            this.ConditionsBindingSource.DataSource = this.Mapping.Conditions;
            this.ConditionsGridView.DataSource = this.ConditionsBindingSource;
            this.ConditionsGridView.MasterTemplate.Refresh();

        }

        /// <summary>
        /// Handles the Click event of the Help control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void Help_Click(object sender, EventArgs e)
        {
            // A SourceType of "pro" picks one source value for the help query and anything else
            // picks the other. Likewise, a TargetType of "onprem" picks one target value and
            // anything else picks the other.
            var source = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            var target = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";
            // Opens the help page in the system's default handler for the address.
            System.Diagnostics.Process.Start("https://docs.example/guide/conditional-expressions?source=" + source + "&target=" + target);
        }

        /// <summary>
        /// Handles the ValueChanged event of the SourceOfTruth control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void SourceOfTruth_ValueChanged(object sender, EventArgs e)
        {
            // Every change of the toggle counts as an edit. SetType also calls this directly while
            // it sets up the form.
            this.SetSourceOfThruth(true);
        }

        /// <summary>
        /// Sets the source of thruth.
        /// </summary>
        /// <param name="hasChanges">if set to <c>true</c> [has changes].</param>
        private void SetSourceOfThruth(bool hasChanges)
        {
            // Stores the toggle as a number, true as 1 and false as 0, which SetType reads back
            // with Convert.ToBoolean.
            this.Mapping.SourceOfTruth = Convert.ToInt32(this.SourceOfTruth.Value);
            // The two setup buttons and the two joining labels appear only while the toggle is on.
            this.SourceOfTruthMappingSetup.Visible = this.SourceOfTruth.Value;
            this.SourceOfTruthValueMappingSetup.Visible = this.SourceOfTruth.Value;
            this.SourceOfTruthLabelUsing.Visible = this.SourceOfTruth.Value;
            this.SourceOfTruthLabelExpression.Visible = this.SourceOfTruth.Value;

            if (this.SourceOfTruth.Value)
            {

                // Creates the two sub-mappings on first use, when the toggle is turned on. Here
                // their names are built from SourceOfTruthName; the setup click handlers build
                // them from Mapping.Name when they have to create them.
                if (this.SourceOfTruthMapping == null)
                {
                    this.SourceOfTruthMapping = new Mapping(Globals.Environment.SourceType,Globals.Environment.TargetType, this.Mapping.SourceOfTruthName + "SourceOfTruth", this.Mapping.SourceOfTruthName + "SourceOfTruth");
                    // Gives the new mapping a starting expression, so its tooltip and its editor
                    // have something to show.
                    this.SourceOfTruthMapping.SetDefaultExpression();
                }

                if (this.SourceOfTruthValueMapping == null)
                {
                    this.SourceOfTruthValueMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, this.Mapping.SourceOfTruthName + "SourceOfTruthValue", this.Mapping.SourceOfTruthName + "SourceOfTruthValue");
                    this.SourceOfTruthValueMapping.SetDefaultExpression();
                }
            }

            // Refreshes the tooltips and the label after any change to the toggle.
            this.SetSourceOfTruthExpression();
            // Goes through the HasChanges setter, which also marks Mapping.ConditionsChanged.
            this.HasChanges = hasChanges;
        }
        
        /// <summary>
        /// Sets the source of truth expression.
        /// </summary>
        private void SetSourceOfTruthExpression()
        {
            // When the toggle is on and the mapping exists, the label is cut off after "Set the".
            // The "target" button, the "field, using this" label, the "source" button and the
            // "expression" label then complete the sentence on screen.
            if (this.SourceOfTruth.Value && this.SourceOfTruthMapping != null)
            {
                // Removes single quotes from the expression shown in the tooltip, so 'abc' appears
                // as abc.
                this.SourceOfTruthMappingSetupToolTip.SetToolTip(this.SourceOfTruthMappingSetup, this.SourceOfTruthMapping.DisplayExpression.Replace("'", ""));
                this.SourceOfTruthLabel.Text = this.EntraLabelFiller + Globals.Environment.TargetTypeDesc + " is the source of truth. Set the TALMENEX";
            }
            else
            {
                // An empty tooltip hides the hint while the source of truth is off.
                this.SourceOfTruthMappingSetupToolTip.SetToolTip(this.SourceOfTruthMappingSetup, string.Empty);
                this.SourceOfTruthLabel.Text = this.EntraLabelFiller + Globals.Environment.TargetTypeDesc + " is the source of truth.";                
            }

            // Handled separately from the first mapping, because either sub-mapping can be null on
            // its own.
            if (this.SourceOfTruth.Value && this.SourceOfTruthValueMapping != null)
            {
                this.SourceOfTruthValueMappingSetupToolTip.SetToolTip(this.SourceOfTruthValueMappingSetup, this.SourceOfTruthValueMapping.DisplayExpression.Replace("'", ""));                
            }
            else
            {
                this.SourceOfTruthValueMappingSetupToolTip.SetToolTip(this.SourceOfTruthValueMappingSetup, string.Empty);
            }
        }

        /// <summary>
        /// Handles the Click event of the SourceOfTruthMappingSetup control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void SourceOfTruthMappingSetup_Click(object sender, EventArgs e)
        {
            // The button can be clicked before any mapping exists, so one is created here with a
            // default expression.
            if (this.SourceOfTruthMapping == null)
            {
                this.SourceOfTruthMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, this.Mapping.Name + "SourceOfTruth", this.Mapping.Name + "SourceOfTruth");
                this.SourceOfTruthMapping.SetDefaultExpression();
            }

            // Both editors are built before either is shown, so switching back and forth with
            // Retry reuses the same instances and keeps each one's edits.
            SourceOfTruthUpdateField simpleExpressionForm = new SourceOfTruthUpdateField(this.SourceOfTruthMapping, this.SourceType);
            SourceOfTruthConditionalUpdateField conditionalExpressionForm = new SourceOfTruthConditionalUpdateField(this.SourceType, this.TargetType, this.SourceOfTruthMapping);

            ExpressionTypes modal = ExpressionTypes.Simple;
            var result = DialogResult.Retry;

            // Opens in the conditional editor if the mapping already has conditions, and in the
            // simple editor otherwise.
            if (this.SourceOfTruthMapping != null && this.SourceOfTruthMapping.HasConditions)
            {
                modal = ExpressionTypes.Conditional;
                result = conditionalExpressionForm.ShowDialog(this);
            }
            else
            {
                modal = ExpressionTypes.Simple;
                result = simpleExpressionForm.ShowDialog(this);
            }

            // Each Retry swaps to the other editor. For example, Simple then Retry shows
            // Conditional, and a second Retry shows Simple again. The loop ends on OK or Cancel,
            // and the editor shown last is the one whose result counts.
            while (result == DialogResult.Retry)
            {
                if (modal == ExpressionTypes.Simple)
                {
                    modal = ExpressionTypes.Conditional;
                    result = conditionalExpressionForm.ShowDialog(this);
                }
                else if (modal == ExpressionTypes.Conditional)
                {
                    modal = ExpressionTypes.Simple;
                    result = simpleExpressionForm.ShowDialog(this);
                }
            }

            // Cancel discards everything. On OK, the mapping is reloaded only from the editor
            // shown last, and only if that editor reports changes.
            if (result == DialogResult.OK)
            {
                if (modal == ExpressionTypes.Simple)
                {
                    if (simpleExpressionForm.HasChanges)
                    {
                        this.SourceOfTruthMapping.Load(simpleExpressionForm.Mapping);
                        this.HasChanges = true;
                    }
                }
                else
                {
                    if (conditionalExpressionForm.HasChanges)
                    {
                        this.SourceOfTruthMapping.Load(conditionalExpressionForm.Mapping);
                        this.HasChanges = true;
                    }
                }
                // Runs SetType again, which refreshes the source-of-truth panel and its tooltips
                // to match the loaded mapping.
                this.SetType();
            }
        }

        /// <summary>
        /// Handles the ValueChanged event of the GroupAddOnly control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void GroupAddOnly_ValueChanged(object sender, EventArgs e)
        {
            // Writes the toggle straight through to the mapping. There is no separate apply step
            // for this option.
            this.Mapping.GroupAddOnly = this.GroupAddOnly.Value;
            this.HasChanges = true;
        }

        /// <summary>
        /// Handles the Click event of the SourceOfTruthValueMappingSetup control.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void SourceOfTruthValueMappingSetup_Click(object sender, EventArgs e)
        {
 
            // Same lazy creation as for the source-of-truth mapping, using a name ending in
            // "SourceOfTruthValue".
            if (this.SourceOfTruthValueMapping == null)
            {
                this.SourceOfTruthValueMapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, this.Mapping.Name + "SourceOfTruthValue", this.Mapping.Name + "SourceOfTruthValue");
                this.SourceOfTruthValueMapping.SetDefaultExpression();
            }

            SimpleExpressionMapping simpleExpressionForm = new SimpleExpressionMapping(this.SourceType, this.TargetType, this.SourceOfTruthValueMapping, null, null);
            // A nested instance of this dialog edits the value mapping. Null is passed for its own
            // sub-mappings, and its constructor shows a dedicated title because of the mapping
            // name.
            ConditionalExpressionMapping conditionalExpressionForm = new ConditionalExpressionMapping(this.SourceType, this.TargetType, this.SourceOfTruthValueMapping, null, null);

            ExpressionTypes modal = ExpressionTypes.Simple;
            var result = DialogResult.Retry;

            // Same editor choice and Retry swapping as SourceOfTruthMappingSetup_Click, applied to
            // the value mapping.
            if (this.SourceOfTruthValueMapping != null && this.SourceOfTruthValueMapping.HasConditions)
            {
                modal = ExpressionTypes.Conditional;
                result = conditionalExpressionForm.ShowDialog(this);
            }
            else
            {
                modal = ExpressionTypes.Simple;
                result = simpleExpressionForm.ShowDialog(this);
            }

            while (result == DialogResult.Retry)
            {
                if (modal == ExpressionTypes.Simple)
                {
                    modal = ExpressionTypes.Conditional;
                    result = conditionalExpressionForm.ShowDialog(this);
                }
                else if (modal == ExpressionTypes.Conditional)
                {
                    modal = ExpressionTypes.Simple;
                    result = simpleExpressionForm.ShowDialog(this);
                }
            }

            // On OK, only the editor shown last is read, and only if it reports changes. SetType
            // then refreshes the tooltips.
            if (result == DialogResult.OK)
            {
                if (modal == ExpressionTypes.Simple)
                {
                    if (simpleExpressionForm.HasChanges)
                    {
                        this.SourceOfTruthValueMapping.Load(simpleExpressionForm.Mapping);
                        this.HasChanges = true;
                    }
                }
                else
                {
                    if (conditionalExpressionForm.HasChanges)
                    {
                        this.SourceOfTruthValueMapping.Load(conditionalExpressionForm.Mapping);
                        this.HasChanges = true;
                    }
                }

                this.SetType();
            }
        }

        /// <summary>
        /// Uses the same source and target choices as Help_Click but opens the source-of-truth help
        /// article.
        /// </summary>
        private void SourceOfTruthHelp_Click(object sender, EventArgs e)
        {
            var source = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            var target = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";
            System.Diagnostics.Process.Start("https://helpdesk.example/hc/en-us/articles/40218767140243-Source-of-truth?source=" + source + "&target=" + target);
        }

        /// <summary>
        /// Disposes the designer container, which holds the binding source and tooltips, before the
        /// base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The grid is read-only with no add, delete or edit rows, so
        /// conditions change only through the buttons and the double-click editor. The grid shows
        /// When and Then and hides Id. Apply, Cancel and Simple Expression carry OK, Cancel and
        /// Retry results, which the click handlers and the callers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalExpressionMapping));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.ConditionsGridView = new Telerik.WinControls.UI.RadGridView();
            this.ConditionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.Apply = new Telerik.WinControls.UI.RadButton();
            this.SwitchToSimpleExpression = new Telerik.WinControls.UI.RadButton();
            this.RemoveCondition = new Telerik.WinControls.UI.RadButton();
            this.MoveUp = new Telerik.WinControls.UI.RadButton();
            this.MoveDown = new Telerik.WinControls.UI.RadButton();
            this.AddCondition = new Telerik.WinControls.UI.RadButton();
            this.Help = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthLabel = new Telerik.WinControls.UI.RadLabel();
            this.SourceOfTruthMappingSetup = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruth = new Telerik.WinControls.UI.RadToggleSwitch();
            this.SourceOfTruthPanel = new System.Windows.Forms.Panel();
            this.SourceOfTruthHelp = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthValueMappingSetup = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthLabelExpression = new Telerik.WinControls.UI.RadLabel();
            this.SourceOfTruthLabelUsing = new Telerik.WinControls.UI.RadLabel();
            this.GroupAddOnlyLabel = new Telerik.WinControls.UI.RadLabel();
            this.GroupAddOnly = new Telerik.WinControls.UI.RadToggleSwitch();
            this.GroupAddOnlyPanel = new System.Windows.Forms.Panel();
            this.SourceOfTruthMappingSetupToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.SourceOfTruthValueMappingSetupToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToSimpleExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthMappingSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruth)).BeginInit();
            this.SourceOfTruthPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthValueMappingSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabelExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabelUsing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnlyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnly)).BeginInit();
            this.GroupAddOnlyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ConditionsGridView
            // 
            this.ConditionsGridView.BackColor = System.Drawing.Color.White;
            this.ConditionsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.ConditionsGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.ConditionsGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ConditionsGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.ConditionsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConditionsGridView.Location = new System.Drawing.Point(0, 0);
            this.ConditionsGridView.MasterTemplate.AllowAddNewRow = false;
            this.ConditionsGridView.MasterTemplate.AllowColumnChooser = false;
            this.ConditionsGridView.MasterTemplate.AllowColumnReorder = false;
            this.ConditionsGridView.MasterTemplate.AllowDeleteRow = false;
            this.ConditionsGridView.MasterTemplate.AllowEditRow = false;
            this.ConditionsGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsVisible = false;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "When";
            gridViewTextBoxColumn2.HeaderText = "When";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.Name = "When";
            gridViewTextBoxColumn2.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            gridViewTextBoxColumn2.Width = 382;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "Then";
            gridViewTextBoxColumn3.HeaderText = "Then";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.Name = "Then";
            gridViewTextBoxColumn3.Width = 464;
            this.ConditionsGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3});
            this.ConditionsGridView.MasterTemplate.DataSource = this.ConditionsBindingSource;
            this.ConditionsGridView.MasterTemplate.EnableGrouping = false;
            this.ConditionsGridView.MasterTemplate.EnableSorting = false;
            sortDescriptor1.PropertyName = "When";
            this.ConditionsGridView.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
            this.ConditionsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.ConditionsGridView.Name = "ConditionsGridView";
            this.ConditionsGridView.ReadOnly = true;
            this.ConditionsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ConditionsGridView.ShowGroupPanel = false;
            this.ConditionsGridView.Size = new System.Drawing.Size(894, 341);
            this.ConditionsGridView.TabIndex = 1;
            this.ConditionsGridView.ThemeName = "Material";
            this.ConditionsGridView.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.ConditionsGridView_CellClick);
            this.ConditionsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.ConditionsGridView_CellDoubleClick);
            // 
            // ConditionsBindingSource
            // 
            this.ConditionsBindingSource.DataSource = typeof(RenreLin.Models.Condition);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Cancel.Location = new System.Drawing.Point(788, 422);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 27;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Apply.Location = new System.Drawing.Point(688, 422);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 26;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // SwitchToSimpleExpression
            // 
            this.SwitchToSimpleExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SwitchToSimpleExpression.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.SwitchToSimpleExpression.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SwitchToSimpleExpression.Location = new System.Drawing.Point(54, 422);
            this.SwitchToSimpleExpression.Name = "SwitchToSimpleExpression";
            this.SwitchToSimpleExpression.Size = new System.Drawing.Size(156, 36);
            this.SwitchToSimpleExpression.TabIndex = 28;
            this.SwitchToSimpleExpression.Text = "Simple Expression";
            this.SwitchToSimpleExpression.ThemeName = "Material";
            this.SwitchToSimpleExpression.Click += new System.EventHandler(this.SwitchToSimpleExpression_Click);
            // 
            // RemoveCondition
            // 
            this.RemoveCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RemoveCondition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.RemoveCondition.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.RemoveCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.RemoveCondition.Image = global::RenreLin.Admin.Properties.Resources.remove;
            this.RemoveCondition.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.RemoveCondition.Location = new System.Drawing.Point(54, 355);
            this.RemoveCondition.Name = "RemoveCondition";
            this.RemoveCondition.Size = new System.Drawing.Size(36, 36);
            this.RemoveCondition.TabIndex = 17;
            this.RemoveCondition.ThemeName = "Material";
            this.RemoveCondition.Click += new System.EventHandler(this.RemoveCondition_Click);
            // 
            // MoveUp
            // 
            this.MoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MoveUp.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.MoveUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.MoveUp.Image = global::RenreLin.Admin.Properties.Resources.move_up;
            this.MoveUp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.MoveUp.Location = new System.Drawing.Point(138, 355);
            this.MoveUp.Name = "MoveUp";
            this.MoveUp.Size = new System.Drawing.Size(36, 36);
            this.MoveUp.TabIndex = 18;
            this.MoveUp.ThemeName = "Material";
            this.MoveUp.Click += new System.EventHandler(this.MoveUp_Click);
            // 
            // MoveDown
            // 
            this.MoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MoveDown.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.MoveDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.MoveDown.Image = global::RenreLin.Admin.Properties.Resources.move_down;
            this.MoveDown.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.MoveDown.Location = new System.Drawing.Point(97, 355);
            this.MoveDown.Name = "MoveDown";
            this.MoveDown.Size = new System.Drawing.Size(36, 36);
            this.MoveDown.TabIndex = 17;
            this.MoveDown.ThemeName = "Material";
            this.MoveDown.Click += new System.EventHandler(this.MoveDown_Click);
            // 
            // AddCondition
            // 
            this.AddCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AddCondition.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.AddCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.AddCondition.Image = global::RenreLin.Admin.Properties.Resources.add;
            this.AddCondition.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.AddCondition.Location = new System.Drawing.Point(12, 355);
            this.AddCondition.Name = "AddCondition";
            this.AddCondition.Size = new System.Drawing.Size(36, 36);
            this.AddCondition.TabIndex = 16;
            this.AddCondition.ThemeName = "Material";
            this.AddCondition.Click += new System.EventHandler(this.AddCondition_Click);
            // 
            // Help
            // 
            this.Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Help.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Help.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Help.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.Help.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Help.Location = new System.Drawing.Point(12, 422);
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(36, 36);
            this.Help.TabIndex = 31;
            this.Help.Text = "radButton2";
            this.Help.ThemeName = "Material";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // SourceOfTruthLabel
            // 
            this.SourceOfTruthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthLabel.Location = new System.Drawing.Point(79, 26);
            this.SourceOfTruthLabel.Name = "SourceOfTruthLabel";
            this.SourceOfTruthLabel.Size = new System.Drawing.Size(315, 19);
            this.SourceOfTruthLabel.TabIndex = 54;
            this.SourceOfTruthLabel.Text = "Active Directory is the source of truth. Set the TALMENEX";
            this.SourceOfTruthLabel.ThemeName = "Material";
            // 
            // SourceOfTruthMappingSetup
            // 
            this.SourceOfTruthMappingSetup.AutoSize = true;
            this.SourceOfTruthMappingSetup.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.SourceOfTruthMappingSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthMappingSetup.Image = global::RenreLin.Admin.Properties.Resources.field24;
            this.SourceOfTruthMappingSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SourceOfTruthMappingSetup.Location = new System.Drawing.Point(382, 19);
            this.SourceOfTruthMappingSetup.Name = "SourceOfTruthMappingSetup";
            this.SourceOfTruthMappingSetup.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.SourceOfTruthMappingSetup.Size = new System.Drawing.Size(50, 31);
            this.SourceOfTruthMappingSetup.TabIndex = 56;
            this.SourceOfTruthMappingSetup.Text = "target";
            this.SourceOfTruthMappingSetup.ThemeName = "Material";
            this.SourceOfTruthMappingSetup.Click += new System.EventHandler(this.SourceOfTruthMappingSetup_Click);
            // 
            // SourceOfTruth
            // 
            this.SourceOfTruth.Location = new System.Drawing.Point(13, 25);
            this.SourceOfTruth.Name = "SourceOfTruth";
            this.SourceOfTruth.Size = new System.Drawing.Size(60, 20);
            this.SourceOfTruth.TabIndex = 54;
            this.SourceOfTruth.ThemeName = "Material";
            this.SourceOfTruth.Value = false;
            this.SourceOfTruth.ValueChanged += new System.EventHandler(this.SourceOfTruth_ValueChanged);
            // 
            // SourceOfTruthPanel
            // 
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthHelp);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthValueMappingSetup);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthLabelExpression);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthLabelUsing);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthMappingSetup);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruth);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthLabel);
            this.SourceOfTruthPanel.Location = new System.Drawing.Point(180, 347);
            this.SourceOfTruthPanel.Name = "SourceOfTruthPanel";
            this.SourceOfTruthPanel.Size = new System.Drawing.Size(755, 68);
            this.SourceOfTruthPanel.TabIndex = 67;
            // 
            // SourceOfTruthHelp
            // 
            this.SourceOfTruthHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SourceOfTruthHelp.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SourceOfTruthHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SourceOfTruthHelp.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.SourceOfTruthHelp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SourceOfTruthHelp.Location = new System.Drawing.Point(665, 16);
            this.SourceOfTruthHelp.Name = "SourceOfTruthHelp";
            this.SourceOfTruthHelp.Size = new System.Drawing.Size(36, 36);
            this.SourceOfTruthHelp.TabIndex = 68;
            this.SourceOfTruthHelp.Text = "radButton2";
            this.SourceOfTruthHelp.ThemeName = "Material";
            this.SourceOfTruthHelp.Click += new System.EventHandler(this.SourceOfTruthHelp_Click);
            // 
            // SourceOfTruthValueMappingSetup
            // 
            this.SourceOfTruthValueMappingSetup.AutoSize = true;
            this.SourceOfTruthValueMappingSetup.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.SourceOfTruthValueMappingSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthValueMappingSetup.Image = global::RenreLin.Admin.Properties.Resources.field24;
            this.SourceOfTruthValueMappingSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SourceOfTruthValueMappingSetup.Location = new System.Drawing.Point(529, 19);
            this.SourceOfTruthValueMappingSetup.Name = "SourceOfTruthValueMappingSetup";
            this.SourceOfTruthValueMappingSetup.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.SourceOfTruthValueMappingSetup.Size = new System.Drawing.Size(56, 31);
            this.SourceOfTruthValueMappingSetup.TabIndex = 59;
            this.SourceOfTruthValueMappingSetup.Text = "source";
            this.SourceOfTruthValueMappingSetup.ThemeName = "Material";
            this.SourceOfTruthValueMappingSetup.Click += new System.EventHandler(this.SourceOfTruthValueMappingSetup_Click);
            // 
            // SourceOfTruthLabelExpression
            // 
            this.SourceOfTruthLabelExpression.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthLabelExpression.Location = new System.Drawing.Point(589, 24);
            this.SourceOfTruthLabelExpression.Name = "SourceOfTruthLabelExpression";
            this.SourceOfTruthLabelExpression.Size = new System.Drawing.Size(73, 19);
            this.SourceOfTruthLabelExpression.TabIndex = 62;
            this.SourceOfTruthLabelExpression.Text = "expression";
            this.SourceOfTruthLabelExpression.ThemeName = "Material";
            // 
            // SourceOfTruthLabelUsing
            // 
            this.SourceOfTruthLabelUsing.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthLabelUsing.Location = new System.Drawing.Point(435, 26);
            this.SourceOfTruthLabelUsing.Name = "SourceOfTruthLabelUsing";
            this.SourceOfTruthLabelUsing.Size = new System.Drawing.Size(98, 19);
            this.SourceOfTruthLabelUsing.TabIndex = 61;
            this.SourceOfTruthLabelUsing.Text = "field, using this";
            this.SourceOfTruthLabelUsing.ThemeName = "Material";
            // 
            // GroupAddOnlyLabel
            // 
            this.GroupAddOnlyLabel.AutoSize = false;
            this.GroupAddOnlyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupAddOnlyLabel.Location = new System.Drawing.Point(6, 5);
            this.GroupAddOnlyLabel.Name = "GroupAddOnlyLabel";
            this.GroupAddOnlyLabel.Size = new System.Drawing.Size(302, 20);
            this.GroupAddOnlyLabel.TabIndex = 62;
            this.GroupAddOnlyLabel.Text = "Add only (do not remove users from this group)";
            this.GroupAddOnlyLabel.ThemeName = "Material";
            // 
            // GroupAddOnly
            // 
            this.GroupAddOnly.Location = new System.Drawing.Point(293, 5);
            this.GroupAddOnly.Name = "GroupAddOnly";
            this.GroupAddOnly.Size = new System.Drawing.Size(60, 20);
            this.GroupAddOnly.TabIndex = 63;
            this.GroupAddOnly.ThemeName = "Material";
            this.GroupAddOnly.Value = false;
            this.GroupAddOnly.ValueChanged += new System.EventHandler(this.GroupAddOnly_ValueChanged);
            // 
            // GroupAddOnlyPanel
            // 
            this.GroupAddOnlyPanel.Controls.Add(this.GroupAddOnly);
            this.GroupAddOnlyPanel.Controls.Add(this.GroupAddOnlyLabel);
            this.GroupAddOnlyPanel.Location = new System.Drawing.Point(191, 363);
            this.GroupAddOnlyPanel.Name = "GroupAddOnlyPanel";
            this.GroupAddOnlyPanel.Size = new System.Drawing.Size(384, 29);
            this.GroupAddOnlyPanel.TabIndex = 66;
            // 
            // ConditionalExpressionMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 470);
            this.Controls.Add(this.SourceOfTruthPanel);
            this.Controls.Add(this.GroupAddOnlyPanel);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.RemoveCondition);
            this.Controls.Add(this.MoveUp);
            this.Controls.Add(this.MoveDown);
            this.Controls.Add(this.SwitchToSimpleExpression);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.AddCondition);
            this.Controls.Add(this.ConditionsGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConditionalExpressionMapping";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conditional Expression";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.ConditionalExpressionMapping_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToSimpleExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthMappingSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruth)).EndInit();
            this.SourceOfTruthPanel.ResumeLayout(false);
            this.SourceOfTruthPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthValueMappingSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabelExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabelUsing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnlyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnly)).EndInit();
            this.GroupAddOnlyPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Shows Mapping.Conditions. CellClick and CellDoubleClick set SelectedCondition from its
        /// current cell.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView ConditionsGridView;
        private Telerik.WinControls.UI.RadButton AddCondition;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton Apply;
        /// <summary>
        /// Returns DialogResult.Retry, which the callers use to swap to the simple editor.
        /// </summary>
        private Telerik.WinControls.UI.RadButton SwitchToSimpleExpression;
        private Telerik.WinControls.UI.RadButton MoveDown;
        private Telerik.WinControls.UI.RadButton MoveUp;
        private Telerik.WinControls.UI.RadButton RemoveCondition;
        private Telerik.WinControls.UI.RadButton Help;
        /// <summary>
        /// Typed as Condition in the designer until AddCondition_Click assigns the real list.
        /// </summary>
        private System.Windows.Forms.BindingSource ConditionsBindingSource;
        private Telerik.WinControls.UI.RadLabel SourceOfTruthLabel;
        private Telerik.WinControls.UI.RadButton SourceOfTruthMappingSetup;
        /// <summary>
        /// Public, so code outside the form can read or set the source-of-truth toggle.
        /// </summary>
        public Telerik.WinControls.UI.RadToggleSwitch SourceOfTruth;
        private System.Windows.Forms.Panel SourceOfTruthPanel;
        private Telerik.WinControls.UI.RadLabel GroupAddOnlyLabel;
        /// <summary>
        /// Public like SourceOfTruth. Its value mirrors Mapping.GroupAddOnly.
        /// </summary>
        public Telerik.WinControls.UI.RadToggleSwitch GroupAddOnly;
        private System.Windows.Forms.Panel GroupAddOnlyPanel;
        private Telerik.WinControls.UI.RadButton SourceOfTruthValueMappingSetup;
        private Telerik.WinControls.UI.RadLabel SourceOfTruthLabelUsing;
        /// <summary>
        /// Its text is set by SetSourceOfTruthExpression from
        /// SourceOfTruthMapping.DisplayExpression.
        /// </summary>
        private System.Windows.Forms.ToolTip SourceOfTruthMappingSetupToolTip;
        private System.Windows.Forms.ToolTip toolTip2;
        /// <summary>
        /// Its text is set by SetSourceOfTruthExpression from
        /// SourceOfTruthValueMapping.DisplayExpression.
        /// </summary>
        private System.Windows.Forms.ToolTip SourceOfTruthValueMappingSetupToolTip;
        private Telerik.WinControls.UI.RadLabel SourceOfTruthLabelExpression;
        private Telerik.WinControls.UI.RadButton SourceOfTruthHelp;

    }
}
