/*
 * Lets the user pick a field for an expression in three steps: an entity, one of that entity's
 * fields, and for code-based fields a code. Load fills the Entity list from ObjectType, SourceType
 * and the Globals environment flags, then loads the fields of the preselected entity. Changing the
 * entity rebuilds the Field list through RefreshFields and, for Secondary Jobs, Alternate Phones
 * and Provisioning Items, fetches a code list asynchronously into the Code list. Changing the
 * field shows its description and decides whether Code is visible. SourceType, TargetType and
 * ObjectType must be set before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using RenreLin.Models;
using RenreLin.Models.Source.Pro;
using RenreLin.TALMENEXService.Onboarding;
using RenreLin.TALMENEXService.Pro;
using Telerik.WinControls.UI.Data;

namespace RenreLin.Admin.EmployeeGraph
{
    public partial class FieldSelector : UserControl
    {
        /// <summary>
        /// Returns the selected field's value, which after Load is its FullPath, or an empty string
        /// when nothing is selected.
        /// </summary>
        public string SelectedField => Field.SelectedItem != null ? Field.SelectedItem.Value.ToString() : string.Empty;

        /// <summary>
        /// Returns the selected code's value: JobCode for secondary jobs, Code for alternate
        /// phones, or the code string itself for provisioning items; empty when nothing is
        /// selected.
        /// </summary>
        public string SelectedCode => Code.SelectedItem != null ? Code.SelectedItem.Value.ToString() : string.Empty;

        /// <summary>
        /// Compared with "pro", "ready" and "onboarding" when building the entity list, and passed
        /// with TargetType to each FieldService lookup.
        /// </summary>
        public string SourceType { get; set; }

        public string TargetType { get; set; }

        /// <summary>
        /// "Employee" yields the employee entity list; any other value, including null, offers only
        /// Process.
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// Replaced by a new list on each RefreshFields call; the Field list is bound to a copy of
        /// it.
        /// </summary>
        public List<Field> Fields { get; set; }

        /// <summary>
        /// When true, Load offers a User entity.
        /// </summary>
        public bool AllowUserFields { get; set; }

        /// <summary>
        /// Incremented on each entity change; an asynchronous code load applies its result only if
        /// this still equals the value it captured, so a slower earlier request cannot overwrite
        /// the codes for a newer selection.
        /// </summary>
        private int codeRequestId;

        public FieldSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets both types read by Load and RefreshFields; call it before the control loads.
        /// </summary>
        public void SetSourceAndTarget(string sourceType, string targetType)
        {
            SourceType = sourceType;
            TargetType = targetType;
        }

        

        /// <summary>
        /// Builds the entity list, then loads the fields of the initially selected entity.
        /// </summary>
        private void FieldSelector_Load(object sender, EventArgs e)
        {
            Field.DisplayMember = "DisplayName";
            // Replaces the designer's Path because Field_SelectedIndexChanged finds descriptions
            // by matching FullPath against this value.
            Field.ValueMember = "FullPath";

            if (ObjectType == "Employee")
            {
                // Marked selected so it is the SelectedItem used at the end of Load.
                var person = new Telerik.WinControls.UI.RadListDataItem("Person") { Selected = true };
                Entity.Items.Add(person);
                Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Employment"));
                if (SourceType == "pro")
                {
                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Job"));
                    // With a description configured, the text becomes for example "Org Level 1 -
                    // Division" while the value stays "Org Level 1"; RefreshFields reads the text
                    // and matches with StartsWith, so both forms resolve to OrgLevel1.
                    if (string.IsNullOrWhiteSpace(Globals.Environment.Orglevel1Description))
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 1"));
                    else
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 1 - " + Globals.Environment.Orglevel1Description, "Org Level 1"));

                    if (string.IsNullOrWhiteSpace(Globals.Environment.Orglevel2Description))
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 2"));
                    else
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 2 - " + Globals.Environment.Orglevel2Description, "Org Level 2"));

                    if (string.IsNullOrWhiteSpace(Globals.Environment.Orglevel3Description))
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 3"));
                    else
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 3 - " + Globals.Environment.Orglevel3Description, "Org Level 3"));

                    if (string.IsNullOrWhiteSpace(Globals.Environment.Orglevel4Description))
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 4"));
                    else
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Org Level 4 - " + Globals.Environment.Orglevel4Description, "Org Level 4"));

                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Location"));
                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Project"));
                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Company"));

                    // Alternate Phones and Secondary Jobs appear only when the source info enables
                    // them; selecting either starts a code load.
                    if (Globals.Environment.SourceInfo.IncludeAlternatePhones)
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Alternate Phones"));

                    if (Globals.Environment.SourceInfo.IncludeSecondaryJobs)
                        Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Secondary Jobs"));
                }
                else if (SourceType == "ready")
                {
                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Company"));
                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Custom"));
                }
                else if (SourceType == "onboarding")
                {
                    Entity.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Provisioning Items"));
                }

                if (Globals.Environment.SourceInfo.IncludePlatformConfigFields)
                    Entity.Items.Add("Platform Config");

                if(AllowUserFields)
                    Entity.Items.Add("User");

                // Offered for every employee source, last in the list.
                Entity.Items.Add("Constants");
            }
            else
            {
                var process = new Telerik.WinControls.UI.RadListDataItem("Process") { Selected = true };
                Entity.Items.Add(process);
            }

            // When hosted by the designer, stops after filling the list without loading any
            // fields.
            if (Site != null && Site.DesignMode)
                return;

            if (Entity.SelectedItem != null)
                RefreshFields(Entity.SelectedItem.Text);
        }

        /// <summary>
        /// Rebuilds the field list for the new entity, then for the three code-based entities loads
        /// their codes into Code. Each branch hides Code while loading and shows it again only if
        /// the selected field's value contains GetByCode or HasCode.
        /// </summary>
        private async void Entity_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            RefreshFields(Entity.SelectedItem.Text);
            var requestId = ++codeRequestId;

            if (Entity.SelectedItem.Text == "Secondary Jobs")
            {
                try
                {
                    Code.Visible = false;
                    var service = new ProAPIReaderService(Globals.Environment);
                    var jobs = await service.GetJobs();
                    // Example: choosing Secondary Jobs makes requestId 1; switching to Alternate
                    // Phones before GetJobs returns makes codeRequestId 2, so the jobs result sees
                    // 1 ≠ 2 and is dropped.
                    if (requestId != codeRequestId)
                        return;
                    // Sorted by JobCode; the value is JobCode and the shown text is
                    // JobCodeLongTitle.
                    CodeBindingSource.DataSource = jobs.OrderBy(x => x.JobCode).ToList();
                    Code.ValueMember = "JobCode";
                    Code.DisplayMember = "JobCodeLongTitle";
                    Code.DataSource = CodeBindingSource;
                    Code.Visible = Field.SelectedItem.Value.ToString().Contains("GetByCode") || Field.SelectedItem.Value.ToString().Contains("HasCode");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else if (Entity.SelectedItem.Text == "Alternate Phones")
            {
                try
                {
                    Code.Visible = false;
                    var service = new ProAPIReaderService(Globals.Environment);
                    // Requests the code table named OTHERPHONE, sorted by Code and shown by
                    // CodeDescription.
                    var codes = await service.GetCodeTables("OTHERPHONE");
                    if (requestId != codeRequestId)
                        return;
                    CodeBindingSource.DataSource = codes.OrderBy(x => x.Code).ToList();
                    Code.ValueMember = "Code";
                    Code.DisplayMember = "CodeDescription";
                    Code.DataSource = CodeBindingSource;
                    Code.Visible = Field.SelectedItem.Value.ToString().Contains("GetByCode") || Field.SelectedItem.Value.ToString().Contains("HasCode");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else if (Entity.SelectedItem.Text == "Provisioning Items")
            {
                try
                {
                    Code.Visible = false;
                    var service = new OnboardingAPIReaderService(Globals.Environment);
                    // The codes are read afterwards from the service's ProvisioningItemCodes
                    // property, not from a return value.
                    await service.GetEmployeesAsync(false);
                    if (requestId != codeRequestId)
                        return;
                    var codes = service.ProvisioningItemCodes;
                    CodeBindingSource.DataSource = codes.OrderBy(x => x).ToList();
                    // Member names are cleared so each code string is shown and returned as
                    // itself.
                    Code.ValueMember = null;
                    Code.DisplayMember = null;
                    Code.DataSource = CodeBindingSource;
                    Code.Visible = Field.SelectedItem.Value.ToString().Contains("GetByCode") || Field.SelectedItem.Value.ToString().Contains("HasCode");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                // For other entities the Code list is emptied so no stale codes remain; its
                // visibility is left to Field_SelectedIndexChanged.
                Code.ValueMember = null;
                Code.DisplayMember = null;
                Code.DataSource = null;
                Code.Rebind();
            }
        }

        /// <summary>
        /// Maps the entity's display text to an EntityTypes value and asks FieldService for the
        /// fields selectable for the current source and target types; text matching no branch
        /// leaves an empty list. The result is then bound to the Field list.
        /// </summary>
        private void RefreshFields(string entity)
        {
            Fields = new List<Field>();

            if (entity == "Person")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Person);
            }
            else if (entity == "Employment")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Employment);
            }
            else if (entity.StartsWith("Org Level 1"))
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.OrgLevel1);
            }
            else if (entity.StartsWith("Org Level 2"))
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.OrgLevel2);
            }
            else if (entity.StartsWith("Org Level 3"))
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.OrgLevel3);
            }
            else if (entity.StartsWith("Org Level 4"))
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.OrgLevel4);
            }
            else if (entity == "Location")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Location);
            }
            else if (entity == "Job")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Job);
            }
            else if (entity == "Project")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Project);
            }
            else if (entity == "Alternate Phones")
            {
                // Appends three code-based entries after the regular fields; GetByCode, HasCode
                // and GetCodes() are the names the selection handlers test for in the selected
                // value.
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.AlternatePhones);
                Fields.Add(new Field("AlternatePhone", "GetByCode", "Get by code", "Get an alternate phone by code", EntityTypes.AlternatePhones, false, false));
                Fields.Add(new Field("AlternatePhone", "HasCode", "Does the code exist?", "Is the employee using a specific alternate phone code?", EntityTypes.AlternatePhones, false, false));
                Fields.Add(new Field("AlternatePhone", "GetCodes()", "Get a list of all used codes", "Get a list of all used alternate phone codes", EntityTypes.AlternatePhones, false, false));
            }
            else if (entity == "Secondary Jobs")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.SecondaryJobs);
                Fields.Add(new Field("Job", "GetByCode", "Get by code", "Get a job by code", EntityTypes.SecondaryJobs, false, false));
                Fields.Add(new Field("Job", "HasCode", "Does the code exist?", "Is the employee using a specific job code?", EntityTypes.SecondaryJobs, false, false));
                Fields.Add(new Field("Job", "GetCodes()", "Get a list of all used codes", "Get a list of all used job codes", EntityTypes.SecondaryJobs, false, false));
            }
            else if (entity == "Company")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Company);
            }
            else if (entity == "Provisioning Items")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.ProvisioningItems);
                Fields.Add(new Field("ProvisioningItems", "GetByCode", "Get by code", "Get a provisioning item by code", EntityTypes.ProvisioningItems, false, false));
                Fields.Add(new Field("ProvisioningItems", "HasCode", "Does the code exist?", "Is the employee using a specific provisioning item code?", EntityTypes.ProvisioningItems, false, false));
                Fields.Add(new Field("ProvisioningItems", "GetCodes()", "Get a list of all used codes", "Get a list of all used provisioning item codes", EntityTypes.ProvisioningItems, false, false));
            }
            else if (entity == "Platform Config")
            {
                // Platform config fields come from Globals rather than FieldService, sorted by
                // DisplayName; an empty list when none are loaded.
                if(Globals.PlatformConfigFields != null)
                    Fields = Globals.PlatformConfigFields.OrderBy(x => x.DisplayName).ToList();
                else
                    Fields = new List<Field>();
            }
            else if (entity == "Custom")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Custom);
            }
            else if (entity == "User")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.User);
            }
            else if (entity == "Constants")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Constant);
            }
            else if(entity == "Process")
            {
                Fields = FieldService.GetSelectableFields(SourceType, TargetType, EntityTypes.Process);
            }

            // Bound as a fresh List<Field>; Field_SelectedIndexChanged casts DataSource back to
            // List<Field>, so it must keep that type.
            FieldBindingSource.DataSource = Fields.ToList();
        }

        private void Field_DataBindingComplete(object sender, ListBindingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Tests the selected value by substring in the order GetByCode, HasCode, GetCodes; the
        /// first match sets a fixed description, and only GetByCode and HasCode leave the Code list
        /// visible.
        /// </summary>
        private async void Field_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (Field.SelectedItem != null)
            {
                if (Field.SelectedItem.Value.ToString().Contains("GetByCode"))
                {
                    Code.Visible = true;
                    FieldDescription.Text = "Get by code";
                }
                else if (Field.SelectedItem.Value.ToString().Contains("HasCode"))
                {
                    Code.Visible = true;
                    FieldDescription.Text = "Does the code exist?";
                }
                else if (Field.SelectedItem.Value.ToString().Contains("GetCodes"))
                {
                    Code.Visible = true;
                    FieldDescription.Text = "Get a list of all used codes";
                    Code.Visible = false;
                }
                else
                {
                    Code.Visible = false;
                    // For ordinary fields, finds the bound Field whose FullPath equals the
                    // selected value and shows its Description.
                    Field f = ((List<Field>)FieldBindingSource.DataSource).Find(x => x.FullPath == Field.SelectedItem.Value.ToString());
                    FieldDescription.Text = f.Description;
                }
            }
        }
    }
}
