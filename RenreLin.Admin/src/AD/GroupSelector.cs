using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenreLin.ADService;
using RenreLin.Models;
using RenreLin.Models.Target;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.AD
{
    /// <summary>
    /// Picks an Active Directory group that has no mapping yet. The groups are read when the
    /// dialog is built; TargetConnectionIsValid is false when they could not be read.
    /// </summary>
    public class GroupSelector : RadForm
    {
        private readonly ListBox Groups = new ListBox();

        /// <summary>
        /// False when the directory could not be read; the dialog then need not be shown.
        /// </summary>
        public bool TargetConnectionIsValid { get; }

        /// <summary>
        /// The group chosen, after OK.
        /// </summary>
        public Group SelectedGroup => Groups.SelectedItem as Group;

        public GroupSelector(BindingList<Mapping> existingMappings)
        {
            Text = "Select a Group";
            ClientSize = new Size(520, 460);
            StartPosition = FormStartPosition.CenterParent;

            Groups.DisplayMember = "Name";
            Groups.Location = new Point(12, 12);
            Groups.Size = new Size(496, 388);
            Groups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Groups.DoubleClick += (sender, e) => { if (SelectedGroup != null) { DialogResult = DialogResult.OK; } };
            var ok = new RadButton { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(314, 412), Size = new Size(94, 36) };
            var cancel = new RadButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(414, 412), Size = new Size(94, 36) };
            Controls.AddRange(new Control[] { Groups, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            List<Group> groups = GroupHelper.GetGroups(Globals.Environment.TargetInfo);
            if (groups == null)
            {
                MessageBox.Show("There is an issue with the LDAP connection. Please check your LDAP connection setup.", "Unable to connect to Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            TargetConnectionIsValid = true;

            // A mapping's GroupId is the group's SID, or its DN for mappings stored the older way.
            var mapped = existingMappings.Select(m => m.GroupId).ToList();
            Groups.Items.AddRange(groups.Where(g => !mapped.Contains(g.GroupId) && !mapped.Contains(g.DistinguishedName)).ToArray());
        }
    }
}
