/*
 * Lets the user choose which target field a mail or telephone source-of-truth mapping updates. The
 * constructor stores the mapping returned by ShadowCopy and empties its Conditions list. Load
 * fills the drop-down according to the mapping kind and whether SourceType is "pro". Selecting an
 * item or pressing Apply writes that item's value into Mapping.Expression, and the caller reads
 * Mapping once the dialog closes. The buttons' designer DialogResults (OK, Cancel, Retry) tell the
 * caller how the dialog was left.
 */
using System;
using RenreLin.Models;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace RenreLin.Admin
{
    public partial class SourceOfTruthUpdateField : RadForm
    {
        public Mapping Mapping { get; set; }
        /// <summary>
        /// Reads and writes the drop-down's selected text, not the quoted item value that gets
        /// stored in Mapping.Expression.
        /// </summary>
        public string Expression
        {
            get => Field.SelectedText;
            set => Field.SelectedText = value;
        }
        public bool HasChanges { get; set; } = false;
        public string SourceType { get; set; }

        public SourceOfTruthUpdateField(Mapping mapping, string sourceType)
        {
            InitializeComponent();
            SourceType = sourceType;
            // All later edits go to the object returned by ShadowCopy, not to the mapping that was
            // passed in.
            Mapping = mapping.ShadowCopy();
            if (Mapping.Conditions != null)
            {
                Mapping.Conditions.Clear();
            }
        }

        private void SourceOfTruthField_Load(object sender, EventArgs e)
        {
            // If neither flag is set, the list and title keep their designer state.
            if (Mapping.IsMailSourceOfTruth)
            {
                base.Text = "The Mail Field to Update in TALMENEX";
                Field.Items.Clear();
                if (SourceType == "pro")
                {
                    Field.Items.Add(new RadListDataItem("Person.EmailAddress", "'Person.EmailAddress'"));
                    Field.Items.Add(new RadListDataItem("Person.EmailAddressAlternate", "'Person.EmailAddressAlternate'"));
                }
                else
                {
                    Field.Items.Add(new RadListDataItem("Person.PrimaryEmail", "'Person.PrimaryEmail'"));
                    Field.Items.Add(new RadListDataItem("Person.SecondaryEmail", "'Person.SecondaryEmail'"));
                }
                Field.Items.Add(new RadListDataItem("Ignore", "Ignore"));
                // Matches against item values, which are quoted, so an Expression of
                // "'Person.PrimaryEmail'" selects that item and "Ignore" selects the last one.
                Field.SelectedValue = Mapping.Expression;
                // If no value matches, the first item is selected instead.
                if (Field.SelectedValue == null)
                {
                    Field.SelectedIndex = 0;
                }
            }
            else if (Mapping.IsTelephoneNumberSourceOfTruth)
            {
                base.Text = "The Telephone Number Field to Update in TALMENEX";
                Field.Items.Clear();
                if (SourceType == "pro")
                {
                    Field.Items.Add(new RadListDataItem("Employment.WorkPhoneNumber", "'Employment.WorkPhoneNumber'"));
                    Field.Items.Add(new RadListDataItem("Person.HomePhone", "'Person.HomePhone'"));
                    Field.Items.Add(new RadListDataItem("Employment.WorkPhoneExtension", "'Employment.WorkPhoneExtension'"));
                }
                else
                {
                    Field.Items.Add(new RadListDataItem("Person.WorkPhone", "'Person.WorkPhone'"));
                    Field.Items.Add(new RadListDataItem("Person.CellPhone", "'Person.CellPhone'"));
                    Field.Items.Add(new RadListDataItem("Person.HomePhone", "'Person.HomePhone'"));
                }
                Field.Items.Add(new RadListDataItem("Ignore", "Ignore"));
                Field.SelectedValue = Mapping.Expression;
                if (Field.SelectedValue == null)
                {
                    Field.SelectedIndex = 0;
                }
            }
        }

        private void Field_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if(Field.SelectedItem != null)
            {
                // Stores the item's value, such as "'Person.HomePhone'", rather than its display
                // text.
                Mapping.Expression = Field.SelectedItem.Value.ToString();
                HasChanges = true;
            }
        }

        private void SwitchToConditionalExpression_Click(object sender, EventArgs e)
        {
            // The button's Retry DialogResult, set in the designer, lets the caller tell this exit
            // apart from Apply and Cancel.
            Close();
        }

        private void Help_Click(object sender, EventArgs e)
        {
            new QuickTips.Mappings.SourceOfTruth().ShowDialog(this);
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            // Copies the current selection again on Apply without setting HasChanges.
            Mapping.Expression = Field.SelectedItem.Value.ToString();
            Close();
        }
    }
}
