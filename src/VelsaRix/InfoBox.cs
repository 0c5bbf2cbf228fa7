/*
 * Modal read-only text window. ShowD puts the message into txtInfo and blocks until OK is pressed
 * or the window is closed. OK is also the AcceptButton, so Enter closes the window too.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelsaRix
{
	/// <summary>
	/// Fenêtre qui affiche un texte d'aide ou d'information en lecture seule
	/// </summary>
	public class InfoBox : Form
	{
		#region variable
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnOk;
		#endregion

		public InfoBox()
		{
			InitializeComponent();
		}

		private void OnBtnOkClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Affiche le texte dans la fenêtre modale
		/// </summary>
		public void ShowD(string strMsg)
		{
			txtInfo.Text = strMsg;
			// Puts the caret at the start with nothing selected, so a long text opens at its top.
			txtInfo.Select(0, 0);
			this.ShowDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoBox));
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtInfo
			// 
			resources.ApplyResources(this.txtInfo, "txtInfo");
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.OnBtnOkClick);
			// 
			// InfoBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AcceptButton = this.btnOk;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtInfo);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoBox";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
