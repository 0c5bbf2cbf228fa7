/*
 * Modal settings dialog for the mail and calculation values held in Global. The constructor copies
 * each Global value into its control. OnBtnOkClick parses the three numeric fields and stops at
 * the first failure. Only when all three parse does it write every value back to Global, raise
 * ConfigModified and record success for ShowD to return. Cancel, or closing the window any other
 * way, leaves Global untouched and makes ShowD return false. Errors go to the red, read-only
 * txtInfo box while the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelsaRix
{
	/// <summary>
	/// Fenêtre de configuration : paramètres SMTP et de calcul gardés par Global
	/// </summary>
	public class ConfigBox : Form
	{
		#region variable
		/// <summary>
		/// Set to true only at the very end of a successful OK. ShowD returns it once the modal
		/// loop ends, which is how a saved close is told apart from Cancel or the close box.
		/// </summary>
		private bool m_bOk;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grbMail;
		private System.Windows.Forms.Label lblMailServer;
		private System.Windows.Forms.TextBox txtMailServer;
		private System.Windows.Forms.Label lblMailPort;
		private System.Windows.Forms.TextBox txtMailPort;
		private System.Windows.Forms.CheckBox chkEnableSsl;
		private System.Windows.Forms.Label lblMailUser;
		private System.Windows.Forms.TextBox txtMailUser;
		private System.Windows.Forms.Label lblServerPassword;
		private System.Windows.Forms.TextBox txtServerPassword;
		private System.Windows.Forms.CheckBox chkSavePassword;
		private System.Windows.Forms.Label lblMailFrom;
		private System.Windows.Forms.TextBox txtMailFrom;
		private System.Windows.Forms.Label lblMailTo;
		private System.Windows.Forms.TextBox txtMailTo;
		private System.Windows.Forms.Label lblMailCc;
		private System.Windows.Forms.TextBox txtMailCc;
		private System.Windows.Forms.GroupBox grbCalcolo;
		private System.Windows.Forms.Label lblCoeffCalcolo;
		private System.Windows.Forms.TextBox txtCoeffCalcolo;
		private System.Windows.Forms.CheckBox chkForzaConOreFrigo;
		private System.Windows.Forms.Label lblNoteMaxLenght;
		private System.Windows.Forms.TextBox txtNoteMaxLenght;
		private System.Windows.Forms.CheckBox chkModeDebug;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnAnnuler;
		#endregion

		public ConfigBox()
		{
			// The controls exist only after InitializeComponent, so the Global values are copied
			// in afterwards. Numbers are written with ToString in the current culture, the same
			// culture the TryParse calls on OK read with, so an unedited value such as 57.5 parses
			// back unchanged.
			InitializeComponent();
			txtInfo.ForeColor = Color.Red;
			m_bOk = false;

			txtMailServer.Text = Global.MailServer;
			txtMailPort.Text = Global.MailPort.ToString();
			chkEnableSsl.Checked = Global.EnableSsl;
			txtMailUser.Text = Global.MailUser;
			txtServerPassword.Text = Global.ServerPassword;
			chkSavePassword.Checked = Global.SavePassword;
			txtMailFrom.Text = Global.MailFrom;
			txtMailTo.Text = Global.MailTo;
			txtMailCc.Text = Global.MailCc;
			txtCoeffCalcolo.Text = Global.CoeffCalcolo.ToString();
			chkForzaConOreFrigo.Checked = Global.ForzaConOreFrigo;
			txtNoteMaxLenght.Text = Global.NoteMaxLenght.ToString();
			chkModeDebug.Checked = Global.ModeDebug;
		}

		#region Event OnBtn
		/// <summary>
		/// Les nombres sont vérifiés avant d'écrire quoi que ce soit dans Global ; une erreur
		/// laisse la fenêtre ouverte avec son message.
		/// </summary>
		private void OnBtnOkClick(object sender, EventArgs e)
		{
			ushort nPort;
			int nNoteMaxLenght;
			double dblCoeff;

			// Checks run in the order port, coefficient, note length, and return at the first
			// failure, so only one message shows at a time. UInt16 parsing already rejects
			// negatives and anything above 65535, and the <= 0 test adds port 0, so "70000", "-1"
			// and "0" all fail.
			if (!UInt16.TryParse(txtMailPort.Text, out nPort) || nPort <= 0)
			{
				txtInfo.Text = Global.RmStrings.GetString("MsgErrFormatNonOk") + " " + lblMailPort.Text;
				return;
			}
			// The coefficient must be strictly greater than zero. It is parsed in the current
			// culture, so its decimal separator must be that culture's.
			if (!Double.TryParse(txtCoeffCalcolo.Text, out dblCoeff) || dblCoeff <= 0)
			{
				txtInfo.Text = Global.RmStrings.GetString("MsgErrCoeffCalcul");
				return;
			}
			// The note length must be a whole number of at least 1, so "0", "2.5" and an empty box
			// are all refused.
			if (!Int32.TryParse(txtNoteMaxLenght.Text, out nNoteMaxLenght) || nNoteMaxLenght <= 0)
			{
				txtInfo.Text = Global.RmStrings.GetString("MsgErrFormatNonOk") + " " + lblNoteMaxLenght.Text;
				return;
			}

			// Reached only when all three numbers parsed. The parsed numbers are stored rather
			// than their text, so "2525" goes in as 2525. Text fields are copied exactly as typed,
			// empty ones included.
			Global.MailServer = txtMailServer.Text;
			Global.MailPort = nPort;
			Global.EnableSsl = chkEnableSsl.Checked;
			Global.MailUser = txtMailUser.Text;
			Global.ServerPassword = txtServerPassword.Text;
			Global.SavePassword = chkSavePassword.Checked;
			Global.MailFrom = txtMailFrom.Text;
			Global.MailTo = txtMailTo.Text;
			Global.MailCc = txtMailCc.Text;
			Global.CoeffCalcolo = dblCoeff;
			Global.ForzaConOreFrigo = chkForzaConOreFrigo.Checked;
			Global.NoteMaxLenght = nNoteMaxLenght;
			Global.ModeDebug = chkModeDebug.Checked;
			//! Exit écrit le fichier config seulement si ce flag est levé
			Global.ConfigModified = true;

			// Must be set before Close, because ShowD reads the flag as soon as ShowDialog
			// returns.
			m_bOk = true;
			Close();
		}

		private void OnBtnAnnulerClick(object sender, EventArgs e)
		{
			// Nothing is written to Global, and m_bOk stays false.
			Close();
		}
		#endregion

		#region Méthode public
		/// <summary>
		/// Affiche la fenêtre ; true seulement si OK a enregistré les valeurs dans Global
		/// </summary>
		public bool ShowD()
		{
			// ShowDialog blocks until the window closes. The result comes from m_bOk, not from a
			// DialogResult, because neither button sets one.
			this.ShowDialog();
			return m_bOk;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and hooks the two button handlers. Texts, sizes and positions come
		/// from the form's resources for the current UI culture.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigBox));
			this.grbMail = new System.Windows.Forms.GroupBox();
			this.lblMailServer = new System.Windows.Forms.Label();
			this.txtMailServer = new System.Windows.Forms.TextBox();
			this.lblMailPort = new System.Windows.Forms.Label();
			this.txtMailPort = new System.Windows.Forms.TextBox();
			this.chkEnableSsl = new System.Windows.Forms.CheckBox();
			this.lblMailUser = new System.Windows.Forms.Label();
			this.txtMailUser = new System.Windows.Forms.TextBox();
			this.lblServerPassword = new System.Windows.Forms.Label();
			this.txtServerPassword = new System.Windows.Forms.TextBox();
			this.chkSavePassword = new System.Windows.Forms.CheckBox();
			this.lblMailFrom = new System.Windows.Forms.Label();
			this.txtMailFrom = new System.Windows.Forms.TextBox();
			this.lblMailTo = new System.Windows.Forms.Label();
			this.txtMailTo = new System.Windows.Forms.TextBox();
			this.lblMailCc = new System.Windows.Forms.Label();
			this.txtMailCc = new System.Windows.Forms.TextBox();
			this.grbCalcolo = new System.Windows.Forms.GroupBox();
			this.lblCoeffCalcolo = new System.Windows.Forms.Label();
			this.txtCoeffCalcolo = new System.Windows.Forms.TextBox();
			this.chkForzaConOreFrigo = new System.Windows.Forms.CheckBox();
			this.lblNoteMaxLenght = new System.Windows.Forms.Label();
			this.txtNoteMaxLenght = new System.Windows.Forms.TextBox();
			this.chkModeDebug = new System.Windows.Forms.CheckBox();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.grbMail.SuspendLayout();
			this.grbCalcolo.SuspendLayout();
			this.SuspendLayout();
			// 
			// grbMail
			// 
			this.grbMail.Controls.Add(this.lblMailServer);
			this.grbMail.Controls.Add(this.txtMailServer);
			this.grbMail.Controls.Add(this.lblMailPort);
			this.grbMail.Controls.Add(this.txtMailPort);
			this.grbMail.Controls.Add(this.chkEnableSsl);
			this.grbMail.Controls.Add(this.lblMailUser);
			this.grbMail.Controls.Add(this.txtMailUser);
			this.grbMail.Controls.Add(this.lblServerPassword);
			this.grbMail.Controls.Add(this.txtServerPassword);
			this.grbMail.Controls.Add(this.chkSavePassword);
			this.grbMail.Controls.Add(this.lblMailFrom);
			this.grbMail.Controls.Add(this.txtMailFrom);
			this.grbMail.Controls.Add(this.lblMailTo);
			this.grbMail.Controls.Add(this.txtMailTo);
			this.grbMail.Controls.Add(this.lblMailCc);
			this.grbMail.Controls.Add(this.txtMailCc);
			resources.ApplyResources(this.grbMail, "grbMail");
			this.grbMail.Name = "grbMail";
			this.grbMail.TabStop = false;
			resources.ApplyResources(this.lblMailServer, "lblMailServer");
			this.lblMailServer.Name = "lblMailServer";
			resources.ApplyResources(this.txtMailServer, "txtMailServer");
			this.txtMailServer.Name = "txtMailServer";
			resources.ApplyResources(this.lblMailPort, "lblMailPort");
			this.lblMailPort.Name = "lblMailPort";
			resources.ApplyResources(this.txtMailPort, "txtMailPort");
			this.txtMailPort.Name = "txtMailPort";
			resources.ApplyResources(this.chkEnableSsl, "chkEnableSsl");
			this.chkEnableSsl.Name = "chkEnableSsl";
			this.chkEnableSsl.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.lblMailUser, "lblMailUser");
			this.lblMailUser.Name = "lblMailUser";
			resources.ApplyResources(this.txtMailUser, "txtMailUser");
			this.txtMailUser.Name = "txtMailUser";
			resources.ApplyResources(this.lblServerPassword, "lblServerPassword");
			this.lblServerPassword.Name = "lblServerPassword";
			resources.ApplyResources(this.txtServerPassword, "txtServerPassword");
			this.txtServerPassword.Name = "txtServerPassword";
			this.txtServerPassword.UseSystemPasswordChar = true;
			resources.ApplyResources(this.chkSavePassword, "chkSavePassword");
			this.chkSavePassword.Name = "chkSavePassword";
			this.chkSavePassword.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.lblMailFrom, "lblMailFrom");
			this.lblMailFrom.Name = "lblMailFrom";
			resources.ApplyResources(this.txtMailFrom, "txtMailFrom");
			this.txtMailFrom.Name = "txtMailFrom";
			resources.ApplyResources(this.lblMailTo, "lblMailTo");
			this.lblMailTo.Name = "lblMailTo";
			resources.ApplyResources(this.txtMailTo, "txtMailTo");
			this.txtMailTo.Name = "txtMailTo";
			resources.ApplyResources(this.lblMailCc, "lblMailCc");
			this.lblMailCc.Name = "lblMailCc";
			resources.ApplyResources(this.txtMailCc, "txtMailCc");
			this.txtMailCc.Name = "txtMailCc";
			// 
			// grbCalcolo
			// 
			this.grbCalcolo.Controls.Add(this.lblCoeffCalcolo);
			this.grbCalcolo.Controls.Add(this.txtCoeffCalcolo);
			this.grbCalcolo.Controls.Add(this.chkForzaConOreFrigo);
			this.grbCalcolo.Controls.Add(this.lblNoteMaxLenght);
			this.grbCalcolo.Controls.Add(this.txtNoteMaxLenght);
			this.grbCalcolo.Controls.Add(this.chkModeDebug);
			resources.ApplyResources(this.grbCalcolo, "grbCalcolo");
			this.grbCalcolo.Name = "grbCalcolo";
			this.grbCalcolo.TabStop = false;
			resources.ApplyResources(this.lblCoeffCalcolo, "lblCoeffCalcolo");
			this.lblCoeffCalcolo.Name = "lblCoeffCalcolo";
			resources.ApplyResources(this.txtCoeffCalcolo, "txtCoeffCalcolo");
			this.txtCoeffCalcolo.Name = "txtCoeffCalcolo";
			resources.ApplyResources(this.chkForzaConOreFrigo, "chkForzaConOreFrigo");
			this.chkForzaConOreFrigo.Name = "chkForzaConOreFrigo";
			this.chkForzaConOreFrigo.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.lblNoteMaxLenght, "lblNoteMaxLenght");
			this.lblNoteMaxLenght.Name = "lblNoteMaxLenght";
			resources.ApplyResources(this.txtNoteMaxLenght, "txtNoteMaxLenght");
			this.txtNoteMaxLenght.Name = "txtNoteMaxLenght";
			resources.ApplyResources(this.chkModeDebug, "chkModeDebug");
			this.chkModeDebug.Name = "chkModeDebug";
			this.chkModeDebug.UseVisualStyleBackColor = true;
			// 
			// txtInfo
			// 
			this.txtInfo.BackColor = System.Drawing.SystemColors.Control;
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
			// btnAnnuler
			// 
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			this.btnAnnuler.Click += new System.EventHandler(this.OnBtnAnnulerClick);
			// 
			// ConfigBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grbMail);
			this.Controls.Add(this.grbCalcolo);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnAnnuler);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigBox";
			this.grbMail.ResumeLayout(false);
			this.grbMail.PerformLayout();
			this.grbCalcolo.ResumeLayout(false);
			this.grbCalcolo.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
