namespace RenreLin.Admin
{
    partial class AddMapping
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMapping));
            this.UserFields = new Telerik.WinControls.UI.RadDropDownList();
            this.UserFieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.Apply = new Telerik.WinControls.UI.RadButton();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.FieldDescription = new Telerik.WinControls.UI.RadLabel();
            this.AttributeTypePageView = new Telerik.WinControls.UI.RadPageView();
            this.StandardAttributePage = new Telerik.WinControls.UI.RadPageViewPage();
            this.FieldDescription2 = new Telerik.WinControls.UI.RadLabel();
            this.CustomAttributePage = new Telerik.WinControls.UI.RadPageViewPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.CustomAttributeQuickTip = new System.Windows.Forms.PictureBox();
            this.CustomAttributeIsMultiValued = new Telerik.WinControls.UI.RadToggleSwitch();
            this.NameLabel = new Telerik.WinControls.UI.RadLabel();
            this.MultiValuedLabel = new Telerik.WinControls.UI.RadLabel();
            this.CustomAttributeDataType = new Telerik.WinControls.UI.RadDropDownList();
            this.TypeLabel = new Telerik.WinControls.UI.RadLabel();
            this.CustomAttribute = new Telerik.WinControls.UI.RadTextBox();
            this.AttributeLabel = new Telerik.WinControls.UI.RadLabel();
            this.CustomAttributeName = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.UserFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeTypePageView)).BeginInit();
            this.AttributeTypePageView.SuspendLayout();
            this.StandardAttributePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription2)).BeginInit();
            this.CustomAttributePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeQuickTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeIsMultiValued)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MultiValuedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // UserFields
            // 
            this.UserFields.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.UserFields.DataSource = this.UserFieldsBindingSource;
            this.UserFields.DropDownAnimationEnabled = true;
            this.UserFields.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.UserFields.Font = new System.Drawing.Font("Roboto", 10F);
            this.UserFields.Location = new System.Drawing.Point(26, 27);
            this.UserFields.Name = "UserFields";
            this.UserFields.Size = new System.Drawing.Size(313, 36);
            this.UserFields.TabIndex = 1;
            this.UserFields.ThemeName = "Material";
            this.UserFields.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.UserFields_SelectedIndexChanged);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(340, 305);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Roboto", 10F);
            this.Apply.Location = new System.Drawing.Point(240, 305);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 1;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // FieldDescription
            // 
            this.FieldDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Italic);
            this.FieldDescription.Location = new System.Drawing.Point(48, 305);
            this.FieldDescription.MaximumSize = new System.Drawing.Size(5, 0);
            this.FieldDescription.Name = "FieldDescription";
            this.FieldDescription.RootElement.MaxSize = new System.Drawing.Size(5, 0);
            this.FieldDescription.Size = new System.Drawing.Size(5, 226);
            this.FieldDescription.TabIndex = 19;
            this.FieldDescription.Text = "Description...";
            this.FieldDescription.ThemeName = "Material";
            // 
            // AttributeTypePageView
            // 
            this.AttributeTypePageView.Controls.Add(this.StandardAttributePage);
            this.AttributeTypePageView.Controls.Add(this.CustomAttributePage);
            this.AttributeTypePageView.Dock = System.Windows.Forms.DockStyle.Top;
            this.AttributeTypePageView.Location = new System.Drawing.Point(0, 0);
            this.AttributeTypePageView.Name = "AttributeTypePageView";
            this.AttributeTypePageView.SelectedPage = this.StandardAttributePage;
            this.AttributeTypePageView.Size = new System.Drawing.Size(446, 278);
            this.AttributeTypePageView.TabIndex = 0;
            this.AttributeTypePageView.ThemeName = "Material";
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.AttributeTypePageView.GetChildAt(0))).StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
            // 
            // StandardAttributePage
            // 
            this.StandardAttributePage.Controls.Add(this.FieldDescription2);
            this.StandardAttributePage.Controls.Add(this.UserFields);
            this.StandardAttributePage.ItemSize = new System.Drawing.SizeF(87F, 49F);
            this.StandardAttributePage.Location = new System.Drawing.Point(6, 55);
            this.StandardAttributePage.Name = "StandardAttributePage";
            this.StandardAttributePage.Size = new System.Drawing.Size(434, 217);
            this.StandardAttributePage.Text = "Standard";
            // 
            // FieldDescription2
            // 
            this.FieldDescription2.Location = new System.Drawing.Point(26, 87);
            this.FieldDescription2.Name = "FieldDescription2";
            this.FieldDescription2.Size = new System.Drawing.Size(135, 21);
            this.FieldDescription2.TabIndex = 1;
            this.FieldDescription2.Text = "Field description.....";
            this.FieldDescription2.ThemeName = "Material";
            // 
            // CustomAttributePage
            // 
            this.CustomAttributePage.Controls.Add(this.pictureBox1);
            this.CustomAttributePage.Controls.Add(this.CustomAttributeQuickTip);
            this.CustomAttributePage.Controls.Add(this.CustomAttributeIsMultiValued);
            this.CustomAttributePage.Controls.Add(this.NameLabel);
            this.CustomAttributePage.Controls.Add(this.MultiValuedLabel);
            this.CustomAttributePage.Controls.Add(this.CustomAttributeDataType);
            this.CustomAttributePage.Controls.Add(this.TypeLabel);
            this.CustomAttributePage.Controls.Add(this.CustomAttribute);
            this.CustomAttributePage.Controls.Add(this.AttributeLabel);
            this.CustomAttributePage.Controls.Add(this.CustomAttributeName);
            this.CustomAttributePage.ItemSize = new System.Drawing.SizeF(80F, 49F);
            this.CustomAttributePage.Location = new System.Drawing.Point(6, 55);
            this.CustomAttributePage.Name = "CustomAttributePage";
            this.CustomAttributePage.Size = new System.Drawing.Size(434, 217);
            this.CustomAttributePage.Text = "Custom";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.pictureBox1.Location = new System.Drawing.Point(284, 131);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 30);
            this.pictureBox1.TabIndex = 63;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // CustomAttributeQuickTip
            // 
            this.CustomAttributeQuickTip.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.CustomAttributeQuickTip.Location = new System.Drawing.Point(375, 79);
            this.CustomAttributeQuickTip.Name = "CustomAttributeQuickTip";
            this.CustomAttributeQuickTip.Size = new System.Drawing.Size(32, 30);
            this.CustomAttributeQuickTip.TabIndex = 62;
            this.CustomAttributeQuickTip.TabStop = false;
            this.CustomAttributeQuickTip.Click += new System.EventHandler(this.CustomAttributeQuickTip_Click);
            // 
            // CustomAttributeIsMultiValued
            // 
            this.CustomAttributeIsMultiValued.Location = new System.Drawing.Point(129, 177);
            this.CustomAttributeIsMultiValued.Name = "CustomAttributeIsMultiValued";
            this.CustomAttributeIsMultiValued.Size = new System.Drawing.Size(50, 20);
            this.CustomAttributeIsMultiValued.TabIndex = 61;
            this.CustomAttributeIsMultiValued.ThemeName = "Material";
            this.CustomAttributeIsMultiValued.Value = false;
            // 
            // NameLabel
            // 
            this.NameLabel.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameLabel.Location = new System.Drawing.Point(32, 37);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(44, 20);
            this.NameLabel.TabIndex = 55;
            this.NameLabel.Text = "Name";
            this.NameLabel.ThemeName = "Material";
            // 
            // MultiValuedLabel
            // 
            this.MultiValuedLabel.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MultiValuedLabel.Location = new System.Drawing.Point(32, 177);
            this.MultiValuedLabel.Name = "MultiValuedLabel";
            this.MultiValuedLabel.Size = new System.Drawing.Size(84, 20);
            this.MultiValuedLabel.TabIndex = 60;
            this.MultiValuedLabel.Text = "Multi-Valued";
            this.MultiValuedLabel.ThemeName = "Material";
            // 
            // CustomAttributeDataType
            // 
            this.CustomAttributeDataType.DropDownAnimationEnabled = true;
            this.CustomAttributeDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.CustomAttributeDataType.Font = new System.Drawing.Font("Roboto", 10F);
            radListDataItem1.Selected = true;
            radListDataItem1.Text = "String";
            radListDataItem2.Text = "Boolean";
            radListDataItem3.Text = "DateTime";
            radListDataItem4.Text = "Integer";
            radListDataItem5.Text = "Large Integer";
            this.CustomAttributeDataType.Items.Add(radListDataItem1);
            this.CustomAttributeDataType.Items.Add(radListDataItem2);
            this.CustomAttributeDataType.Items.Add(radListDataItem3);
            this.CustomAttributeDataType.Items.Add(radListDataItem4);
            this.CustomAttributeDataType.Items.Add(radListDataItem5);
            this.CustomAttributeDataType.Location = new System.Drawing.Point(129, 125);
            this.CustomAttributeDataType.MaxLength = 65535;
            this.CustomAttributeDataType.Name = "CustomAttributeDataType";
            this.CustomAttributeDataType.Size = new System.Drawing.Size(149, 36);
            this.CustomAttributeDataType.TabIndex = 58;
            this.CustomAttributeDataType.Text = "String";
            this.CustomAttributeDataType.ThemeName = "Material";
            this.CustomAttributeDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CustomAttributeDataType_SelectedIndexChanged);
            // 
            // TypeLabel
            // 
            this.TypeLabel.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TypeLabel.Location = new System.Drawing.Point(32, 141);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(37, 20);
            this.TypeLabel.TabIndex = 59;
            this.TypeLabel.Text = "Type";
            this.TypeLabel.ThemeName = "Material";
            // 
            // CustomAttribute
            // 
            this.CustomAttribute.AcceptsTab = true;
            this.CustomAttribute.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CustomAttribute.HideSelection = false;
            this.CustomAttribute.Location = new System.Drawing.Point(129, 73);
            this.CustomAttribute.MaxLength = 65535;
            this.CustomAttribute.Name = "CustomAttribute";
            this.CustomAttribute.NullText = "required";
            this.CustomAttribute.Size = new System.Drawing.Size(240, 36);
            this.CustomAttribute.TabIndex = 56;
            this.CustomAttribute.ThemeName = "Material";
            this.CustomAttribute.WordWrap = false;
            // 
            // AttributeLabel
            // 
            this.AttributeLabel.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AttributeLabel.Location = new System.Drawing.Point(32, 89);
            this.AttributeLabel.Name = "AttributeLabel";
            this.AttributeLabel.Size = new System.Drawing.Size(60, 20);
            this.AttributeLabel.TabIndex = 57;
            this.AttributeLabel.Text = "Attribute";
            this.AttributeLabel.ThemeName = "Material";
            // 
            // CustomAttributeName
            // 
            this.CustomAttributeName.AcceptsTab = true;
            this.CustomAttributeName.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CustomAttributeName.HideSelection = false;
            this.CustomAttributeName.Location = new System.Drawing.Point(129, 21);
            this.CustomAttributeName.MaxLength = 65535;
            this.CustomAttributeName.Name = "CustomAttributeName";
            this.CustomAttributeName.NullText = "required";
            this.CustomAttributeName.Size = new System.Drawing.Size(240, 36);
            this.CustomAttributeName.TabIndex = 54;
            this.CustomAttributeName.ThemeName = "Material";
            this.CustomAttributeName.WordWrap = false;
            // 
            // AddMapping
            // 
            this.AcceptButton = this.Apply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(446, 353);
            this.Controls.Add(this.AttributeTypePageView);
            this.Controls.Add(this.FieldDescription);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMapping";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add a Mapping";
            this.ThemeName = "Material";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMapping_FormClosing);
            this.Load += new System.EventHandler(this.AddMapping_Load);
            ((System.ComponentModel.ISupportInitialize)(this.UserFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFieldsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeTypePageView)).EndInit();
            this.AttributeTypePageView.ResumeLayout(false);
            this.StandardAttributePage.ResumeLayout(false);
            this.StandardAttributePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription2)).EndInit();
            this.CustomAttributePage.ResumeLayout(false);
            this.CustomAttributePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeQuickTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeIsMultiValued)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MultiValuedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAttributeName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadDropDownList UserFields;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton Apply;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadLabel FieldDescription;
        private Telerik.WinControls.UI.RadPageView AttributeTypePageView;
        private Telerik.WinControls.UI.RadPageViewPage StandardAttributePage;
        private Telerik.WinControls.UI.RadPageViewPage CustomAttributePage;
        private Telerik.WinControls.UI.RadLabel NameLabel;
        private Telerik.WinControls.UI.RadLabel MultiValuedLabel;
        private Telerik.WinControls.UI.RadLabel TypeLabel;
        private Telerik.WinControls.UI.RadTextBox CustomAttribute;
        private Telerik.WinControls.UI.RadLabel AttributeLabel;
        private Telerik.WinControls.UI.RadTextBox CustomAttributeName;
        private Telerik.WinControls.UI.RadLabel FieldDescription2;
        public Telerik.WinControls.UI.RadDropDownList CustomAttributeDataType;
        public Telerik.WinControls.UI.RadToggleSwitch CustomAttributeIsMultiValued;
        private System.Windows.Forms.PictureBox CustomAttributeQuickTip;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.BindingSource UserFieldsBindingSource;
    }
}
