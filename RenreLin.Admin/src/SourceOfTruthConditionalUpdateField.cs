/*
 * Shows the conditions of a copied mapping in a read-only grid and lets the user add, remove,
 * reorder and edit them, with the edited copy exposed through Mapping. A single click records
 * SelectedCondition, which the move and remove buttons then act on. A double-click opens the
 * when/then editor and writes its results back. Apply checks every condition with ExpressionHelper
 * before the dialog may close with OK. Each edit goes through HasChanges, which also flags the
 * copy's ConditionsChanged.
 */
using RenreLin.Admin.QuickTips.Mappings;
using RenreLin.Helpers;
using RenreLin.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Edits the ordered when/then conditions of one mapping. The dialog returns OK from Apply,
    /// Cancel from Cancel and Retry from the simple-expression button, each taken from the buttons'
    /// DialogResult.
    /// </summary>
    public class SourceOfTruthConditionalUpdateField : RadForm
    {
        /// <summary>
        /// Backing value for HasChanges; it starts false and is set to true only by the edit
        /// handlers.
        /// </summary>
        private bool hasChanges;
        /// <summary>
        /// Owns ConditionsBindingSource and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private RadGridView ConditionsGridView;
        private RadButton AddCondition;
        private MaterialTheme materialTheme1;
        private RadButton Cancel;
        private RadButton Apply;
        private RadButton SwitchToSimpleExpression;
        private RadButton MoveDown;
        private RadButton MoveUp;
        private RadButton RemoveCondition;
        private RadButton Help;
        /// <summary>
        /// Starts bound to the Condition type so the grid knows its columns before any data exists.
        /// AddCondition later points it at the live list.
        /// </summary>
        private BindingSource ConditionsBindingSource;

        /// <summary>
        /// The copy made in the constructor. Every handler reads and changes this object, never the
        /// mapping the caller passed in.
        /// </summary>
        public Mapping Mapping { get; set; }

        /// <summary>
        /// Set by cell click, double-click and AddCondition, and cleared by RemoveCondition. It
        /// stays null until one of these runs, which turns the move and remove buttons into no-ops.
        /// </summary>
        public Condition SelectedCondition { get; set; }

        public bool IsOrganizationalUnit { get; set; }
        public bool HasChanges
        {
            get
            {
                return hasChanges;
            }
            // Any assignment, even false, marks Mapping.ConditionsChanged as true.
            set
            {
                hasChanges = value;
                Mapping.ConditionsChanged = true;
            }
        }
        /// <summary>
        /// Passed on to the when/then editor. AddCondition compares SourceType with "pro" to pick a
        /// default Then.
        /// </summary>
        public string SourceType { get; set; }
        public string TargetType { get; set; }
        public SourceOfTruthConditionalUpdateField(string sourceType, string targetType, Mapping mapping)
        {
            InitializeComponent();
            SourceType = sourceType;
            TargetType = targetType;
            // All edits in this dialog go to the object ShadowCopy returns, not to the mapping
            // passed in.
            Mapping = mapping.ShadowCopy();
        }
        private void ConditionalExpressionMapping_Load(object sender, EventArgs e)
        {
            ConditionsGridView.MasterView.TableHeaderRow.Height = 40;
            // The grid binds straight to the list. A null list leaves the grid empty.
            ConditionsGridView.DataSource = Mapping.Conditions;
        }

        /// <summary>
        /// Edits an existing condition in a nested modal editor, which gets the current When, Then
        /// and the same mapping copy.
        /// </summary>
        private void ConditionsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // A double-click on the header or on empty space has no bound condition.
            if (e.Row.DataBoundItem == null)
            {
                return;
            }
            if (ConditionsGridView.CurrentCell != null)
            {
                // The condition is taken from the current cell's row, not from e.Row.
                SelectedCondition = (Condition)ConditionsGridView.CurrentCell.RowInfo.DataBoundItem;

                var form = new SourceOfTruthConditionalExpressionWhenThen(SourceType, TargetType, SelectedCondition.When, SelectedCondition.Then, Mapping);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // This comparison has to run before the assignments below, or it would always
                    // find the values equal.
                    if ((SelectedCondition.When != form.When) || (SelectedCondition.Then != form.Then))
                    {
                        HasChanges = true;
                    }
                    SelectedCondition.When = form.When;
                    SelectedCondition.Then = form.Then;
                }
                // Runs whether or not the editor returned OK, so the grid redraws with whatever
                // values the condition now holds.
                ConditionsGridView.MasterTemplate.Refresh(null);
            }
        }

        /// <summary>
        /// A non-empty string from either ExpressionHelper check counts as a failure. Example: a
        /// Bool mapping with three valid conditions makes three string checks and then three bool
        /// checks before Close.
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            // With no condition list there is nothing to check, and Apply closes with OK.
            if (Mapping.Conditions != null)
            {
                foreach (var field in Mapping.Conditions)
                {
                    // Every condition is checked as a string expression. Bool mappings are then
                    // checked a second time as bool expressions. The first failure stops the
                    // check.
                    var result = ExpressionHelper.IsValidStringExpression(field.ToTernary(field.Then), Globals.Employee);
                    if (!string.IsNullOrEmpty(result))
                    {
                        MessageBox.Show(this, "Your conditions contain invalid expressions. Please review them and try again.", "Invalid Expressions", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Apply carries DialogResult.OK, so resetting it to None keeps the dialog
                        // open for correction.
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
                if (Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
                {
                    foreach (var field in Mapping.Conditions)
                    {
                        var result = ExpressionHelper.IsValidBoolExpression(field.ToTernary(field.Then), Globals.Employee);
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(this, "Your conditions contain invalid expressions. Please review them and try again.", "Invalid Expressions", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
            }
            // The dialog closes with DialogResult.OK, taken from the Apply button.
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing here returns the button's DialogResult.Retry to the caller.
        /// </summary>
        private void SwitchToSimpleExpression_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ConditionsGridView_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (ConditionsGridView.CurrentCell == null)
            {
                return;
            }
            // The selection tracked here is what the move and remove buttons act on.
            SelectedCondition = (Condition)ConditionsGridView.CurrentCell.RowInfo.DataBoundItem;
        }
        /// <summary>
        /// Puts the grid selection back on SelectedCondition after a reorder. Example: if the list
        /// becomes A, C, B with C selected, IndexOf returns 1 and grid row 1 is selected.
        /// </summary>
        private void SetSelectedRow()
        {
            if (SelectedCondition == null)
            {
                return;
            }
            // The list index is used as the grid row index, so grid rows must stay in list order.
            int index = Mapping.Conditions.IndexOf(SelectedCondition);
            // Clearing the current row first lets the new IsSelected take effect on its own.
            ConditionsGridView.CurrentRow = null;
            ConditionsGridView.Rows[index].IsSelected = true;
        }
        /// <summary>
        /// HasChanges is set whenever a condition is selected, even if MoveUpList leaves the order
        /// as it was.
        /// </summary>
        private void MoveUp_Click(object sender, EventArgs e)
        {
            if (SelectedCondition != null)
            {
                CollectionHelper.MoveUpList(Mapping.Conditions, SelectedCondition);
                HasChanges = true;
            }
            // SetSelectedRow returns at once when nothing is selected.
            SetSelectedRow();
        }

        private void MoveDown_Click(object sender, EventArgs e)
        {
            if (SelectedCondition != null)
            {
                CollectionHelper.MoveDownList(Mapping.Conditions, SelectedCondition);
                HasChanges = true;
            }
            SetSelectedRow();
        }

        /// <summary>
        /// Asks for confirmation before removing the condition. Answering No changes nothing.
        /// </summary>
        private void RemoveCondition_Click(object sender, EventArgs e)
        {
            if (SelectedCondition == null)
            {
                return;
            }
            if (MessageBox.Show(this, "Are you sure that you want to remove this condition?", "Remove Condition", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // An empty list makes Remove a no-op instead of a call on null.
                if (Mapping.Conditions == null)
                {
                    Mapping.Conditions = new BindingList<Condition>();
                }
                Mapping.Conditions.Remove(SelectedCondition);
                HasChanges = true;

                // Clearing the selection stops the move buttons from acting on the removed
                // condition.
                SelectedCondition = null;
                ConditionsGridView.MasterTemplate.Refresh(null);
            }
        }

        /// <summary>
        /// Appends a condition whose When is "Default". Its Then depends on the mapping, so it is
        /// never left blank.
        /// </summary>
        private void AddCondition_Click(object sender, EventArgs e)
        {
            if (Mapping.Conditions == null)
            {
                Mapping.Conditions = new BindingList<Condition>();
            }
            // The default Then depends on the result type, the mapping name and the source type. A
            // string mapping that matches none of these branches gets no new condition.
            if (Mapping.ExpressionResultType == ExpressionResultTypes.String)
            {
                // An exact, case-sensitive match on the mapping name.
                if (Mapping.Name == "Container")
                {
                    Mapping.Conditions.Add(new Condition("Default", "null"));
                }
                else if (Mapping.IsMailSourceOfTruth)
                {
                    // Any other SourceType, including null, takes the else branch.
                    if (SourceType == "pro")
                    {
                        Mapping.Conditions.Add(new Condition("Default", "'Person.EmailAddress'"));
                    }
                    else
                    {
                        Mapping.Conditions.Add(new Condition("Default", "'Person.PrimaryEmail'"));
                    }
                }
                else if (Mapping.IsTelephoneNumberSourceOfTruth)
                {
                    if (SourceType == "pro")
                    {
                        Mapping.Conditions.Add(new Condition("Default", "'Employment.WorkPhoneNumber'"));
                    }
                    else
                    {
                        Mapping.Conditions.Add(new Condition("Default", "'Person.WorkPhone'"));
                    }
                }
            }
            else if (Mapping.ExpressionResultType == ExpressionResultTypes.Bool)
            {
                Mapping.Conditions.Add(new Condition("Default", "true"));
            }
            // Set even when no branch added a condition, so the copy is still flagged as changed.
            HasChanges = true;

            // Selects the condition just added, which is the last one. Example: an empty Bool
            // mapping gets one condition, and Conditions[0] becomes selected.
            SelectedCondition = Mapping.Conditions.Count > 0 ? Mapping.Conditions[Mapping.Conditions.Count - 1] : null;
            // Rebinding through the BindingSource picks up a list created above. When Conditions
            // was null at Load, the grid had no list to show.
            ConditionsBindingSource.DataSource = Mapping.Conditions;
            ConditionsGridView.DataSource = ConditionsBindingSource;
            ConditionsGridView.MasterTemplate.Refresh(null);
        }

        /// <summary>
        /// Opens a help form as a modal child of this dialog. It has no effect on the mapping.
        /// </summary>
        private void Help_Click(object sender, EventArgs e)
        {
            var helpForm = new SourceOfTruth();
            helpForm.ShowDialog(this);
        }

        /// <summary>
        /// Disposes the component container along with the form when called from Dispose().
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
        /// Builds the layout and wires every handler. The grid allows no add, edit or delete, so
        /// changes come only through the buttons and the nested editor. The Id column is hidden.
        /// Apply, Cancel and Simple Expression carry OK, Cancel and Retry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            GridViewTextBoxColumn idColumn = new GridViewTextBoxColumn();
            GridViewTextBoxColumn whenColumn = new GridViewTextBoxColumn();
            GridViewTextBoxColumn thenColumn = new GridViewTextBoxColumn();
            SortDescriptor sortDescriptor1 = new SortDescriptor();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SourceOfTruthConditionalUpdateField));
            this.ConditionsGridView = new RadGridView();
            this.ConditionsBindingSource = new BindingSource(this.components);
            this.materialTheme1 = new MaterialTheme();
            this.Cancel = new RadButton();
            this.Apply = new RadButton();
            this.SwitchToSimpleExpression = new RadButton();
            this.RemoveCondition = new RadButton();
            this.MoveUp = new RadButton();
            this.MoveDown = new RadButton();
            this.AddCondition = new RadButton();
            this.Help = new RadButton();
            ((ISupportInitialize)(this.ConditionsGridView)).BeginInit();
            ((ISupportInitialize)(this.ConditionsGridView.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.ConditionsBindingSource)).BeginInit();
            ((ISupportInitialize)(this.Cancel)).BeginInit();
            ((ISupportInitialize)(this.Apply)).BeginInit();
            ((ISupportInitialize)(this.SwitchToSimpleExpression)).BeginInit();
            ((ISupportInitialize)(this.RemoveCondition)).BeginInit();
            ((ISupportInitialize)(this.MoveUp)).BeginInit();
            ((ISupportInitialize)(this.MoveDown)).BeginInit();
            ((ISupportInitialize)(this.AddCondition)).BeginInit();
            ((ISupportInitialize)(this.Help)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ConditionsGridView
            // 
            this.ConditionsGridView.BackColor = Color.White;
            this.ConditionsGridView.Cursor = Cursors.Default;
            this.ConditionsGridView.Dock = DockStyle.Top;
            this.ConditionsGridView.Font = new Font("Roboto", 10F);
            this.ConditionsGridView.ForeColor = Color.FromArgb(32, 32, 32);
            this.ConditionsGridView.ImeMode = ImeMode.NoControl;
            this.ConditionsGridView.Location = new Point(0, 0);
            // 
            // 
            // 
            this.ConditionsGridView.MasterTemplate.AllowAddNewRow = false;
            this.ConditionsGridView.MasterTemplate.AllowColumnChooser = false;
            this.ConditionsGridView.MasterTemplate.AllowColumnReorder = false;
            this.ConditionsGridView.MasterTemplate.AllowDeleteRow = false;
            this.ConditionsGridView.MasterTemplate.AllowEditRow = false;
            this.ConditionsGridView.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            idColumn.AllowGroup = false;
            idColumn.AllowSort = false;
            idColumn.DataType = typeof(int);
            idColumn.EnableExpressionEditor = false;
            idColumn.FieldName = "Id";
            idColumn.HeaderText = "Id";
            idColumn.HeaderTextAlignment = ContentAlignment.MiddleLeft;
            idColumn.IsVisible = false;
            idColumn.Name = "Id";
            whenColumn.AllowGroup = false;
            whenColumn.AllowSort = false;
            whenColumn.EnableExpressionEditor = false;
            whenColumn.FieldName = "When";
            whenColumn.HeaderText = "When";
            whenColumn.HeaderTextAlignment = ContentAlignment.MiddleLeft;
            whenColumn.Name = "When";
            whenColumn.SortOrder = RadSortOrder.Ascending;
            whenColumn.Width = 338;
            thenColumn.AllowGroup = false;
            thenColumn.AllowSort = false;
            thenColumn.EnableExpressionEditor = false;
            thenColumn.FieldName = "Then";
            thenColumn.HeaderText = "Then";
            thenColumn.HeaderTextAlignment = ContentAlignment.MiddleLeft;
            thenColumn.Name = "Then";
            thenColumn.Width = 408;
            this.ConditionsGridView.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            idColumn,
            whenColumn,
            thenColumn});
            this.ConditionsGridView.MasterTemplate.DataSource = this.ConditionsBindingSource;
            this.ConditionsGridView.MasterTemplate.EnableGrouping = false;
            this.ConditionsGridView.MasterTemplate.EnableSorting = false;
            sortDescriptor1.PropertyName = "When";
            this.ConditionsGridView.MasterTemplate.SortDescriptors.AddRange(new SortDescriptor[] {
            sortDescriptor1});
            this.ConditionsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.ConditionsGridView.Name = "ConditionsGridView";
            this.ConditionsGridView.ReadOnly = true;
            this.ConditionsGridView.RightToLeft = RightToLeft.No;
            this.ConditionsGridView.ShowGroupPanel = false;
            this.ConditionsGridView.Size = new Size(794, 341);
            this.ConditionsGridView.TabIndex = 1;
            this.ConditionsGridView.ThemeName = "Material";
            this.ConditionsGridView.CellClick += new GridViewCellEventHandler(this.ConditionsGridView_CellClick);
            this.ConditionsGridView.CellDoubleClick += new GridViewCellEventHandler(this.ConditionsGridView_CellDoubleClick);
            // 
            // ConditionsBindingSource
            // 
            this.ConditionsBindingSource.DataSource = typeof(Condition);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Font = new Font("Roboto", 10F);
            this.Cancel.Location = new Point(688, 424);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(94, 36);
            this.Cancel.TabIndex = 27;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // Apply
            // 
            this.Apply.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.Apply.DialogResult = DialogResult.OK;
            this.Apply.Font = new Font("Roboto", 10F);
            this.Apply.Location = new Point(588, 424);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(94, 36);
            this.Apply.TabIndex = 26;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new EventHandler(this.Apply_Click);
            // 
            // SwitchToSimpleExpression
            // 
            this.SwitchToSimpleExpression.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.SwitchToSimpleExpression.DialogResult = DialogResult.Retry;
            this.SwitchToSimpleExpression.Font = new Font("Roboto", 10F);
            this.SwitchToSimpleExpression.Location = new Point(54, 424);
            this.SwitchToSimpleExpression.Name = "SwitchToSimpleExpression";
            this.SwitchToSimpleExpression.Size = new Size(156, 36);
            this.SwitchToSimpleExpression.TabIndex = 28;
            this.SwitchToSimpleExpression.Text = "Simple Expression";
            this.SwitchToSimpleExpression.ThemeName = "Material";
            this.SwitchToSimpleExpression.Click += new EventHandler(this.SwitchToSimpleExpression_Click);
            // 
            // RemoveCondition
            // 
            this.RemoveCondition.BackgroundImageLayout = ImageLayout.None;
            this.RemoveCondition.DisplayStyle = DisplayStyle.Image;
            this.RemoveCondition.Font = new Font("Roboto", 10F);
            this.RemoveCondition.Image = Properties.Resources.remove;
            this.RemoveCondition.ImageAlignment = ContentAlignment.MiddleCenter;
            this.RemoveCondition.Location = new Point(54, 357);
            this.RemoveCondition.Name = "RemoveCondition";
            this.RemoveCondition.Size = new Size(36, 36);
            this.RemoveCondition.TabIndex = 17;
            this.RemoveCondition.ThemeName = "Material";
            this.RemoveCondition.Click += new EventHandler(this.RemoveCondition_Click);
            // 
            // MoveUp
            // 
            this.MoveUp.DisplayStyle = DisplayStyle.Image;
            this.MoveUp.Font = new Font("Roboto", 10F);
            this.MoveUp.Image = Properties.Resources.move_up;
            this.MoveUp.ImageAlignment = ContentAlignment.MiddleCenter;
            this.MoveUp.Location = new Point(96, 357);
            this.MoveUp.Name = "MoveUp";
            this.MoveUp.Size = new Size(36, 36);
            this.MoveUp.TabIndex = 18;
            this.MoveUp.ThemeName = "Material";
            this.MoveUp.Click += new EventHandler(this.MoveUp_Click);
            // 
            // MoveDown
            // 
            this.MoveDown.DisplayStyle = DisplayStyle.Image;
            this.MoveDown.Font = new Font("Roboto", 10F);
            this.MoveDown.Image = Properties.Resources.move_down;
            this.MoveDown.ImageAlignment = ContentAlignment.MiddleCenter;
            this.MoveDown.Location = new Point(138, 357);
            this.MoveDown.Name = "MoveDown";
            this.MoveDown.Size = new Size(36, 36);
            this.MoveDown.TabIndex = 17;
            this.MoveDown.ThemeName = "Material";
            this.MoveDown.Click += new EventHandler(this.MoveDown_Click);
            // 
            // AddCondition
            // 
            this.AddCondition.DisplayStyle = DisplayStyle.Image;
            this.AddCondition.Font = new Font("Roboto", 10F);
            this.AddCondition.Image = Properties.Resources.add;
            this.AddCondition.ImageAlignment = ContentAlignment.MiddleCenter;
            this.AddCondition.Location = new Point(12, 357);
            this.AddCondition.Name = "AddCondition";
            this.AddCondition.Size = new Size(36, 36);
            this.AddCondition.TabIndex = 16;
            this.AddCondition.ThemeName = "Material";
            this.AddCondition.Click += new EventHandler(this.AddCondition_Click);
            // 
            // Help
            // 
            this.Help.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.Help.DisplayStyle = DisplayStyle.Image;
            this.Help.Font = new Font("Roboto", 10F);
            this.Help.Image = Properties.Resources.help_green;
            this.Help.ImageAlignment = ContentAlignment.MiddleCenter;
            this.Help.Location = new Point(12, 424);
            this.Help.Name = "Help";
            this.Help.Size = new Size(36, 36);
            this.Help.TabIndex = 31;
            this.Help.Text = "radButton2";
            this.Help.ThemeName = "Material";
            this.Help.Click += new EventHandler(this.Help_Click);
            // 
            // SourceOfTruthConditionalUpdateField
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(794, 472);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.RemoveCondition);
            this.Controls.Add(this.MoveUp);
            this.Controls.Add(this.MoveDown);
            this.Controls.Add(this.SwitchToSimpleExpression);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.AddCondition);
            this.Controls.Add(this.ConditionsGridView);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SourceOfTruthConditionalUpdateField";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TALMENEX Target Field";
            this.ThemeName = "Material";
            this.Load += new EventHandler(this.ConditionalExpressionMapping_Load);
            ((ISupportInitialize)(this.ConditionsGridView.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.ConditionsGridView)).EndInit();
            ((ISupportInitialize)(this.ConditionsBindingSource)).EndInit();
            ((ISupportInitialize)(this.Cancel)).EndInit();
            ((ISupportInitialize)(this.Apply)).EndInit();
            ((ISupportInitialize)(this.SwitchToSimpleExpression)).EndInit();
            ((ISupportInitialize)(this.RemoveCondition)).EndInit();
            ((ISupportInitialize)(this.MoveUp)).EndInit();
            ((ISupportInitialize)(this.MoveDown)).EndInit();
            ((ISupportInitialize)(this.AddCondition)).EndInit();
            ((ISupportInitialize)(this.Help)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
