using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Z.Expressions;
using RenreLin.Models;
using System.Security.Policy;
using Microsoft.Win32.TaskScheduler;
using RenreLin.ProcessLogging;
using RenreLin.Helpers;
using RenreLin.Store;
using RenreLin.ADService;
using CsvHelper;
using CsvHelper.Configuration;

namespace RenreLin.Admin
{
    public class IdentityMapping : RadForm
    {
        private System.ComponentModel.IContainer components;

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        public BindingList<IdentityExpression> IdentityExpressions { get; set; }
        public IdentityExpression SelectedIdentityExpression { get; set; }
        public string Mode { get; set; }
        private RadButton Cancel;
        private RadButton Apply;
        private RadGridView IdentityExpressionsGridView;
        private RadButton Add;
        private RadButton Remove;
        private RadButton MoveUp;
        private RadButton MoveDown;
        private RadButton Help;
        private RadToggleSwitch AllowSAMAccountNameFormat;
        private RadLabel AllowSAMAccountNameFormatLabel;
        private RadToggleSwitch AllowCNFormat;
        private RadLabel AllowCNFormatLabel;
        private BindingSource IdentityExpressionsBindingSource;

        public IdentityMapping(Mapping mapping)
        {
            InitializeComponent();

            // Create a copy to use
            IdentityExpressions = new BindingList<IdentityExpression>();

            foreach (var item in mapping.Identities)
            {
                var identityExpression = new IdentityExpression
                {
                    Expression = item.Expression,
                    Expression2 = item.Expression2,
                    Expression3 = item.Expression3
                };

                IdentityExpressions.Add(identityExpression);
            }
            
            IdentityExpressionsGridView.MasterView.TableHeaderRow.Height = 40;

            var sameAMAccountNameFormats = IdentityExpressions.Where(x => !string.IsNullOrEmpty(x.Expression2)).ToList();
            AllowSAMAccountNameFormat.Value = sameAMAccountNameFormats.Count > 0;

            var sameCNFormats = IdentityExpressions.Where(x => !string.IsNullOrEmpty(x.Expression3)).ToList();
            AllowCNFormat.Value = sameCNFormats.Count > 0;

            SetMode();
        }


        private void IdentityMapping_Load(object sender, EventArgs e)
        {
            IdentityExpressionsBindingSource.DataSource = IdentityExpressions;
        }

        private void SetMode()
        {
            var showUserPrincipalNameFormat = AllowSAMAccountNameFormat.Value;
            var showSAMAccountNameFormat = AllowCNFormat.Value;

            if (Globals.Environment.TargetType == "entra")
            {
                this.Text = "User Logon Name (userPrincipalName)";

                AllowSAMAccountNameFormat.Visible = AllowSAMAccountNameFormatLabel.Visible = false;
                AllowCNFormat.Visible = AllowCNFormatLabel.Visible = false;
                showUserPrincipalNameFormat = false;
                showSAMAccountNameFormat = false;

                this.Height = 500;
            }
            else
            {
                this.Text = "User Logon Name (userPrincipalName, sAMAccountName & cn)";

                AllowSAMAccountNameFormat.Visible = AllowSAMAccountNameFormatLabel.Visible = true;
                AllowCNFormat.Visible = AllowCNFormatLabel.Visible = true;

                this.Height = 563;
            }

            if (showUserPrincipalNameFormat == false && showSAMAccountNameFormat == false)
            {
                Mode = "singleExpression";

                IdentityExpressionsGridView.ShowColumnHeaders = false;
                IdentityExpressionsGridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

                IdentityExpressionsGridView.Columns["sAMAccountNameExpression"].IsVisible = false;
                IdentityExpressionsGridView.Columns["cnExpression"].IsVisible = false;
            }
            else
            {
                Mode = "multipleExpressions";

                IdentityExpressionsGridView.ShowColumnHeaders = true;
                IdentityExpressionsGridView.Columns["sAMAccountNameExpression"].IsVisible = showUserPrincipalNameFormat;
                if (showUserPrincipalNameFormat)
                {
                    IdentityExpressionsGridView.Columns["sAMAccountNameExpression"].Width = 300;
                }
                IdentityExpressionsGridView.Columns["cnExpression"].IsVisible = showSAMAccountNameFormat;
                if (showSAMAccountNameFormat)
                {
                    IdentityExpressionsGridView.Columns["cnExpression"].Width = 300;
                }

                IdentityExpressionsGridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            }
        }

        private void AllowSAMAccountNameFormat_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            SetMode();
        }

        private void AllowCNFormat_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            SetMode();
        }

        private void MoveUp_Click(object sender, System.EventArgs e)
        {
            if (SelectedIdentityExpression != null)
            {
                IdentityExpressions.MoveUpList(SelectedIdentityExpression);
                SetSelectedRow();
            }
        }

        private void MoveDown_Click(object sender, System.EventArgs e)
        {
            if (SelectedIdentityExpression != null)
            {
                IdentityExpressions.MoveDownList(SelectedIdentityExpression);
                SetSelectedRow();
            }
        }

        private void SetSelectedRow()
        {
            if (SelectedIdentityExpression == null) { return; }

            var index = IdentityExpressions.IndexOf(SelectedIdentityExpression);

            IdentityExpressionsGridView.CurrentRow = null;
            IdentityExpressionsGridView.Rows[index].IsSelected = true;
        }

        private void Add_Click(object sender, System.EventArgs e)
        {
            var identityExpression = new IdentityExpression {Expression = "Person.FirstName + '.' + Person.LastName"};
            IdentityExpressions.Add(identityExpression);
            SelectedIdentityExpression = identityExpression;

            SetSelectedRow();
            SetExpression();
        }

        private void SetExpression()
        {
        }

        private void Validate_Click(object sender, System.EventArgs e)
        {
            IsValidExpression(SelectedIdentityExpression, true);
        }

        private bool IsValidExpression(IdentityExpression identityExpression, bool showMessages = true)
        {
            if (identityExpression != null)
            {
                if (string.IsNullOrWhiteSpace(identityExpression.Expression))
                {
                    if (showMessages) { MessageBox.Show(this, "The logon name expression can't be an empty value.", "Invalid Expression", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                    return false;
                }

                var mainExpressionEvaluation = ExpressionHelper.IsValidStringExpression(identityExpression.Expression, Globals.Employee);
                var sAMAccountNameEvaluation = ExpressionHelper.IsValidStringExpression(identityExpression.Expression2, Globals.Employee);
                var cnEvaluation = ExpressionHelper.IsValidStringExpression(identityExpression.Expression3, Globals.Employee);

                if (string.IsNullOrEmpty(mainExpressionEvaluation) && string.IsNullOrEmpty(sAMAccountNameEvaluation) && string.IsNullOrEmpty(cnEvaluation))
                {
                    if (showMessages) { MessageBox.Show(this, "The logon name expression is valid.", "Valid Expression", MessageBoxButtons.OK, MessageBoxIcon.Information); }

                    return true;
                }
                else
                {
                    if (showMessages) { MessageBox.Show(this, "The logon name expression is not valid.", "Invalid Expression", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private void Remove_Click(object sender, System.EventArgs e)
        {
            if (SelectedIdentityExpression == null) { return; }

            var result = MessageBox.Show(this, "Are you sure that you want to remove this logon name expression?", "Remove Logon Name Expression", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                IdentityExpressions.Remove(SelectedIdentityExpression);
                SelectedIdentityExpression = null;
                IdentityExpressionsGridView.MasterTemplate.Refresh();

                if (IdentityExpressionsGridView.SelectedRows.Count > 0)
                {
                    SelectedIdentityExpression = (IdentityExpression)IdentityExpressionsGridView.SelectedRows[0].DataBoundItem;
                }
            }
        }

        private void IdentityExpressionsGridView_CellClick(object sender, GridViewCellEventArgs e)
        {
            SelectedIdentityExpression = (IdentityExpression)IdentityExpressionsGridView.CurrentCell.RowInfo.DataBoundItem;
            SetExpression();
        }

        private void Help_Click(object sender, EventArgs e)
        {
            var sourceType = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            var targetType = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";

            var uri = $"https://docs.example/guide/linking?source={sourceType}&target={targetType}";

            System.Diagnostics.Process.Start(uri);
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            if (IdentityExpressions == null || IdentityExpressions.Count == 0)
            {
                MessageBox.Show(this, "At least one logon name expression is required. Please add a logon name expression and try again.", "Missing Logon Name Expression", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.None;
                return;
            }

            foreach (var identity in IdentityExpressions)
            {
                if (AllowSAMAccountNameFormat.Value == false) { identity.Expression2 = null; }
                if (AllowCNFormat.Value == false) { identity.Expression3 = null; }

                if (IsValidExpression(identity, false) == false)
                {
                    MessageBox.Show(this, "One of your logon name expressions is invalid. Please review them and try again.", "Invalid Logon Name Expressions", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            Close();
        }

        private void IdentityExpressionsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null) { return; }

            SelectedIdentityExpression = (IdentityExpression)IdentityExpressionsGridView.CurrentCell.RowInfo.DataBoundItem;

            if (SelectedIdentityExpression == null) { return; }

            var columnName = ((GridCellElement)sender).ColumnInfo.Name;
            var expression = SelectedIdentityExpression.Expression;
            var title = "Set the userPrincipalName, sAMAccountName and cn to use when provisioning a user";

            if (Mode == "multipleExpressions")
            {
                switch (columnName)
                {
                    case "userPrincipalNameExpression":
                        expression = SelectedIdentityExpression.Expression;
                        title = "Set the userPrincipalName to use when provisioning a user";
                        break;
                    case "sAMAccountNameExpression":
                        expression = SelectedIdentityExpression.Expression2;
                        title = "Set the sAMAccountName to use when provisioning a user";
                        break;
                    case "cnExpression":
                        expression = SelectedIdentityExpression.Expression3;
                        title = "Set the cn to use when provisioning a user";
                        break;
                    default:
                        break;
                }
            }

            var mapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, "Identity", "Identity", expression);

            var expressionBuilder = new SimpleExpressionMapping(Globals.Environment.SourceType, Globals.Environment.TargetType, mapping, null, null);
            expressionBuilder.AllowConditionalExpression = false;
            expressionBuilder.ExpressionTitle = title;
            DialogResult result = expressionBuilder.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                if (Mode == "multipleExpressions")
                {
                    switch (columnName)
                    {
                        case "userPrincipalNameExpression":
                            SelectedIdentityExpression.Expression = expressionBuilder.Mapping.Expression;
                            break;
                        case "sAMAccountNameExpression":
                            SelectedIdentityExpression.Expression2 = expressionBuilder.Mapping.Expression;
                            break;
                        case "cnExpression":
                            SelectedIdentityExpression.Expression3 = expressionBuilder.Mapping.Expression;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    SelectedIdentityExpression.Expression = expressionBuilder.Mapping.Expression;
                }

                IdentityExpressionsGridView.MasterTemplate.Refresh();
            }
        }

        private void AllowSAMAccountNameFormat_ValueChanged(object sender, EventArgs e)
        {
            SetMode();
        }

        private void radToggleSwitch1_ValueChanged(object sender, EventArgs e)
        {
            SetMode();
        }

        #region "Windows Generated Designer Code"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Telerik.WinControls.UI.GridViewTextBoxColumn GridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn GridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn GridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.TableViewDefinition TableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentityMapping));
			this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
			this.Cancel = new Telerik.WinControls.UI.RadButton();
			this.Apply = new Telerik.WinControls.UI.RadButton();
			this.IdentityExpressionsGridView = new Telerik.WinControls.UI.RadGridView();
			this.IdentityExpressionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.Add = new Telerik.WinControls.UI.RadButton();
			this.Remove = new Telerik.WinControls.UI.RadButton();
			this.MoveUp = new Telerik.WinControls.UI.RadButton();
			this.MoveDown = new Telerik.WinControls.UI.RadButton();
			this.Help = new Telerik.WinControls.UI.RadButton();
			this.AllowSAMAccountNameFormat = new Telerik.WinControls.UI.RadToggleSwitch();
			this.AllowSAMAccountNameFormatLabel = new Telerik.WinControls.UI.RadLabel();
			this.AllowCNFormatLabel = new Telerik.WinControls.UI.RadLabel();
			this.AllowCNFormat = new Telerik.WinControls.UI.RadToggleSwitch();
			((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IdentityExpressionsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IdentityExpressionsGridView.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IdentityExpressionsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Add)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Remove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MoveUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MoveDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Help)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowSAMAccountNameFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowSAMAccountNameFormatLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowCNFormatLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowCNFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			this.Cancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
			this.Cancel.Location = new System.Drawing.Point(625, 478);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(94, 36);
			this.Cancel.TabIndex = 18;
			this.Cancel.Text = "Cancel";
			this.Cancel.ThemeName = "Material";
			// 
			// Apply
			// 
			this.Apply.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Apply.Font = new System.Drawing.Font("Roboto", 10F);
			this.Apply.Location = new System.Drawing.Point(525, 478);
			this.Apply.Name = "Apply";
			this.Apply.Size = new System.Drawing.Size(94, 36);
			this.Apply.TabIndex = 17;
			this.Apply.Text = "Apply";
			this.Apply.ThemeName = "Material";
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			// 
			// IdentityExpressionsGridView
			// 
			this.IdentityExpressionsGridView.AutoScroll = true;
			this.IdentityExpressionsGridView.BackColor = System.Drawing.Color.White;
			this.IdentityExpressionsGridView.Cursor = System.Windows.Forms.Cursors.Default;
			this.IdentityExpressionsGridView.Dock = System.Windows.Forms.DockStyle.Top;
			this.IdentityExpressionsGridView.Font = new System.Drawing.Font("Roboto", 10F);
			this.IdentityExpressionsGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.IdentityExpressionsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.IdentityExpressionsGridView.Location = new System.Drawing.Point(0, 0);
			// 
			// IdentityExpressionsGridView
			// 
			this.IdentityExpressionsGridView.MasterTemplate.AllowAddNewRow = false;
			this.IdentityExpressionsGridView.MasterTemplate.AllowColumnChooser = false;
			this.IdentityExpressionsGridView.MasterTemplate.AllowColumnReorder = false;
			this.IdentityExpressionsGridView.MasterTemplate.AllowDeleteRow = false;
			this.IdentityExpressionsGridView.MasterTemplate.AllowDragToGroup = false;
			this.IdentityExpressionsGridView.MasterTemplate.AllowEditRow = false;
			this.IdentityExpressionsGridView.MasterTemplate.AutoGenerateColumns = false;
			GridViewTextBoxColumn1.AllowGroup = false;
			GridViewTextBoxColumn1.AllowSort = false;
			GridViewTextBoxColumn1.EnableExpressionEditor = false;
			GridViewTextBoxColumn1.FieldName = "Expression";
			GridViewTextBoxColumn1.HeaderText = "userPrincipalName";
			GridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			GridViewTextBoxColumn1.Name = "userPrincipalNameExpression";
			GridViewTextBoxColumn1.VisibleInColumnChooser = false;
			GridViewTextBoxColumn1.Width = 381;
			GridViewTextBoxColumn2.AllowGroup = false;
			GridViewTextBoxColumn2.AllowSort = false;
			GridViewTextBoxColumn2.EnableExpressionEditor = false;
			GridViewTextBoxColumn2.FieldName = "Expression2";
			GridViewTextBoxColumn2.HeaderText = "sAMAccountName";
			GridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			GridViewTextBoxColumn2.Name = "sAMAccountNameExpression";
			GridViewTextBoxColumn2.VisibleInColumnChooser = false;
			GridViewTextBoxColumn2.Width = 277;
			GridViewTextBoxColumn3.AllowGroup = false;
			GridViewTextBoxColumn3.AllowSort = false;
			GridViewTextBoxColumn3.EnableExpressionEditor = false;
			GridViewTextBoxColumn3.FieldName = "Expression3";
			GridViewTextBoxColumn3.HeaderText = "cn";
			GridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			GridViewTextBoxColumn3.Name = "cnExpression";
			GridViewTextBoxColumn3.VisibleInColumnChooser = false;
			GridViewTextBoxColumn3.Width = 53;
			this.IdentityExpressionsGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            GridViewTextBoxColumn1,
            GridViewTextBoxColumn2,
            GridViewTextBoxColumn3});
			this.IdentityExpressionsGridView.MasterTemplate.DataSource = this.IdentityExpressionsBindingSource;
			this.IdentityExpressionsGridView.MasterTemplate.EnableGrouping = false;
			this.IdentityExpressionsGridView.MasterTemplate.EnableSorting = false;
			this.IdentityExpressionsGridView.MasterTemplate.ViewDefinition = TableViewDefinition1;
			this.IdentityExpressionsGridView.Name = "IdentityExpressionsGridView";
			this.IdentityExpressionsGridView.ReadOnly = true;
			this.IdentityExpressionsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.IdentityExpressionsGridView.ShowGroupPanel = false;
			this.IdentityExpressionsGridView.Size = new System.Drawing.Size(731, 325);
			this.IdentityExpressionsGridView.TabIndex = 19;
			this.IdentityExpressionsGridView.ThemeName = "Material";
			this.IdentityExpressionsGridView.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.IdentityExpressionsGridView_CellClick);
			this.IdentityExpressionsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.IdentityExpressionsGridView_CellDoubleClick);
			// 
			// Add
			// 
			this.Add.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.Add.Font = new System.Drawing.Font("Roboto", 10F);
			this.Add.Image = global::RenreLin.Admin.Properties.Resources.add;
			this.Add.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Add.Location = new System.Drawing.Point(15, 346);
			this.Add.Name = "Add";
			this.Add.Size = new System.Drawing.Size(36, 36);
			this.Add.TabIndex = 20;
			this.Add.ThemeName = "Material";
			this.Add.Click += new System.EventHandler(this.Add_Click);
			// 
			// Remove
			// 
			this.Remove.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.Remove.Font = new System.Drawing.Font("Roboto", 10F);
			this.Remove.Image = global::RenreLin.Admin.Properties.Resources.remove;
			this.Remove.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Remove.Location = new System.Drawing.Point(57, 346);
			this.Remove.Name = "Remove";
			this.Remove.Size = new System.Drawing.Size(36, 36);
			this.Remove.TabIndex = 21;
			this.Remove.ThemeName = "Material";
			this.Remove.Click += new System.EventHandler(this.Remove_Click);
			// 
			// MoveUp
			// 
			this.MoveUp.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.MoveUp.Font = new System.Drawing.Font("Roboto", 10F);
			this.MoveUp.Image = global::RenreLin.Admin.Properties.Resources.move_up;
			this.MoveUp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.MoveUp.Location = new System.Drawing.Point(99, 346);
			this.MoveUp.Name = "MoveUp";
			this.MoveUp.Size = new System.Drawing.Size(36, 36);
			this.MoveUp.TabIndex = 23;
			this.MoveUp.ThemeName = "Material";
			this.MoveUp.Click += new System.EventHandler(this.MoveUp_Click);
			// 
			// MoveDown
			// 
			this.MoveDown.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.MoveDown.Font = new System.Drawing.Font("Roboto", 10F);
			this.MoveDown.Image = global::RenreLin.Admin.Properties.Resources.move_down;
			this.MoveDown.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.MoveDown.Location = new System.Drawing.Point(141, 346);
			this.MoveDown.Name = "MoveDown";
			this.MoveDown.Size = new System.Drawing.Size(36, 36);
			this.MoveDown.TabIndex = 22;
			this.MoveDown.ThemeName = "Material";
			this.MoveDown.Click += new System.EventHandler(this.MoveDown_Click);
			// 
			// Help
			// 
			this.Help.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.Help.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.Help.Font = new System.Drawing.Font("Roboto", 10F);
			this.Help.Image = global::RenreLin.Admin.Properties.Resources.help_green;
			this.Help.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Help.Location = new System.Drawing.Point(15, 478);
			this.Help.Name = "Help";
			this.Help.Size = new System.Drawing.Size(36, 36);
			this.Help.TabIndex = 31;
			this.Help.Text = "radButton2";
			this.Help.ThemeName = "Material";
			this.Help.Click += new System.EventHandler(this.Help_Click);
			// 
			// AllowSAMAccountNameFormat
			// 
			this.AllowSAMAccountNameFormat.Location = new System.Drawing.Point(15, 408);
			this.AllowSAMAccountNameFormat.Name = "AllowSAMAccountNameFormat";
			this.AllowSAMAccountNameFormat.Size = new System.Drawing.Size(50, 20);
			this.AllowSAMAccountNameFormat.TabIndex = 34;
			this.AllowSAMAccountNameFormat.ThemeName = "Material";
			this.AllowSAMAccountNameFormat.ValueChanged += new System.EventHandler(this.AllowSAMAccountNameFormat_ValueChanged);
			// 
			// AllowSAMAccountNameFormatLabel
			// 
			this.AllowSAMAccountNameFormatLabel.Location = new System.Drawing.Point(82, 409);
			this.AllowSAMAccountNameFormatLabel.Name = "AllowSAMAccountNameFormatLabel";
			this.AllowSAMAccountNameFormatLabel.Size = new System.Drawing.Size(379, 21);
			this.AllowSAMAccountNameFormatLabel.TabIndex = 35;
			this.AllowSAMAccountNameFormatLabel.Text = "Use a different format for the sAMAccountName attribute";
			this.AllowSAMAccountNameFormatLabel.ThemeName = "Material";
			// 
			// AllowCNFormatLabel
			// 
			this.AllowCNFormatLabel.Location = new System.Drawing.Point(82, 436);
			this.AllowCNFormatLabel.Name = "AllowCNFormatLabel";
			this.AllowCNFormatLabel.Size = new System.Drawing.Size(273, 21);
			this.AllowCNFormatLabel.TabIndex = 37;
			this.AllowCNFormatLabel.Text = "Use a different format for the cn attribute";
			this.AllowCNFormatLabel.ThemeName = "Material";
			// 
			// AllowCNFormat
			// 
			this.AllowCNFormat.Location = new System.Drawing.Point(15, 435);
			this.AllowCNFormat.Name = "AllowCNFormat";
			this.AllowCNFormat.Size = new System.Drawing.Size(50, 20);
			this.AllowCNFormat.TabIndex = 36;
			this.AllowCNFormat.ThemeName = "Material";
			this.AllowCNFormat.ValueChanged += new System.EventHandler(this.radToggleSwitch1_ValueChanged);
			// 
			// IdentityMapping
			// 
			this.AcceptButton = this.Apply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(731, 526);
			this.Controls.Add(this.AllowCNFormatLabel);
			this.Controls.Add(this.AllowCNFormat);
			this.Controls.Add(this.AllowSAMAccountNameFormatLabel);
			this.Controls.Add(this.AllowSAMAccountNameFormat);
			this.Controls.Add(this.Help);
			this.Controls.Add(this.Remove);
			this.Controls.Add(this.MoveUp);
			this.Controls.Add(this.MoveDown);
			this.Controls.Add(this.Add);
			this.Controls.Add(this.IdentityExpressionsGridView);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Apply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IdentityMapping";
			this.RootElement.ApplyShapeToControl = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User Logon Name (userPrincipalName, sAMAccountName & cn)";
			this.ThemeName = "Material";
			this.Load += new System.EventHandler(this.IdentityMapping_Load);
			((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IdentityExpressionsGridView.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IdentityExpressionsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IdentityExpressionsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Add)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Remove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MoveUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MoveDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Help)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowSAMAccountNameFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowSAMAccountNameFormatLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowCNFormatLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AllowCNFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
	}
}
