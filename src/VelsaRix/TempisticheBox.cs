/*
 * Shows a modal dialog where the user splits a total number of hours into TA and Frigo periods,
 * stored as rows (Type, Libelle, Valeur) of the DataTable the caller passes in. On Unix or MacOSX
 * it uses five fixed ComboBox/NumericUpDown pairs and copies them to and from the table. Elsewhere
 * it edits the table directly through a bound DataGridView with a combo column and a numeric
 * column. Both modes recompute the overall and Frigo totals after each change and colour them red
 * or blue against the required hours. The OK button accepts an empty table, or a total equal to
 * the required hours with Frigo hours not above their limit, and ShowD reports whether OK closed
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace VelsaRix
{
	public class TempisticheBox : System.Windows.Forms.Form
	{
		// DataTable che rappresenta la ripartizione dei tempi.
		private System.Data.DataTable m_dtblTempis;

		// usato per ritornare il valore della Dialog
		private bool m_bOk;

		/// <summary>
		/// Lookup table for the grid's Libelle combo column: rows ("1","TA") and ("2","Frigo"),
		/// keyed by Code; value and display member are both Libelle, so the cell stores the text
		/// itself.
		/// </summary>
		private System.Data.DataTable m_dtblListeChoix;
		/// <summary>
		/// Hours still free to assign: SetValMaximum sets it to total hours minus the grid total,
		/// and CellBeginEdit adds back the value of the cell being edited.
		/// </summary>
		private double m_dblMaxi;

		/// <summary>
		/// Last accepted value of each mono-mode NumericUpDown: a change that breaks the limits is
		/// rolled back to it, and SetTotalGrilleMono sums these rather than the live control
		/// values.
		/// </summary>
		private double m_dblTempis1;
		private double m_dblTempis2;
		private double m_dblTempis3;
		private double m_dblTempis4;
		private double m_dblTempis5;

		/// <summary>
		/// Set to false in the constructor and not changed elsewhere, so mono mode is chosen by the
		/// platform test alone.
		/// </summary>
		private bool bUseMonoOnly;

		public double Maximum
		{
			get
			{
				return m_dblMaxi;
			}
			set
			{
				m_dblMaxi = value;
			}
		}

		/// <summary>
		/// dtTempis must have Type, Libelle and Valeur columns; only the reference is kept, so grid
		/// edits, Reset and the OK write-back change the caller's table directly.
		/// </summary>
		public TempisticheBox(ref DataTable dtTempis, double dblTotaleOre, double dblFrigoOre)
		{
			InitializeComponent();
			txtInfo.ForeColor = Color.Red;
			bUseMonoOnly = false;

			txtTotaleOre.Text = dblTotaleOre.ToString();
			Maximum = dblTotaleOre;
			txtFrigoOre.Text = dblFrigoOre.ToString();

			m_dtblTempis = dtTempis;
			m_bOk = false;

			if (Global.ActionBouton == Global.eActionBouton.TempisPuntata)
			{
				lblOre.Text = Global.RmStrings.GetString("MsgTempisPuntata1") + lblOre.Text;
				this.Text += " " + Global.RmStrings.GetString("MsgTempisPuntata2");
			}
			else
			{
				lblOre.Text = Global.RmStrings.GetString("MsgTempisAppretto1") + lblOre.Text;
				this.Text += " " + Global.RmStrings.GetString("MsgTempisAppretto2");
			}


			dgvTempis.BindingContextChanged += new EventHandler(OnDgvTempis_BindingContextChanged);
			dgvTempis.CellEndEdit += new DataGridViewCellEventHandler(OnDgvTempis_CellEndEdit);
			dgvTempis.CellBeginEdit += new DataGridViewCellCancelEventHandler(OnDgvTempis_CellBeginEdit);
			dgvTempis.RowsRemoved += new DataGridViewRowsRemovedEventHandler(OnDgvTempis_RowsRemoved);

			// Zeroed before UpdateTempisMono runs, because loading values into the NumericUpDowns
			// fires their ValueChanged handlers, which compare against these fields.
			m_dblTempis1 = m_dblTempis2 = m_dblTempis3 = m_dblTempis4 = m_dblTempis5 = 0.0;

			if (System.Environment.OSVersion.Platform == PlatformID.Unix ||
							 System.Environment.OSVersion.Platform == PlatformID.MacOSX ||
                             bUseMonoOnly)
			{
				tabControl1.TabPages.Remove(tabPageDotNet);

				// Each slot starts as TA; UpdateTempisMono then overwrites the slots that have a
				// table row.
				cbTempis1.Text = "TA";
				cbTempis2.Text = "TA";
				cbTempis3.Text = "TA";
				cbTempis4.Text = "TA";
				cbTempis5.Text = "TA";
				UpdateTempisMono(true);
			}
			else
			{
				tabControl1.TabPages.Remove(tabPageMono);

				// Must exist before the combo column below uses it as DataSource.
				CreateDtListeChoix();

				dgvTempis.DataSource = m_dtblTempis;
				dgvTempis.Columns["Type"].Visible = false;

				dgvTempis.Columns.Remove("Libelle");
				DataGridViewComboBoxColumn dgvCBCteLibelle = new DataGridViewComboBoxColumn();
				dgvCBCteLibelle.DataPropertyName = "Libelle";
				dgvCBCteLibelle.MaxDropDownItems = 2;
				dgvCBCteLibelle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				dgvCBCteLibelle.DataSource = m_dtblListeChoix;
				dgvCBCteLibelle.ValueMember = "Libelle";
				dgvCBCteLibelle.DisplayMember = "Libelle";
				dgvCBCteLibelle.DisplayStyleForCurrentCellOnly = false;
				dgvTempis.Columns.Insert(1, dgvCBCteLibelle);
				dgvTempis.Columns[1].Name = "Libelle";


				dgvTempis.Columns.Remove("Valeur");
				DataGridViewNumericUpDownColumn dgvNUD1 = new DataGridViewNumericUpDownColumn();
				dgvNUD1.DataPropertyName = "Valeur";
				dgvNUD1.Name = "Valeur";
				// Values step by 0.5 with one decimal; the upper bound here is the full total, and
				// CellBeginEdit narrows it for each cell.
				dgvNUD1.Increment = Convert.ToDecimal(0.5);
				dgvNUD1.DecimalPlaces = 1;
				dgvNUD1.Minimum = 0;
				dgvNUD1.Maximum = Convert.ToDecimal(dblTotaleOre);
				dgvTempis.Columns.Insert(2, dgvNUD1);
				dgvTempis.Columns["Valeur"].ReadOnly = false;

				UpdateDgvTempis();
			}
			// Reads txtTotalGrille, so it relies on the totals already filled in by
			// UpdateDgvTempis or the mono ValueChanged handlers.
			SetValMaximum();
		}

		private void CreateDtListeChoix()
		{
			string strTemperatureAmbiante = "TA";
			string strFrigo = "Frigo";
			m_dtblListeChoix = new DataTable();
			DataColumn dcCategCode = m_dtblListeChoix.Columns.Add("Code", typeof(System.String));
			m_dtblListeChoix.PrimaryKey = new DataColumn[] { dcCategCode };
			m_dtblListeChoix.Columns.Add("Libelle", typeof(System.String));
			m_dtblListeChoix.Rows.Add(new object[] { "1", strTemperatureAmbiante });
			m_dtblListeChoix.Rows.Add(new object[] { "2", strFrigo });
		}

		/// <summary>
		/// détermine la valeur maximale à mettre dans la cellule en cours sinon le calcul prévu depasse le nomnre d'heures total de la recette
		/// </summary>
		private void SetValMaximum()
		{
			// Example: 10 total hours with 6.5 already in the grid leaves a Maximum of 3.5.
			double dblTmp = 0.0;
			dblTmp = Convert.ToDouble(txtTotalGrille.Text);
			Maximum = Convert.ToDouble(txtTotaleOre.Text) - dblTmp;
		}

		/// <summary>
		/// calcul du total reparti dans la grille
		/// </summary>
		private void SetTotalGrille()
		{
			// dblTmp sums every row, and dblTmp2 sums only rows whose Type is Frigo. Each total
			// turns blue only on an exact match with its required value, although OK accepts a
			// Frigo total below the limit.
			double dblTmp = 0.0;
			double dblTmp2 = 0.0;
			foreach (DataGridViewRow dgvRow in dgvTempis.Rows)
			{
				// Rows without a value add nothing to either total.
				if (dgvRow.Cells["Valeur"].Value != DBNull.Value)
				{
					dblTmp += Convert.ToDouble(dgvRow.Cells["Valeur"].Value);
					if ((dgvRow.Cells["Type"].Value != DBNull.Value) && (Convert.ToInt16(dgvRow.Cells["Type"].Value) == Convert.ToInt16(Global.eTypeTempis.Frigo)))
						dblTmp2 += Convert.ToDouble(dgvRow.Cells["Valeur"].Value);
				}
			}
			if (dblTmp != Convert.ToDouble(this.txtTotaleOre.Text))
				this.txtTotalGrille.ForeColor = Color.Red;
			else
				this.txtTotalGrille.ForeColor = Color.Blue;
			this.txtTotalGrille.Text = dblTmp.ToString();

			if (dblTmp2 != Convert.ToDouble(this.txtFrigoOre.Text))
				this.txtTotalFrigoGrille.ForeColor = Color.Red;
			else
				this.txtTotalFrigoGrille.ForeColor = Color.Blue;
			this.txtTotalFrigoGrille.Text = dblTmp2.ToString();
		}

		/// <summary>
		/// Rebinding and row deletion both need the row colours and totals refreshed.
		/// </summary>
		private void OnDgvTempis_BindingContextChanged(object sender, EventArgs e)
		{
			UpdateDgvTempis();
		}

		private void OnDgvTempis_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			UpdateDgvTempis();
		}

		/// <summary>
		/// on sélectionne les types de cellule de la ligne en cours
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDgvTempis_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			dgvTempis.CellEndEdit -= new DataGridViewCellEventHandler(OnDgvTempis_CellEndEdit);	// sinon cela va en boucle
			if (dgvTempis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value)
			{
				// Column 1 is the TA/Frigo choice: the hidden Type cell in column 0 is set to
				// match the chosen text.
				if (e.ColumnIndex == 1)
				{
					if (dgvTempis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals("TA"))
						dgvTempis.Rows[e.RowIndex].Cells[0].Value = Global.eTypeTempis.TA;
					else if (dgvTempis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals("Frigo"))
						dgvTempis.Rows[e.RowIndex].Cells[0].Value = Global.eTypeTempis.Frigo;
				}
				// A value entered in column 2 on a row with no kind chosen defaults that row to
				// TA, so every valued row has a Type for the Frigo sum.
				if (e.ColumnIndex == 2)
				{
					if (dgvTempis.Rows[e.RowIndex].Cells[1].Value == DBNull.Value)
					{
						dgvTempis.Rows[e.RowIndex].Cells[1].Value = "TA";
						dgvTempis.Rows[e.RowIndex].Cells[0].Value = Global.eTypeTempis.TA;
					}
				}
			}
			dgvTempis.CellEndEdit += new DataGridViewCellEventHandler(OnDgvTempis_CellEndEdit);	// on remet en place cq greffer l'EventHandler

			// Recolours rows and refreshes the totals first, because SetValMaximum reads the new
			// txtTotalGrille.
			UpdateDgvTempis();
			if (dgvTempis.Rows[e.RowIndex].Cells["Valeur"].Value != DBNull.Value)
			{
				SetValMaximum();
			}

		}

		/// <summary>
		/// on récupère l'ancienne valeur d'une cellule pour ajuster maximum
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDgvTempis_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			txtInfo.Clear();
			try
			{
				// The old value of the Valeur cell is added back to Maximum because it is about to
				// be replaced. Example: 10 hours, grid total 8, editing a cell holding 3 gives a
				// cell maximum of 5, so the grid can reach exactly 10. Any exception, such as the
				// cast failing, is ignored.
				if (e.ColumnIndex == 2)
				{
					if (dgvTempis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value)
						Maximum += Convert.ToDouble(dgvTempis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
					DataGridViewNumericUpDownCell dgvNUDCell = (DataGridViewNumericUpDownCell)dgvTempis.Rows[e.RowIndex].Cells[e.ColumnIndex];
					dgvNUDCell.Maximum = Convert.ToDecimal(Maximum);
				}
			}
			catch
			{
			}
		}

		private void UpdateDgvTempis()
		{
			// Nothing to colour or total when the grid has no rows.
			if (dgvTempis.Rows.Count == 0) return;

			try
			{
				//// Modifier la couleur en fonction de ce que contient le dgvTempis.
				foreach (DataGridViewRow dgvRow in dgvTempis.Rows)
				{
					// The last row is skipped because it is the grid's new-row line. TA rows
					// become light yellow; any other type becomes light steel blue.
					if (dgvRow.Index != dgvTempis.Rows.Count - 1 && dgvRow.Cells["Type"].Value != DBNull.Value)
					{
						if (Convert.ToInt16(dgvRow.Cells["Type"].Value) == Convert.ToInt16(Global.eTypeTempis.TA))
						{
							dgvRow.DefaultCellStyle.BackColor = Color.LightYellow;
						}
						else
						{
							dgvRow.DefaultCellStyle.BackColor = Color.LightSteelBlue;
						}
					}
				}
				SetTotalGrille();
			}
			catch (System.InvalidOperationException) { }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message+"\r\n");
			}
		}

		/// <summary>
		/// Blocks until the dialog closes; the result is true only when OnBtnOkClick accepted the
		/// data.
		/// </summary>
		public bool ShowD()
		{
			this.ShowDialog();
			return m_bOk;
		}

		/// <summary>
		/// appel lorsque l'on a cliqué sur Ok.
		/// Si tout est OK on ferme la fenêtre
		/// Si non on signale l'erreur
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnOkClick(object sender, EventArgs e)
		{
			// Mono mode first rebuilds the table from the five controls, so the empty-table test
			// below sees the current entries.
			if (System.Environment.OSVersion.Platform == PlatformID.Unix ||
							 System.Environment.OSVersion.Platform == PlatformID.MacOSX ||
                             bUseMonoOnly)
			{
				UpdateTempisMono(false);
			}

			// In mono mode this also covers every slot being 0, since zero slots add no row.
			if (m_dtblTempis.Rows.Count == 0)
			{
				// Pas de contrainte, on accepte que la table temps soit vide.
				m_bOk = true;
				Close();
				return;
			}

			// Validation compares the displayed totals, not the table, so these text boxes must be
			// up to date.
			if (Convert.ToDouble(this.txtTotalGrille.Text) == Convert.ToDouble(this.txtTotaleOre.Text))
			{
				if (Convert.ToDouble(this.txtTotalFrigoGrille.Text) <= Convert.ToDouble(this.txtFrigoOre.Text))
				{
					m_bOk = true;
					Close();
				}
				else
					txtInfo.Text = Global.RmStrings.GetString("MsgErrTropHeureFrigo");
			}
			else
			{
				txtInfo.Text = Global.RmStrings.GetString("MsgErrTempisTotal");
                if (Global.ActionBouton == Global.eActionBouton.TempisPuntata)
                    txtInfo.Text += " " + Global.RmStrings.GetString("MsgTempisPuntata2");
                else
                    txtInfo.Text += " " + Global.RmStrings.GetString("MsgTempisAppretto2");
			}
		}

		/// <summary>
		/// Only closes; m_bOk stays false, but edits already made to the shared table are not
		/// undone.
		/// </summary>
		private void OnBtnAnnulerClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void OnBtnResetClick(object sender, EventArgs e)
		{
			// Empties the caller's table at once. Mono mode then resets all five slots to TA/0;
			// grid mode only recomputes totals and the free hours.
			m_dtblTempis.Clear();
			if (System.Environment.OSVersion.Platform == PlatformID.Unix ||
							 System.Environment.OSVersion.Platform == PlatformID.MacOSX ||
                             bUseMonoOnly)
			{
				UpdateTempisMono(true);
			}
			else
			{
				SetTotalGrille();
				SetValMaximum();
			}
		}

		/// <summary>
		/// Changing the kind of a slot moves its hours in or out of the Frigo sum, so only the
		/// totals need refreshing.
		/// </summary>
		private void OnCbTempis1SelectedIndexChanged(object sender, EventArgs e)
		{
			SetTotalGrilleMono();
		}

		private void OnCbTempis2SelectedIndexChanged(object sender, EventArgs e)
		{
			SetTotalGrilleMono();
		}

		private void OnCbTempis3SelectedIndexChanged(object sender, EventArgs e)
		{
			SetTotalGrilleMono();
		}

		private void OnCbTempis4SelectedIndexChanged(object sender, EventArgs e)
		{
			SetTotalGrilleMono();
		}

		private void OnCbTempis5SelectedIndexChanged(object sender, EventArgs e)
		{
			SetTotalGrilleMono();
		}

		/// <summary>
		/// The new value is kept only if all five slots stay within both limits. Example: 10 total
		/// hours, other slots holding 8, raising this slot from 1 to 2.5 gives 10.5 and is set back
		/// to 1. A decrease that is still over the limit stays in the control, but m_dblTempis1 is
		/// not updated.
		/// </summary>
		private void OnNudTempis1ValueChanged(object sender, EventArgs e)
		{
			if (CheckValuesTempis())
				m_dblTempis1 = Convert.ToDouble(nudTempis1.Value);
			else
			{
				if (Convert.ToDouble(nudTempis1.Value) > m_dblTempis1)
					nudTempis1.Value = Convert.ToDecimal(m_dblTempis1);
			}
			SetTotalGrilleMono();
		}

		private void OnNudTempis2ValueChanged(object sender, EventArgs e)
		{
			if (CheckValuesTempis())
				m_dblTempis2 = Convert.ToDouble(nudTempis2.Value);
			else
			{
				if (Convert.ToDouble(nudTempis2.Value) > m_dblTempis2)
					nudTempis2.Value = Convert.ToDecimal(m_dblTempis2);
			}
			SetTotalGrilleMono();
		}

		private void OnNudTempis3ValueChanged(object sender, EventArgs e)
		{
			if (CheckValuesTempis())
				m_dblTempis3 = Convert.ToDouble(nudTempis3.Value);
			else
			{
				if (Convert.ToDouble(nudTempis3.Value) > m_dblTempis3)
					nudTempis3.Value = Convert.ToDecimal(m_dblTempis3);
			}
			SetTotalGrilleMono();
		}

		private void OnNudTempis4ValueChanged(object sender, EventArgs e)
		{
			if (CheckValuesTempis())
				m_dblTempis4 = Convert.ToDouble(nudTempis4.Value);
			else
			{
				if (Convert.ToDouble(nudTempis4.Value) > m_dblTempis4)
					nudTempis4.Value = Convert.ToDecimal(m_dblTempis4);
			}
			SetTotalGrilleMono();
		}

		private void OnNudTempis5ValueChanged(object sender, EventArgs e)
		{
			if (CheckValuesTempis())
				m_dblTempis5 = Convert.ToDouble(nudTempis5.Value);
			else
			{
				if (Convert.ToDouble(nudTempis5.Value) > m_dblTempis5)
					nudTempis5.Value = Convert.ToDecimal(m_dblTempis5);
			}
			SetTotalGrilleMono();
		}

		/// <summary>
		/// Uses the live control values, so it includes the change that has just happened. A total
		/// equal to a limit still passes.
		/// </summary>
		private bool CheckValuesTempis()
		{
			double dTotal = 0.0;
			double dTotalFrigo = 0.0;
			dTotal += Convert.ToDouble(nudTempis1.Value);
			if (cbTempis1.Text == "Frigo")
				dTotalFrigo += Convert.ToDouble(nudTempis1.Value);
			dTotal += Convert.ToDouble(nudTempis2.Value);
			if (cbTempis2.Text == "Frigo")
				dTotalFrigo += Convert.ToDouble(nudTempis2.Value);
			dTotal += Convert.ToDouble(nudTempis3.Value);
			if (cbTempis3.Text == "Frigo")
				dTotalFrigo += Convert.ToDouble(nudTempis3.Value);
			dTotal += Convert.ToDouble(nudTempis4.Value);
			if (cbTempis4.Text == "Frigo")
				dTotalFrigo += Convert.ToDouble(nudTempis4.Value);
			dTotal += Convert.ToDouble(nudTempis5.Value);
			if (cbTempis5.Text == "Frigo")
				dTotalFrigo += Convert.ToDouble(nudTempis5.Value);

			if (dTotal > Convert.ToDouble(txtTotaleOre.Text))
				return false;
			if (dTotalFrigo > Convert.ToDouble(txtFrigoOre.Text))
				return false;
			return true;
		}

		/// <summary>
		/// Same colouring rule as SetTotalGrille, applied to the stored accepted values of the five
		/// slots.
		/// </summary>
		private void SetTotalGrilleMono()
		{
			double dTotal = 0.0;
			double dTotalFrigo = 0.0;
			dTotal += m_dblTempis1;
			if (cbTempis1.Text == "Frigo")
				dTotalFrigo += m_dblTempis1;
			dTotal += m_dblTempis2;
			if (cbTempis2.Text == "Frigo")
				dTotalFrigo += m_dblTempis2;
			dTotal += m_dblTempis3;
			if (cbTempis3.Text == "Frigo")
				dTotalFrigo += m_dblTempis3;
			dTotal += m_dblTempis4;
			if (cbTempis4.Text == "Frigo")
				dTotalFrigo += m_dblTempis4;
			dTotal += m_dblTempis5;
			if (cbTempis5.Text == "Frigo")
				dTotalFrigo += m_dblTempis5;

			if (dTotal != Convert.ToDouble(this.txtTotaleOre.Text))
				this.txtTotalGrille.ForeColor = Color.Red;
			else
				this.txtTotalGrille.ForeColor = Color.Blue;
			this.txtTotalGrille.Text = dTotal.ToString();

			if (dTotalFrigo != Convert.ToDouble(this.txtFrigoOre.Text))
				this.txtTotalFrigoGrille.ForeColor = Color.Red;
			else
				this.txtTotalFrigoGrille.ForeColor = Color.Blue;
			this.txtTotalFrigoGrille.Text = dTotalFrigo.ToString();

		}

		/// <summary>
		/// With bVersIHM true, table rows 0 to 4 are loaded into slots 1 to 5; rows past the fifth
		/// are ignored, and unused slots get TA and 0. With false, the table is cleared and
		/// refilled from the slots.
		/// </summary>
		private void UpdateTempisMono(bool bVersIHM)
		{
			if (bVersIHM)
			{
				for (int i = 0; i < 5; i++)
				{
					switch (i)
					{
						case 0:
							// Setting the Value fires the slot's ValueChanged handler, so loaded
							// values go through the same limit check in slot order; a row that
							// pushes a total over is set back to 0.
							if (i < m_dtblTempis.Rows.Count)
							{
								// The combo text is the enum name of the stored Type.
								cbTempis1.Text = ((Global.eTypeTempis)(Convert.ToInt16(m_dtblTempis.Rows[i]["Type"]))).ToString();
								nudTempis1.Value = Convert.ToDecimal(m_dtblTempis.Rows[i]["Valeur"]);
							}
							else
							{
								cbTempis1.Text = Global.eTypeTempis.TA.ToString();
								nudTempis1.Value = 0;
							}
							break;
						case 1:
							if (i < m_dtblTempis.Rows.Count)
							{
								cbTempis2.Text = ((Global.eTypeTempis)(Convert.ToInt16(m_dtblTempis.Rows[i]["Type"]))).ToString();
								nudTempis2.Value = Convert.ToDecimal(m_dtblTempis.Rows[i]["Valeur"]);
							}
							else
							{
								cbTempis2.Text = Global.eTypeTempis.TA.ToString();
								nudTempis2.Value = 0;
							}
							break;
						case 2:
							if (i < m_dtblTempis.Rows.Count)
							{
								cbTempis3.Text = ((Global.eTypeTempis)(Convert.ToInt16(m_dtblTempis.Rows[i]["Type"]))).ToString();
								nudTempis3.Value = Convert.ToDecimal(m_dtblTempis.Rows[i]["Valeur"]);
							}
							else
							{
								cbTempis3.Text = Global.eTypeTempis.TA.ToString();
								nudTempis3.Value = 0;
							}
							break;
						case 3:
							if (i < m_dtblTempis.Rows.Count)
							{
								cbTempis4.Text = ((Global.eTypeTempis)(Convert.ToInt16(m_dtblTempis.Rows[i]["Type"]))).ToString();
								nudTempis4.Value = Convert.ToDecimal(m_dtblTempis.Rows[i]["Valeur"]);
							}
							else
							{
								cbTempis4.Text = Global.eTypeTempis.TA.ToString();
								nudTempis4.Value = 0;
							}
							break;
						case 4:
							if (i < m_dtblTempis.Rows.Count)
							{
								cbTempis5.Text = ((Global.eTypeTempis)(Convert.ToInt16(m_dtblTempis.Rows[i]["Type"]))).ToString();
								nudTempis5.Value = Convert.ToDecimal(m_dtblTempis.Rows[i]["Valeur"]);
							}
							else
							{
								cbTempis5.Text = Global.eTypeTempis.TA.ToString();
								nudTempis5.Value = 0;
							}
							break;
					}
				}
			}
			else
			{
				// Slots are written in order 1 to 5, and zero-valued slots are left out, so row
				// positions can differ from slot numbers.
				m_dtblTempis.Clear();
				if (nudTempis1.Value > 0)
				{
					DtTempisAddRow(cbTempis1.Text, nudTempis1.Value);
				}
				if (nudTempis2.Value > 0)
				{
					DtTempisAddRow(cbTempis2.Text, nudTempis2.Value);
				}
				if (nudTempis3.Value > 0)
				{
					DtTempisAddRow(cbTempis3.Text, nudTempis3.Value);
				}
				if (nudTempis4.Value > 0)
				{
					DtTempisAddRow(cbTempis4.Text, nudTempis4.Value);
				}
				if (nudTempis5.Value > 0)
				{
					DtTempisAddRow(cbTempis5.Text, nudTempis5.Value);
				}
			}
		}

		/// <summary>
		/// Any text other than "TA" is stored as Frigo. Libelle keeps the text as shown, and Valeur
		/// is stored as a double.
		/// </summary>
		private void DtTempisAddRow(string strType, decimal decValue)
		{
			DataRow dtROW = m_dtblTempis.NewRow();
			if (strType == "TA")
			{
				dtROW["Type"] = Global.eTypeTempis.TA;
			}
			else
			{
				dtROW["Type"] = Global.eTypeTempis.Frigo;
			}
			dtROW["Libelle"] = strType;
			dtROW["Valeur"] = Convert.ToDouble(decValue);
			m_dtblTempis.Rows.Add(dtROW);
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the five NumericUpDowns use one decimal and a 0.5 step like the grid
		/// column, and each combo gets two items from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TempisticheBox));
			this.dgvTempis = new System.Windows.Forms.DataGridView();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.txtTotaleOre = new System.Windows.Forms.TextBox();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.txtTotalGrille = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblOre = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtFrigoOre = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtTotalFrigoGrille = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageDotNet = new System.Windows.Forms.TabPage();
			this.tabPageMono = new System.Windows.Forms.TabPage();
			this.cbTempis5 = new System.Windows.Forms.ComboBox();
			this.nudTempis5 = new System.Windows.Forms.NumericUpDown();
			this.cbTempis4 = new System.Windows.Forms.ComboBox();
			this.nudTempis4 = new System.Windows.Forms.NumericUpDown();
			this.cbTempis3 = new System.Windows.Forms.ComboBox();
			this.nudTempis3 = new System.Windows.Forms.NumericUpDown();
			this.cbTempis2 = new System.Windows.Forms.ComboBox();
			this.nudTempis2 = new System.Windows.Forms.NumericUpDown();
			this.cbTempis1 = new System.Windows.Forms.ComboBox();
			this.nudTempis1 = new System.Windows.Forms.NumericUpDown();
			this.btnReset = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvTempis)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageDotNet.SuspendLayout();
			this.tabPageMono.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis1)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvTempis
			// 
			resources.ApplyResources(this.dgvTempis, "dgvTempis");
			this.dgvTempis.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvTempis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTempis.ColumnHeadersVisible = false;
			this.dgvTempis.MultiSelect = false;
			this.dgvTempis.Name = "dgvTempis";
			// 
			// btnAnnuler
			// 
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			this.btnAnnuler.Click += new System.EventHandler(this.OnBtnAnnulerClick);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.OnBtnOkClick);
			// 
			// txtTotaleOre
			// 
			resources.ApplyResources(this.txtTotaleOre, "txtTotaleOre");
			this.txtTotaleOre.Name = "txtTotaleOre";
			this.txtTotaleOre.ReadOnly = true;
			// 
			// txtInfo
			// 
			this.txtInfo.BackColor = System.Drawing.SystemColors.Control;
			this.txtInfo.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.txtInfo, "txtInfo");
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			// 
			// txtTotalGrille
			// 
			this.txtTotalGrille.BackColor = System.Drawing.SystemColors.Control;
			this.txtTotalGrille.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.txtTotalGrille, "txtTotalGrille");
			this.txtTotalGrille.Name = "txtTotalGrille";
			this.txtTotalGrille.ReadOnly = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblOre
			// 
			resources.ApplyResources(this.lblOre, "lblOre");
			this.lblOre.Name = "lblOre";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// txtFrigoOre
			// 
			resources.ApplyResources(this.txtFrigoOre, "txtFrigoOre");
			this.txtFrigoOre.Name = "txtFrigoOre";
			this.txtFrigoOre.ReadOnly = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtFrigoOre);
			this.groupBox1.Controls.Add(this.txtTotaleOre);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.lblOre);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtTotalFrigoGrille);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.txtTotalGrille);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtTotalFrigoGrille
			// 
			this.txtTotalFrigoGrille.BackColor = System.Drawing.SystemColors.Control;
			this.txtTotalFrigoGrille.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.txtTotalFrigoGrille, "txtTotalFrigoGrille");
			this.txtTotalFrigoGrille.Name = "txtTotalFrigoGrille";
			this.txtTotalFrigoGrille.ReadOnly = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageDotNet);
			this.tabControl1.Controls.Add(this.tabPageMono);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPageDotNet
			// 
			this.tabPageDotNet.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDotNet.Controls.Add(this.dgvTempis);
			resources.ApplyResources(this.tabPageDotNet, "tabPageDotNet");
			this.tabPageDotNet.Name = "tabPageDotNet";
			// 
			// tabPageMono
			// 
			this.tabPageMono.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageMono.Controls.Add(this.cbTempis5);
			this.tabPageMono.Controls.Add(this.nudTempis5);
			this.tabPageMono.Controls.Add(this.cbTempis4);
			this.tabPageMono.Controls.Add(this.nudTempis4);
			this.tabPageMono.Controls.Add(this.cbTempis3);
			this.tabPageMono.Controls.Add(this.nudTempis3);
			this.tabPageMono.Controls.Add(this.cbTempis2);
			this.tabPageMono.Controls.Add(this.nudTempis2);
			this.tabPageMono.Controls.Add(this.cbTempis1);
			this.tabPageMono.Controls.Add(this.nudTempis1);
			resources.ApplyResources(this.tabPageMono, "tabPageMono");
			this.tabPageMono.Name = "tabPageMono";
			// 
			// cbTempis5
			// 
			this.cbTempis5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTempis5.FormattingEnabled = true;
			this.cbTempis5.Items.AddRange(new object[] {
            resources.GetString("cbTempis5.Items"),
            resources.GetString("cbTempis5.Items1")});
			resources.ApplyResources(this.cbTempis5, "cbTempis5");
			this.cbTempis5.Name = "cbTempis5";
			this.cbTempis5.SelectedIndexChanged += new System.EventHandler(this.OnCbTempis5SelectedIndexChanged);
			// 
			// nudTempis5
			// 
			this.nudTempis5.DecimalPlaces = 1;
			this.nudTempis5.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			resources.ApplyResources(this.nudTempis5, "nudTempis5");
			this.nudTempis5.Name = "nudTempis5";
			this.nudTempis5.ValueChanged += new System.EventHandler(this.OnNudTempis5ValueChanged);
			// 
			// cbTempis4
			// 
			this.cbTempis4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTempis4.FormattingEnabled = true;
			this.cbTempis4.Items.AddRange(new object[] {
            resources.GetString("cbTempis4.Items"),
            resources.GetString("cbTempis4.Items1")});
			resources.ApplyResources(this.cbTempis4, "cbTempis4");
			this.cbTempis4.Name = "cbTempis4";
			this.cbTempis4.SelectedIndexChanged += new System.EventHandler(this.OnCbTempis4SelectedIndexChanged);
			// 
			// nudTempis4
			// 
			this.nudTempis4.DecimalPlaces = 1;
			this.nudTempis4.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			resources.ApplyResources(this.nudTempis4, "nudTempis4");
			this.nudTempis4.Name = "nudTempis4";
			this.nudTempis4.ValueChanged += new System.EventHandler(this.OnNudTempis4ValueChanged);
			// 
			// cbTempis3
			// 
			this.cbTempis3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTempis3.FormattingEnabled = true;
			this.cbTempis3.Items.AddRange(new object[] {
            resources.GetString("cbTempis3.Items"),
            resources.GetString("cbTempis3.Items1")});
			resources.ApplyResources(this.cbTempis3, "cbTempis3");
			this.cbTempis3.Name = "cbTempis3";
			this.cbTempis3.SelectedIndexChanged += new System.EventHandler(this.OnCbTempis3SelectedIndexChanged);
			// 
			// nudTempis3
			// 
			this.nudTempis3.DecimalPlaces = 1;
			this.nudTempis3.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			resources.ApplyResources(this.nudTempis3, "nudTempis3");
			this.nudTempis3.Name = "nudTempis3";
			this.nudTempis3.ValueChanged += new System.EventHandler(this.OnNudTempis3ValueChanged);
			// 
			// cbTempis2
			// 
			this.cbTempis2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTempis2.FormattingEnabled = true;
			this.cbTempis2.Items.AddRange(new object[] {
            resources.GetString("cbTempis2.Items"),
            resources.GetString("cbTempis2.Items1")});
			resources.ApplyResources(this.cbTempis2, "cbTempis2");
			this.cbTempis2.Name = "cbTempis2";
			this.cbTempis2.SelectedIndexChanged += new System.EventHandler(this.OnCbTempis2SelectedIndexChanged);
			// 
			// nudTempis2
			// 
			this.nudTempis2.DecimalPlaces = 1;
			this.nudTempis2.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			resources.ApplyResources(this.nudTempis2, "nudTempis2");
			this.nudTempis2.Name = "nudTempis2";
			this.nudTempis2.ValueChanged += new System.EventHandler(this.OnNudTempis2ValueChanged);
			// 
			// cbTempis1
			// 
			this.cbTempis1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTempis1.FormattingEnabled = true;
			this.cbTempis1.Items.AddRange(new object[] {
            resources.GetString("cbTempis1.Items"),
            resources.GetString("cbTempis1.Items1")});
			resources.ApplyResources(this.cbTempis1, "cbTempis1");
			this.cbTempis1.Name = "cbTempis1";
			this.cbTempis1.SelectedIndexChanged += new System.EventHandler(this.OnCbTempis1SelectedIndexChanged);
			// 
			// nudTempis1
			// 
			this.nudTempis1.DecimalPlaces = 1;
			this.nudTempis1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			resources.ApplyResources(this.nudTempis1, "nudTempis1");
			this.nudTempis1.Name = "nudTempis1";
			this.nudTempis1.ValueChanged += new System.EventHandler(this.OnNudTempis1ValueChanged);
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.Name = "btnReset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.OnBtnResetClick);
			// 
			// TempisticheBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TempisticheBox";
			((System.ComponentModel.ISupportInitialize)(this.dgvTempis)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPageDotNet.ResumeLayout(false);
			this.tabPageMono.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudTempis5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTempis1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Mono-mode slots: each NumericUpDown holds hours, and the ComboBox with the same number
		/// holds that slot's TA/Frigo kind.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudTempis2;
		private System.Windows.Forms.ComboBox cbTempis2;
		private System.Windows.Forms.NumericUpDown nudTempis3;
		private System.Windows.Forms.ComboBox cbTempis3;
		private System.Windows.Forms.NumericUpDown nudTempis4;
		private System.Windows.Forms.ComboBox cbTempis4;
		private System.Windows.Forms.NumericUpDown nudTempis5;
		private System.Windows.Forms.ComboBox cbTempis5;
		private System.Windows.Forms.NumericUpDown nudTempis1;
		private System.Windows.Forms.ComboBox cbTempis1;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.TabPage tabPageMono;
		private System.Windows.Forms.TabPage tabPageDotNet;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TextBox txtTotalFrigoGrille;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtFrigoOre;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblOre;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTotalGrille;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.TextBox txtTotaleOre;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.DataGridView dgvTempis;
	}
}
