using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VelsaRix
{
    public class ResultBox : System.Windows.Forms.Form
    {
        private System.Data.DataTable m_dtblResult;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Button btnEnvoyer;
        private bool m_bOk;

        /// <summary>
        /// Keeps the caller's table as the grid's data source, so edits to editable cells change
        /// that same table.
        /// </summary>
        public ResultBox(ref DataTable dtResult)
        {
            InitializeComponent();
            m_dtblResult = dtResult;
            m_bOk = false;

            //Render the DataGridView
            dgvResult.BindingContextChanged += new System.EventHandler(dgvResult_BindingContextChanged);
            // Mono rebinds a grid when its handle is created, which would rebuild the columns set
            // below; creating the handle first keeps them.
            IntPtr hGrid = dgvResult.Handle;
            dgvResult.DataSource = m_dtblResult;

            //Add readonly policy to some columns of the Grid
            dgvResult.Columns["Libelle"].ReadOnly = true;
            // Only Libelle and Valeur are locked; every other visible column stays editable before
            // sending.
            dgvResult.Columns["Valeur"].ReadOnly = true;

            //Do not display some columns
            dgvResult.Columns["Titre"].Visible = false;

            // This is only necessary for Linux estention due to the string of the buttons are longer than the windows langauge based version
            //If we are running from Linux
            if (PlatformID.Unix == Environment.OSVersion.Platform || PlatformID.MacOSX == Environment.OSVersion.Platform)
            {
                // Widens the window by 150 pixels on Unix and macOS only; other platforms keep the
                // designed width.
                this.Width = this.Width + 150;
            }

            //Call the function that sets the typographic characteristics of the table
            UpdateDgvResult();
        }

        //Function that renders the String of the columns
        private void dgvResult_BindingContextChanged(object sender, EventArgs e)
        {
            UpdateDgvResult();
        }

        private void UpdateDgvResult()
        {
            // The constructor calls this before the grid is bound and again on
            // BindingContextChanged; an empty grid has nothing to style.
            if (dgvResult.Rows.Count == 0)
                return;
            
            try
            {
                foreach (DataGridViewRow row in dgvResult.Rows)
                {
                    // Rows whose Titre cell is DBNull are treated as ordinary rows, so a missing
                    // flag never throws in Convert.ToBoolean.
                    if (row.Cells["Titre"].Value != System.DBNull.Value && Convert.ToBoolean(row.Cells["Titre"].Value) == true)
                    {
                        //If this row is a TITLE
                        row.DefaultCellStyle.Font   = new Font(dgvResult.Font, FontStyle.Bold);
                        row.DefaultCellStyle.BackColor = Color.LightYellow;
                        row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (row.Index == 1 || row.Index == 2)
                    {
                        //In the other case...
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                }

                //Change the row focus
                if (dgvResult.Rows.Count > 1)
                    dgvResult.Rows[1].Cells[0].Selected = true;
            }
            
            catch (InvalidOperationException)
            {
                MessageBox.Show(Global.RmStrings.GetString("MsgErrAffichageGrille") + "\r\n");
            }
            
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n");
            }
        }

        //Function to start the window
        public bool ShowD()
        {
            this.ShowDialog();
            // True only when Envoyer closed the window; Annuler or the window's close box leave it
            // false.
            return m_bOk;
        }

        //Button to confirm and send the calculation to the mail program
        private void OnBtnEnvoyerClick(object sender, EventArgs e)
        {
            // Must be set before Close so ShowD reads true once ShowDialog returns.
            m_bOk = true;
            this.Close();
        }

        //Button to cancel and close the window
        private void OnBtnAnnulerClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultBox));
            this.btnEnvoyer = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEnvoyer
            // 
            resources.ApplyResources(this.btnEnvoyer, "btnEnvoyer");
            this.btnEnvoyer.Name = "btnEnvoyer";
            this.btnEnvoyer.UseVisualStyleBackColor = true;
            this.btnEnvoyer.Click += new System.EventHandler(this.OnBtnEnvoyerClick);
            // 
            // btnAnnuler
            // 
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.OnBtnAnnulerClick);
            // 
            // dgvResult
            // 
            resources.ApplyResources(this.dgvResult, "dgvResult");
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.ColumnHeadersVisible = false;
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.RowHeadersVisible = false;
            // 
            // ResultBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnEnvoyer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultBox";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
