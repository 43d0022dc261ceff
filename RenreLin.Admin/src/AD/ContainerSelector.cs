/*
 * Checks the directory connection, reads the container hierarchy under the configured domain, and
 * shows it as a tree so the user can pick one container. The constructor pings the directory and
 * records the outcome in LDAPConnectionIsValid. Load then builds an ADTree, and AddChildren walks
 * it recursively to mirror each nesting level as tree nodes. Each node keeps the container's path
 * in Name and Value and its display name in Text. The selection handler reloads the container from
 * that path into Container, and every DirectoryEntry opened here uses the credentials in
 * Globals.Environment.TargetInfo.
 */
using System;
using RenreLin.ADService;
using RenreLin.Models;
using RenreLin.Models.Target.AD;
using System.DirectoryServices;
using System.Windows.Forms;
using Task = System.Threading.Tasks.Task;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.AD
{
    /// <summary>
    /// Dialog that lists every container reachable with the stored credentials as a tree. Container
    /// holds the chosen one and stays null until a node is selected.
    /// </summary>
    public class ContainerSelector : RadForm
    {
        private System.ComponentModel.IContainer components;
        private RadButton Cancel;
        private RadButton OK;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private RadTreeView ContainerTreeView;
        private RadLabel radLabel3;

        public Container Container { get; set; }
        public bool LDAPConnectionIsValid { get; set; }

        /// <summary>
        /// The check runs before the form is shown, so LDAPConnectionIsValid can be read before
        /// Load builds the tree.
        /// </summary>
        public ContainerSelector()
        {
            InitializeComponent();

            var reader = new ADReaderService(Globals.Environment);
            // The constructor waits on the ping synchronously, and only PingResultTypes.Failure
            // marks the connection invalid, so any other ping result falls through and sets the
            // flag to true.
            if (reader.PingAsync().Result.Result == PingResultTypes.Failure)
            {
                LDAPConnectionIsValid = false;
                MessageBox.Show(this,
                    "There is an issue with the LDAP connection. Please check your LDAP connection setup.",
                    "Unable to connect to Active Directory",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // The form is still fully constructed after this return, so LDAPConnectionIsValid
                // is the only lasting sign that the ping failed.
                return;
            }
            LDAPConnectionIsValid = true;
        }
        private void SelectOU_Load(object sender, EventArgs e)
        {
            // This replaces the title set in InitializeComponent, which runs earlier in the
            // constructor.
            Text = "Select a Container";
            ContainerTreeView.Nodes.Clear();

            var rootEntry = new DirectoryEntry(Globals.Environment.TargetInfo.Domain, Globals.Environment.TargetInfo.UserName, Globals.Environment.TargetInfo.Password);
            ADTree tree = null;

            // The tree is read on a worker task and waited on, so Load continues only after the
            // whole tree is read and tree is set.
            Task.Factory.StartNew(() =>
            {
                tree = new ADTree(rootEntry);
            }).Wait();

            // Children of the root become the top-level nodes; the root entry itself is not shown.
            foreach (var child in tree.ChildContainers)
            {
                // Each container is read again with the same credentials to get its display name
                // and path.
                var container = RenreLin.ADService.DomainHelper.GetContainer(new DirectoryEntry(child.RootContainer.Path, Globals.Environment.TargetInfo.UserName, Globals.Environment.TargetInfo.Password));

                // The path given to the constructor becomes the node text, but the following lines
                // overwrite Text with the display name. Name keeps the path, which the selection
                // handler reads back.
                var parent = new RadTreeNode(child.RootContainer.Path);
                parent.Name = child.RootContainer.Path;
                parent.Text = container.Name;
                parent.Value = container.Path;
                this.ContainerTreeView.Nodes.Add(parent);

                // A container with no child containers becomes a leaf node, so recursion stops at
                // that level.
                if (child.ChildContainers.Count > 0)
                {
                    AddChildren(parent, child);
                }
            }
            // Sorting is applied once, after every node has been added.
            ContainerTreeView.SortOrder = SortOrder.Ascending;
        }

        /// <summary>
        /// Recursion goes one level per nesting level, stopping where a container has no child
        /// containers.
        /// </summary>
        private void AddChildren(RadTreeNode parent, ADTree tree)
        {
            // The loop mirrors the one in Load: each child gets a node under parent, and a child
            // with, say, three child containers gets three nodes beneath it before the loop moves
            // on.
            foreach (var child in tree.ChildContainers)
            {
                var container = RenreLin.ADService.DomainHelper.GetContainer(new DirectoryEntry(child.RootContainer.Path, Globals.Environment.TargetInfo.UserName, Globals.Environment.TargetInfo.Password));

                var node = new RadTreeNode(child.RootContainer.Path);
                node.Name = child.RootContainer.Path;
                node.Text = container.Name;
                node.Value = container.Path;
                parent.Nodes.Add(node);

                if (child.ChildContainers.Count > 0)
                {
                    AddChildren(node, child);
                }
            }
        }

        /// <summary>
        /// e.Node.Name holds the path stored when the node was built, so the container is read
        /// fresh from the directory instead of being taken from the node.
        /// </summary>
        private void ContainerTreeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // Container is replaced on every selection change.
            var entry = new DirectoryEntry(e.Node.Name, Globals.Environment.TargetInfo.UserName, Globals.Environment.TargetInfo.Password);
            Container = DomainHelper.GetContainer(entry);
        }

        /// <summary>
        /// The designer also makes this the form's CancelButton with DialogResult Cancel, so Escape
        /// ends the dialog through this handler as well.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// OK carries DialogResult OK; with nothing selected it becomes Cancel, so callers see OK
        /// only when Container is set.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Close();
            if (Container == null)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK is set as AcceptButton, so pressing Enter goes through OK_Click and its null check on
        /// Container, just like clicking the button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContainerSelector));
            this.Cancel = new RadButton();
            this.OK = new RadButton();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.ContainerTreeView = new RadTreeView();
            this.radLabel3 = new RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(332, 354);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 18;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Font = new System.Drawing.Font("Roboto", 10F);
            this.OK.Location = new System.Drawing.Point(232, 354);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(94, 36);
            this.OK.TabIndex = 17;
            this.OK.Text = "OK";
            this.OK.ThemeName = "Material";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // ContainerTreeView
            // 
            this.ContainerTreeView.ItemHeight = 36;
            this.ContainerTreeView.LineColor = System.Drawing.Color.FromArgb(209, 209, 209);
            this.ContainerTreeView.LineStyle = TreeLineStyle.Solid;
            this.ContainerTreeView.Location = new System.Drawing.Point(0, 56);
            this.ContainerTreeView.Name = "ContainerTreeView";
            this.ContainerTreeView.Size = new System.Drawing.Size(440, 269);
            this.ContainerTreeView.TabIndex = 20;
            this.ContainerTreeView.ThemeName = "Material";
            this.ContainerTreeView.SelectedNodeChanged += new RadTreeView.RadTreeViewEventHandler(this.ContainerTreeView_SelectedNodeChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.AutoSize = false;
            this.radLabel3.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel3.Location = new System.Drawing.Point(12, 3);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(436, 47);
            this.radLabel3.TabIndex = 21;
            this.radLabel3.Text = "Showing all containers within the scope of your LDAP connection";
            this.radLabel3.ThemeName = "Material";
            // 
            // ContainerSelector
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(438, 402);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.ContainerTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContainerSelector";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select an Organizational Unit (OU)";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.SelectOU_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
