/*
 * Lets the user pick one field, either by browsing with the embedded FieldSelector or by searching
 * a grid of candidate fields, and hands the choice back through Field. The constructor passes the
 * source, target, object type and user-field flag to the selector, then LoadFields builds the
 * candidate list from FieldService and the global PlatformConfig fields. On load, and on each
 * keystroke in the search box, the list is filtered and rebound to the grid. A grid click stores
 * the chosen path in _field, and Field prefers that value over the selector's. Switching back to
 * browse clears _field, so the selector's choice counts again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RenreLin.Admin.EmployeeGraph;
using RenreLin.Models;
using Z.Expressions.Eval;
using RenreLin.Helpers;

namespace RenreLin.Admin
{
    public partial class SelectField : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Holds the path chosen in the search grid, with any Employee. or Process. prefix already
        /// removed; null or empty means the browse selector supplies the result.
        /// </summary>
        private string _field;

        public string Field
        {
            get
            {
                if (string.IsNullOrEmpty(_field))
                {
                    // See if a field was selected in the FieldSelector control
                    if (fieldSelector1.SelectedField.StartsWith("Employee."))
                        return fieldSelector1.SelectedField.Replace("Employee.", ""); // do not use the "Employee." prefix

                    if (fieldSelector1.SelectedField.StartsWith("Process."))
                        return fieldSelector1.SelectedField.Replace("Process.", "");

                    // Collection members become a lookup expression; value names the member read
                    // from the matched item: LongTitle for SecondaryJobs, PhoneNumber for
                    // AlternatePhones, SelectedOption for ProvisioningItems.
                    if (fieldSelector1.SelectedField.StartsWith("SecondaryJobs.") || fieldSelector1.SelectedField.StartsWith("AlternatePhones.") || fieldSelector1.SelectedField.StartsWith("ProvisioningItems."))
                    {
                        string value = "LongTitle";
                        if (fieldSelector1.SelectedField.StartsWith("AlternatePhones."))
                            value = "PhoneNumber";
                        else if (fieldSelector1.SelectedField.StartsWith("ProvisioningItems."))
                            value = "SelectedOption";

                        if (fieldSelector1.SelectedField.Contains("GetByCode"))
                        {
                            // If no code is selected, the literal XXX is written as the argument,
                            // so the expression still has one.
                            string getByCodeArgument = "XXX";
                            // hack: employee.SecondaryJobs.GetByCode() takes a paramter.  we're going to sneak it in here for the user
                            if (!string.IsNullOrWhiteSpace(fieldSelector1.SelectedCode))
                                getByCodeArgument = fieldSelector1.SelectedCode;

                            // Example: SelectedField "SecondaryJobs.GetByCode" with SelectedCode
                            // "A1" gives SecondaryJobs.GetByCode("A1")?.LongTitle; the ?. makes
                            // the result null when the lookup returns null.
                            return fieldSelector1.SelectedField + "(\"" + getByCodeArgument + "\")?." + value; // this is a code
                        }
                        if (fieldSelector1.SelectedField.Contains("HasCode"))
                        {
                            string hasCodeArgument = "XXX";
                            // hack: employee.SecondaryJobs.HasCode() takes a paramter.  we're going to sneak it in here for the user
                            if (!string.IsNullOrWhiteSpace(fieldSelector1.SelectedCode))
                                hasCodeArgument = fieldSelector1.SelectedCode;

                            // HasCode gets only the quoted argument, with no member after it, e.g.
                            // AlternatePhones.HasCode("A1").
                            return fieldSelector1.SelectedField + "(\"" + hasCodeArgument + "\")"; // this is a code
                        }
                        if (fieldSelector1.SelectedField.Contains("GetCodes"))
                        {
                            // GetCodes needs no argument, so the path is returned as selected.
                            return fieldSelector1.SelectedField ?? ""; 
                        }

                        return fieldSelector1.SelectedField;
                    }

                    // Puts a dot after PlatformConfig, e.g. "PlatformConfigRegion" becomes
                    // "PlatformConfig.Region"; the grid path below is rewritten the same way.
                    return fieldSelector1.SelectedField.Replace("PlatformConfig", "PlatformConfig.");
                }
                else
                    return _field.Replace("PlatformConfig", "PlatformConfig.");
            }
        }

        public string SourceType { get; set; }

        public string TargetType { get; set; }

        public string ObjectType { get; set; }

        /// <summary>
        /// Full candidate list that RefreshSearchedFields filters; it is rebuilt only by
        /// LoadFields.
        /// </summary>
        public List<Field> Fields { get; set; }

        public bool AllowUserFields { get; set; }

        /// <summary>
        /// The properties must be set before LoadFields, which reads SourceType, TargetType,
        /// ObjectType and AllowUserFields; objectType defaults to "Employee".
        /// </summary>
        public SelectField(string sourceType, string targetType, bool allowUserFields, string objectType = "Employee")
        {
            InitializeComponent();

            this.SourceType = sourceType;
            this.TargetType = targetType;
            this.ObjectType = objectType;
            this.fieldSelector1.ObjectType = objectType;
            this.AllowUserFields = allowUserFields;
            this.fieldSelector1.AllowUserFields = this.AllowUserFields;
            this.fieldSelector1.SetSourceAndTarget(sourceType, targetType);

            LoadFields();
        }
        private void SelectField_Load(object sender, EventArgs e)
        {
            this.SearchedFieldsGridView.MasterView.TableHeaderRow.Height = 40;

            RefreshSearchedFields();
        }
        private void SearchTerm_TextChanged(object sender, EventArgs e)
        {
            this.RefreshSearchedFields();
        }
        private void RefreshSearchedFields()
        {
            // Filtering works on the whole Fields list each time, so clearing the search text
            // brings back whatever SearchFields returns for an empty term.
            List<Field> fields = RenreLin.Models.FieldService.SearchFields(this.Fields, SearchTerm.Text);
            // Clearing DataSource first detaches the old result list before the new one is bound.
            FieldsBindingSource.DataSource = null;
            FieldsBindingSource.DataSource = fields;
            this.SearchedFieldsGridView.MasterTemplate.Refresh();
        }
        private void LoadFields()
        {
            Fields = new List<Field>();

            // Process dialogs get only Process fields and return early, skipping the Benefit, User
            // and PlatformConfig fields added below.
            if (ObjectType == "Process")
            {
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Process));
                return;
            }

            Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Employee));
            Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.NewHire));
            // Only the source types "pro" and "ready" add extra entity sets; any other source gets
            // Employee, NewHire and Benefit fields, plus the optional sets below.
            if (SourceType == "pro")
            {
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Pro));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Training));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Evaluation));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Survey));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Announcement));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Schedule));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Account));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.DropDownList));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.IntegrationQueue));

            }
            else if (SourceType == "ready")
            {
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Ready));
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Course));
            }

            Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Benefit));

            if (AllowUserFields)
            {
                Fields.AddRange(FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.User));
            }

            // PlatformConfig fields come from a shared global list and are added only when it is
            // non-null.
            if (Globals.PlatformConfigFields != null)
                Fields.AddRange(Globals.PlatformConfigFields);
        }
        private void SearchedFieldsGridView_Click(object sender, EventArgs e)
        {
            SetField();
        }
        /// <summary>
        /// Reads the Field bound to the current cell's row and strips a leading Employee. or
        /// Process. prefix, as the Field getter does for the selector; with no current cell, _field
        /// is left unchanged.
        /// </summary>
        private void SetField()
        {
            if (this.SearchedFieldsGridView.CurrentCell != null)
            {
                Field field = (Field)this.SearchedFieldsGridView.CurrentCell.RowInfo.DataBoundItem;

                // do not use the "Employee." prefix
                if (field.FullPath.StartsWith("Employee."))
                    _field = field.FullPath.Replace("Employee.", "");
                else if (field.FullPath.StartsWith("Process."))
                    _field = field.FullPath.Replace("Process.", "");
                else
                    _field = field.FullPath;
            }
        }
        private void SearchedFieldsGridView_DoubleClick(object sender, EventArgs e)
        {
        }
        private void Search_Click(object sender, EventArgs e)
        {
            this.Width = 700;
            this.Height = 600;
        }
        /// <summary>
        /// Clearing _field makes the Field getter fall back to the selector again, then shrinks the
        /// form and shows the browse panel.
        /// </summary>
        private void radMenuBrowse_Click(object sender, EventArgs e)
        {
            _field = string.Empty;
            this.Width = 600;
            this.Height = 300;
            SelectPanel.Visible = true;
            SearchPanel.Visible = false;
        }
        /// <summary>
        /// Shows the search panel but keeps _field, so a field picked earlier in the grid still
        /// counts.
        /// </summary>
        private void radMenuSearch_Click(object sender, EventArgs e)
        {
            this.Width = 700;
            this.Height = 500;
            SelectPanel.Visible = false;
            SearchPanel.Visible = true;
        }

        private void SearchedFieldsGridView_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // A double-click on the column header row selects nothing and leaves the dialog open.
            if (e.Row.GetType() == typeof(Telerik.WinControls.UI.GridViewTableHeaderRowInfo))
                return;

            SetField();
            // Setting DialogResult and closing lets a double-click on a row confirm the choice
            // without pressing OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Nothing happens here; the OK button closes the dialog through the DialogResult set on it
        /// in the designer.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
        }
    }
}
