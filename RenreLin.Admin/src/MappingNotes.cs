/*
 * Shows and edits the notes of one Mapping in a fixed-size dialog. The constructor builds the
 * title from the mapping's type and name, and Load copies Mapping.Notes into the multiline box.
 * Apply and Cancel close the dialog with OK or Cancel. Nothing here copies the edited text back to
 * Mapping; it stays in the public Notes box.
 */
using RenreLin.Helpers;
using RenreLin.Models;
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    public class MappingNotes : RadForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private RadButton Cancel;
        private RadButton Apply;
        public RadTextBox Notes;

        public Mapping Mapping { get; set; }

        public MappingNotes(Mapping mapping)
        {
            InitializeComponent();
            Mapping = mapping;
            // The "notification" type gets a fixed title; every other type goes through
            // ToTitleCase.
            if (Mapping.Type == "notification")
                Text = $"Notification Mapping - {Mapping.Name} Notes";
            else
                Text = $"{mapping.Type.ToTitleCase()} Mapping - {Mapping.Name} Notes";
        }

        private void MappingNotes_Load(object sender, EventArgs e)
        {
            Notes.Text = Mapping.Notes;
            Notes.Focus();
            // After Focus, the caret is put back at the start of the loaded notes.
            Notes.TextBoxElement.TextBoxItem.SelectionStart = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingNotes));
            materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            Notes = new RadTextBox();
            Cancel = new RadButton();
            Apply = new RadButton();
            ((System.ComponentModel.ISupportInitialize)Notes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Cancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Apply).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();

            Notes.Dock = DockStyle.Top;
            Notes.Location = new Point(0, 0);
            Notes.Multiline = true;
            Notes.Name = "Notes";
            Notes.RootElement.StretchVertically = true;
            Notes.ScrollBars = ScrollBars.Vertical;
            Notes.Size = new Size(560, 142);
            Notes.TabIndex = 0;
            Notes.ThemeName = "Material";

            Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Font = new Font("Microsoft Sans Serif", 10f);
            Cancel.Location = new Point(445, 172);
            Cancel.Name = "Cancel";
            Cancel.Size = new Size(94, 36);
            Cancel.TabIndex = 18;
            Cancel.Text = "Cancel";
            Cancel.ThemeName = "Material";

            Apply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Apply.DialogResult = DialogResult.OK;
            Apply.Font = new Font("Microsoft Sans Serif", 10f);
            Apply.Location = new Point(345, 172);
            Apply.Name = "Apply";
            Apply.Size = new Size(94, 36);
            Apply.TabIndex = 17;
            Apply.Text = "Apply";
            Apply.ThemeName = "Material";

            AcceptButton = Apply;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new Size(560, 220);
            Controls.Add(Cancel);
            Controls.Add(Apply);
            Controls.Add(Notes);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MappingNotes";
            RootElement.ApplyShapeToControl = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Notes";
            ThemeName = "Material";
            Load += MappingNotes_Load;

            ((System.ComponentModel.ISupportInitialize)Notes).EndInit();
            ((System.ComponentModel.ISupportInitialize)Cancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)Apply).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
