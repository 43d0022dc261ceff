/*
 * Shows a dialog where the user picks one user field from a dropdown filled by FieldService for
 * the source and target types in Globals.Environment. On load it binds the list, sets the title
 * and preselects a default field by target type. The caller then reads SelectedUserField once the
 * dialog closes.
 */
using RenreLin.Models;
using RenreLin.Models.Logging;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    public class AddIdentityMatchExpression : RadForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource UserFieldsBindingSource;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private RadButton Cancel;
        private RadButton Apply;
        private RadDropDownList UserFields;

        /// <summary>
        /// The list stays empty until the Load handler runs, so SelectedUserField is only usable
        /// after the form has loaded.
        /// </summary>
        public AddIdentityMatchExpression(Models.Environment environment)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the selected field's Name; with no item selected, SelectedItem is null and this
        /// throws.
        /// </summary>
        public string SelectedUserField => this.UserFields.SelectedItem.Value.ToString();

        private void AddIdentityMatchExpression_Load(object sender, System.EventArgs e)
        {
            this.UserFields.DisplayMember = "DisplayName";
            this.UserFields.ValueMember = "Name";
            // Display and value members are set first so the bound items show DisplayName and
            // select by Name.
            this.UserFieldsBindingSource.DataSource = FieldService.GetIdentityMatchMappableUserFields(Globals.Environment.SourceType, Globals.Environment.TargetType);

            // Only the exact lowercase "entra" picks Entra; any other target type falls back to
            // Active Directory.
            if (Globals.Environment.TargetType == "entra")
            {
                this.Text = "Select an Entra property";
                this.UserFields.SelectedValue = "employeeID";
            }
            else
            {
                this.Text = "Select an Active Directory attribute";
                this.UserFields.SelectedValue = "employeeNumber";
            }
        }

        /// <summary>
        /// The components container owns the binding source, which was created with it, so
        /// disposing the container also releases that source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Apply and Cancel carry DialogResult OK and Cancel, so either button ends ShowDialog with
        /// that result.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIdentityMatchExpression));
            this.UserFieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.Cancel = new RadButton();
            this.Apply = new RadButton();
            this.UserFields = new RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)this.UserFieldsBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.Cancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.Apply).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.UserFields).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(314, 106);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 24;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            // 
            // Apply
            // 
            this.Apply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Roboto", 10F);
            this.Apply.Location = new System.Drawing.Point(214, 106);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 23;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            // 
            // UserFields
            // 
            this.UserFields.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.UserFields.DataSource = this.UserFieldsBindingSource;
            this.UserFields.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.UserFields.Font = new System.Drawing.Font("Roboto", 10F);
            this.UserFields.Location = new System.Drawing.Point(26, 27);
            this.UserFields.Name = "UserFields";
            this.UserFields.Size = new System.Drawing.Size(276, 36);
            this.UserFields.TabIndex = 22;
            this.UserFields.ThemeName = "Material";
            // 
            // AddIdentityMatchExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 154);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.UserFields);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "AddIdentityMatchExpression";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Active Directory Attribute";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.AddIdentityMatchExpression_Load);
            ((System.ComponentModel.ISupportInitialize)this.UserFieldsBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.Cancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.Apply).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.UserFields).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
