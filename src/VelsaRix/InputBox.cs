/*
 * Shows a modal dialog where the user types or pastes text, and hands that text back only when the
 * import button closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelsaRix
{
	/// <summary>
	/// Form pour transformer Texte en ricette
	/// </summary>
	public class InputBox : Form
	{
		#region variable
		/// <summary>
		/// Set only by the import handler and never reset after construction, so reusing one
		/// instance after an import returns true again.
		/// </summary>
		private bool m_bOk;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.TextBox txtInputText;
		#endregion

		public InputBox()
		{
			InitializeComponent();
			m_bOk = false;
		}
		#region Event OnBtn

		private void OnBtnCancelClick(object sender, EventArgs e)
		{
			// Closes without setting m_bOk, so ShowD reports a cancel.
			Close();
		}

		private void OnBtnImportClick(object sender, EventArgs e)
		{
			m_bOk = true;
			Close();
		}
		#endregion

		#region Méthode public
		/// <summary>
		/// Affiche la FormInputBox
		/// </summary>
		/// <param name="strRicetta"></param>
		/// <returns></returns>
		public bool ShowD(ref string strRicetta)
		{
			// Blocks until the form closes, whether by either button or by the window's own close
			// box.
			this.ShowDialog();

			if (m_bOk)
			{
				// On cancel, strRicetta keeps whatever value the caller passed in.
				strRicetta = txtInputText.Text;
			}

			return m_bOk;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
			this.txtInputText = new System.Windows.Forms.TextBox();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtInputText
			// 
			resources.ApplyResources(this.txtInputText, "txtInputText");
			this.txtInputText.Name = "txtInputText";
			// 
			// btnImport
			// 
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.Name = "btnImport";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.OnBtnImportClick);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// InputBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.txtInputText);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
