/*
 * Grid column whose cells are edited through a NumericUpDown. The column keeps Increment,
 * DecimalPlaces, Minimum and Maximum on its CellTemplate, and each cell copies them in Clone. When
 * editing starts, InitializeEditingControl pushes them onto the grid's editing control and clamps
 * the cell's value into range. The nested NumericUpDownEdition implements
 * IDataGridViewEditingControl: it hands its value back as text and marks the current cell dirty on
 * every change, so the grid commits the edit.
 */
using System;
using System.Windows.Forms;

namespace VelsaRix
{
	/// <summary>
	/// Colonne de grille dont les cellules éditent leurs heures dans un NumericUpDown borné.
	/// </summary>
	public class DataGridViewNumericUpDownColumn : DataGridViewColumn
	{
		/// <summary>
		/// The template cell passed to the base is the only place the column's settings live.
		/// </summary>
		public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
		{
		}

		//! Les valeurs passent par le modèle, que la grille clone pour chaque ligne.
		private DataGridViewNumericUpDownCell Modele
		{
			get
			{
				// The cast holds because the constructor installs this cell type. If CellTemplate
				// were replaced by another cell type, the cast would throw.
				return (DataGridViewNumericUpDownCell)CellTemplate;
			}
		}

		/// <summary>
		/// Setting a value on the column changes only the template. Cells cloned from it afterwards
		/// carry the new value, while existing cells keep the copy they were cloned with.
		/// </summary>
		public decimal Increment
		{
			get
			{
				return Modele.Increment;
			}
			set
			{
				Modele.Increment = value;
			}
		}

		public int DecimalPlaces
		{
			get
			{
				return Modele.DecimalPlaces;
			}
			set
			{
				Modele.DecimalPlaces = value;
			}
		}

		public decimal Minimum
		{
			get
			{
				return Modele.Minimum;
			}
			set
			{
				Modele.Minimum = value;
			}
		}

		public decimal Maximum
		{
			get
			{
				return Modele.Maximum;
			}
			set
			{
				Modele.Maximum = value;
			}
		}
	}

	/// <summary>
	/// Cellule qui porte les bornes, le pas et les décimales de son NumericUpDown d'édition.
	/// </summary>
	public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// Defaults used when nothing is set: step 1, no decimals, range 0 to 100.
		/// </summary>
		private decimal m_decIncrement = 1;
		private int m_nDecimalPlaces = 0;
		private decimal m_decMinimum = 0;
		private decimal m_decMaximum = 100;

		public decimal Increment
		{
			get
			{
				return m_decIncrement;
			}
			set
			{
				m_decIncrement = value;
			}
		}

		public int DecimalPlaces
		{
			get
			{
				return m_nDecimalPlaces;
			}
			set
			{
				m_nDecimalPlaces = value;
			}
		}

		public decimal Minimum
		{
			get
			{
				return m_decMinimum;
			}
			set
			{
				m_decMinimum = value;
			}
		}

		public decimal Maximum
		{
			get
			{
				return m_decMaximum;
			}
			set
			{
				m_decMaximum = value;
			}
		}

		public override Type EditType
		{
			get
			{
				// Tells the grid which control type to create and reuse for editing cells of this
				// column.
				return typeof(NumericUpDownEdition);
			}
		}

		public override object Clone()
		{
			// base.Clone does not carry this subclass's fields, so they are copied here. Without
			// this, every row cell would fall back to the defaults of step 1 over 0 to 100.
			DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
			cell.Increment = Increment;
			cell.DecimalPlaces = DecimalPlaces;
			cell.Minimum = Minimum;
			cell.Maximum = Maximum;
			return cell;
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// The base sets up the editing control first, and the bounds and value below then
			// replace what it set.
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			// The grid's editing control is a NumericUpDownEdition because EditType names that
			// type, which makes this cast valid.
			NumericUpDown nud = (NumericUpDown)DataGridView.EditingControl;
			// The bounds are set before Value because NumericUpDown refuses a Value outside
			// Minimum to Maximum.
			nud.DecimalPlaces = DecimalPlaces;
			nud.Increment = Increment;
			nud.Minimum = Minimum;
			nud.Maximum = Maximum;
			// An empty cell, null or DBNull, starts from 0 and is then clamped, so with Minimum 2
			// it opens at 2.
			decimal decValeur = 0;
			object objValeur = GetValue(rowIndex);
			if (objValeur != null && objValeur != DBNull.Value)
				decValeur = Convert.ToDecimal(objValeur);
			// Clamps into range. With the default 0 to 100, a stored 150 opens as 100 and a stored
			// -3 opens as 0.
			nud.Value = Math.Max(Minimum, Math.Min(Maximum, decValeur));
		}

		//! Contrôle d'édition : un NumericUpDown qui rend sa valeur à la cellule.
		private class NumericUpDownEdition : NumericUpDown, IDataGridViewEditingControl
		{
			/// <summary>
			/// The grid assigns the grid, row and change flag through the interface properties
			/// below. m_dgv stays null until then, which OnValueChanged checks.
			/// </summary>
			private DataGridView m_dgv;
			private int m_nRowIndex;
			private bool m_bValueChanged;

			public DataGridView EditingControlDataGridView
			{
				get { return m_dgv; }
				set { m_dgv = value; }
			}

			public object EditingControlFormattedValue
			{
				// The formatted value is the decimal as text in the current culture. The setter
				// turns text back into a decimal with Convert.ToDecimal, which also uses the
				// current culture.
				get { return Value.ToString(); }
				set { Value = Convert.ToDecimal(value); }
			}

			public int EditingControlRowIndex
			{
				get { return m_nRowIndex; }
				set { m_nRowIndex = value; }
			}

			public bool EditingControlValueChanged
			{
				get { return m_bValueChanged; }
				set { m_bValueChanged = value; }
			}

			public Cursor EditingPanelCursor
			{
				get { return Cursors.Default; }
			}

			public bool RepositionEditingControlOnValueChange
			{
				get { return false; }
			}

			public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
			{
				Font = dataGridViewCellStyle.Font;
			}

			/// <summary>
			/// Claims every key, so while editing, arrows and other keys go to the spinner instead
			/// of moving between grid cells.
			/// </summary>
			public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
			{
				return true;
			}

			public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
			{
				return EditingControlFormattedValue;
			}

			public void PrepareEditingControlForEdit(bool selectAll)
			{
			}

			protected override void OnValueChanged(EventArgs e)
			{
				base.OnValueChanged(e);
				// Every change of Value sets the flag and marks the grid's current cell dirty, so
				// the grid commits the new number when the edit ends.
				m_bValueChanged = true;
				if (m_dgv != null)
					m_dgv.NotifyCurrentCellDirty(true);
			}
		}
	}
}
