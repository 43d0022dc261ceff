namespace RenreLin.Admin.Troubleshoot
{
	partial class TroubleshootForm
	{
		/// <summary>
		/// One Writeback page: operation and identifier, Get shows the current record as Payload,
		/// Send writes the new value and shows the answer as Response.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
			this.ScenarioPageView = new Telerik.WinControls.UI.RadPageView();
			this.WritebackPage = new Telerik.WinControls.UI.RadPageViewPage();
			this.OperationLabel = new Telerik.WinControls.UI.RadLabel();
			this.Operation = new Telerik.WinControls.UI.RadDropDownList();
			this.IdentifierLabel = new Telerik.WinControls.UI.RadLabel();
			this.Identifier = new Telerik.WinControls.UI.RadTextBox();
			this.NewValueLabel = new Telerik.WinControls.UI.RadLabel();
			this.NewValue = new Telerik.WinControls.UI.RadTextBox();
			this.GetButton = new Telerik.WinControls.UI.RadButton();
			this.SendButton = new Telerik.WinControls.UI.RadButton();
			this.PayloadLabel = new Telerik.WinControls.UI.RadLabel();
			this.Payload = new Telerik.WinControls.UI.RadTextBox();
			this.ResponseLabel = new Telerik.WinControls.UI.RadLabel();
			this.Response = new Telerik.WinControls.UI.RadTextBox();
			this.SuspendLayout();
			// 
			// OperationLabel, Operation
			// 
			this.OperationLabel.Location = new System.Drawing.Point(12, 14);
			this.OperationLabel.Text = "Operation";
			this.Operation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.Operation.Location = new System.Drawing.Point(150, 12);
			this.Operation.Size = new System.Drawing.Size(300, 24);
			// 
			// IdentifierLabel, Identifier
			// 
			this.IdentifierLabel.Location = new System.Drawing.Point(12, 48);
			this.Identifier.Location = new System.Drawing.Point(150, 46);
			this.Identifier.Size = new System.Drawing.Size(300, 24);
			// 
			// NewValueLabel, NewValue
			// 
			this.NewValueLabel.Location = new System.Drawing.Point(12, 82);
			this.NewValueLabel.Text = "New value";
			this.NewValue.Location = new System.Drawing.Point(150, 80);
			this.NewValue.Size = new System.Drawing.Size(300, 24);
			// 
			// GetButton, SendButton
			// 
			this.GetButton.Location = new System.Drawing.Point(460, 12);
			this.GetButton.Size = new System.Drawing.Size(94, 36);
			this.GetButton.Text = "Get";
			this.GetButton.Click += new System.EventHandler(this.GetButton_Click);
			this.SendButton.Enabled = false;
			this.SendButton.Location = new System.Drawing.Point(460, 72);
			this.SendButton.Size = new System.Drawing.Size(94, 36);
			this.SendButton.Text = "Send";
			this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
			// 
			// PayloadLabel, Payload
			// 
			this.PayloadLabel.Location = new System.Drawing.Point(12, 120);
			this.PayloadLabel.Text = "Payload";
			this.Payload.Location = new System.Drawing.Point(12, 144);
			this.Payload.Multiline = true;
			this.Payload.ReadOnly = true;
			this.Payload.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.Payload.Size = new System.Drawing.Size(660, 220);
			// 
			// ResponseLabel, Response
			// 
			this.ResponseLabel.Location = new System.Drawing.Point(12, 374);
			this.ResponseLabel.Text = "Response";
			this.Response.Location = new System.Drawing.Point(12, 398);
			this.Response.Multiline = true;
			this.Response.ReadOnly = true;
			this.Response.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.Response.Size = new System.Drawing.Size(660, 100);
			// 
			// WritebackPage
			// 
			this.WritebackPage.Controls.Add(this.OperationLabel);
			this.WritebackPage.Controls.Add(this.Operation);
			this.WritebackPage.Controls.Add(this.IdentifierLabel);
			this.WritebackPage.Controls.Add(this.Identifier);
			this.WritebackPage.Controls.Add(this.NewValueLabel);
			this.WritebackPage.Controls.Add(this.NewValue);
			this.WritebackPage.Controls.Add(this.GetButton);
			this.WritebackPage.Controls.Add(this.SendButton);
			this.WritebackPage.Controls.Add(this.PayloadLabel);
			this.WritebackPage.Controls.Add(this.Payload);
			this.WritebackPage.Controls.Add(this.ResponseLabel);
			this.WritebackPage.Controls.Add(this.Response);
			this.WritebackPage.Name = "WritebackPage";
			this.WritebackPage.Text = "Writeback";
			// 
			// ScenarioPageView
			// 
			this.ScenarioPageView.Controls.Add(this.WritebackPage);
			this.ScenarioPageView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScenarioPageView.Name = "ScenarioPageView";
			this.ScenarioPageView.SelectedPage = this.WritebackPage;
			// 
			// TroubleshootForm
			// 
			this.ClientSize = new System.Drawing.Size(700, 560);
			this.Controls.Add(this.ScenarioPageView);
			this.Name = "TroubleshootForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
