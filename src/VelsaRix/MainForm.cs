/*
 * Runs the main window of a dough calculator. Recipe inputs live in textboxes and are copied into
 * the shared Calc object by UpdateData(false) before any calculation, save or export;
 * UpdateData(true) pushes them back after a reset or load. Calcola, GenererTempistiche and the
 * export methods of Calc produce the text that the form shows and colours line by line. Global
 * carries state shared with other windows: language, quantity option, last button action, which
 * result view is shown, and a red, yellow or green indicator. Red means no valid calculation, and
 * several actions refuse to run until a calculation turns it green. Most TextChanged handlers
 * detach themselves while they validate or rewrite a box, so a programmatic write does not
 * re-enter the same handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Xml;
using System.Text;

namespace VelsaRix
{
	public class MainForm : Form
	{
		/// <summary>
		/// Clone of the thread's starting culture with "." decimals and fixed time and date
		/// patterns. SetCurrentCulture falls back to it when neither Italian nor French can be
		/// used, so number parsing in UpdateData and CheckValeurs uses "." in every case.
		/// </summary>
		protected CultureInfo m_ciCurrentCulture = null;
		/// <summary>
		/// The Italian and French cultures get the same "." decimal separator before use, so
		/// switching language between edits does not change how the textboxes are parsed.
		/// </summary>
		protected CultureInfo m_ciItalienCulture = null;
		protected CultureInfo m_ciAnglaisCulture = null;
		protected CultureInfo m_ciFrancaisCulture = null;
		/// <summary>
		/// Resource set for this form's captions. RetraceControles reads every caption from it
		/// again after a language switch, and the lookups follow the thread's CurrentUICulture.
		/// </summary>
		public ResourceManager m_RmMnForm;
		/// <summary>
		/// Fingerprint of the numeric inputs, as returned by GetTotalData. It is taken after every
		/// reset, load, import and successful save, and IsModified reports a change when the
		/// current sum differs from it.
		/// </summary>
		private double m_dblTotalData = 0;
		/// <summary>
		/// Catches edits the numeric sum cannot see. The recipe name, the notes and the date picker
		/// set it, and it is cleared at the same points where m_dblTotalData is refreshed.
		/// </summary>
		private bool m_bTextModified = false;
		/// <summary>
		/// Single calculator instance holding every recipe value and both timing tables. It is
		/// created in the constructor before the first Reset, which needs it.
		/// </summary>
		protected Calc m_Calc;

		private IContainer components = null;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem itmRicettaCollaInXml;
		private ToolStripMenuItem itmImportRicetta;
		private ToolStripMenuItem itmRicettaCopiaInXml;
		private ToolStripMenuItem itmExportRicetta;
		private ToolStripMenuItem itmExportRisultati;
		private ToolStripMenuItem itmAnteprimaEmail;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem itmRisultCopiaHtml;
		private ToolStripMenuItem itmRisultCopiaTesto;
		private ToolStripMenuItem mnuImportExport;
		private ToolStripMenuItem itmTempisticheReset;
		private Button btnSuivant;
		private ToolStripMenuItem itmTempisticheAppretto;
		private ToolStripMenuItem itmTempistichePuntata;
		private ToolStripSeparator toolStripSeparator3;
		private Button btnApplicaPc;
		private PictureBox pbxIndicator_red;
		private PictureBox pbxIndicator_green;
		private PictureBox pbxIndicator_yellow;
		private Label label27;
		private Label label21;
		private Label label18;
		private TextBox txtTempPuntata;
		private TextBox txtTempAppretto;
		private Label label28;
		private TabPage pgeTemperature;
		private TextBox txtFarina1_w;
		private TextBox txtFarina2_w;
		private TextBox txtFarina3_w;
		private TextBox txtWMixFarine;
		private GroupBox grbMixFarine;
		private Label label20;
		private GroupBox grbConsiglioOre;
		private TextBox txtConsiglioOre;
		private NumericUpDown nudFarina1;
		private NumericUpDown nudFarina2;
		private NumericUpDown nudFarina3;
		private Label label17;
		private TextBox txtFarina3_peso;
		private Label label19;
		private Label label15;
		private TextBox txtFarina1_peso;
		private Label label16;
		private TextBox txtFarina2_peso;
		private TabPage pgeMixFarine;
		private Label label14;
		private Label label9;
		private TextBox txtWFarina;
		private TextBox txtProtFarina;
		private TabPage pgeConsiglio;
		private TabPage pgeNote;
		private TabControl tabControl1;
		private Button btnSendMail;
		private ToolStripSeparator toolStripSeparator1;
		private TextBox txtCoefCalcolo;
		private Label label2;
		private RichTextBox txtRisultati1;
		private RichTextBox txtRisultati2;
		private DateTimePicker dateTimePicker1;
		private RadioButton rbtnQuantita1;
		private RadioButton rbtnQuantita2;
		private ToolStripMenuItem itmConfig;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem itmImpostaLingua;
		private ToolStripMenuItem itmEsci;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem itmSalvare;
		private ToolStripMenuItem itmAprire;
		private ToolStripMenuItem mnuFile;
		private ToolStripMenuItem itmHelp;
		private ToolStripMenuItem itmInfo;
		private ToolStripMenuItem mnuHelp;
		private ToolStripMenuItem itmFrançais;
		private ToolStripMenuItem itmItalien;
		private ToolStripMenuItem mnuOptions;
		private MenuStrip menuStrip1;
		private TextBox txtNote;
		private GroupBox grbQuantita;
		private GroupBox grbImpastamento;
		private TextBox txtInfo;
		private TextBox txtGrassiLitro;
		private TextBox txtSaleLitro;
		private Label label26;
		private Button btnSalvare;
		private Button btnAprire;
		private Button btnReset;
		private Label label25;
		private Label label24;
		private Label label23;
		private Label label22;
		private TextBox txtFarina;
		private TextBox txtAcqua;
		private TextBox txtApprettoOre;
		private TextBox txtTemperatura;
		private TextBox txtFrigoOre;
		private TextBox txtPuntataOre;
		private Label label11;
		private Label label13;
		private Label label10;
		private Label label12;
		private Label label8;
		private TextBox txtImpastamento;
		private TextBox txtSale;
		private Label label6;
		private Label label7;
		private TextBox txtGrassi;
		private Button btnCalcola;
		private Label label3;
		private Label label4;
		private Label label5;
		private TextBox txtNumeroPanielli;
		private TextBox txtPesoPaniello;
		private TextBox txtIdro;
		private Label label1;
		private TextBox txtNomeRicetta;

		/// <summary>
		/// Thin wrapper over m_bTextModified: edit handlers set it to true, and reset, load, import
		/// and save set it back to false.
		/// </summary>
		private bool TextModified {
			get { return m_bTextModified; }
			set { m_bTextModified = value; }
		}
		
		#region Constructor
		/// <summary>
		/// Returns the calling thread's UI culture, which SetCurrentCulture changes only when
		/// Italian or French is selected and available.
		/// </summary>
		public CultureInfo GetCurrentUICulture()
		{
			return Thread.CurrentThread.CurrentUICulture;
		}
		
		
		/// <summary>
		/// Order matters. Cultures and resource checks come first, then the local configuration,
		/// then SetCurrentCulture, and only then InitializeComponent, so the designer resources
		/// load for the chosen language. Calc and Reset come last because Reset writes into the
		/// controls.
		/// </summary>
		public MainForm()
		{
			string strError = String.Empty;
			// sauvegarde Culture actuelle
			m_ciCurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			
			// reglage formats localization desires
			m_ciCurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
			// Together with the "." decimal separator set just above, these patterns make times
			// read as 24-hour HH:mm and dates as day/month/year whatever the system locale.
			m_ciCurrentCulture.DateTimeFormat.TimeSeparator = ":";
			m_ciCurrentCulture.DateTimeFormat.ShortTimePattern = "HH:mm";
			m_ciCurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
			
			// gestion des Cultures et langages
			m_RmMnForm = new ResourceManager("VelsaRix.MainForm", Assembly.GetExecutingAssembly());
			// Italian gets the same number, time and date overrides as the fallback culture.
			m_ciItalienCulture = new CultureInfo ("it-IT");
			m_ciItalienCulture.NumberFormat.NumberDecimalSeparator = ".";
			m_ciItalienCulture.DateTimeFormat.TimeSeparator = ":";
			m_ciItalienCulture.DateTimeFormat.ShortTimePattern = "HH:mm";
			m_ciItalienCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";			
			
			// la Culture Italien est-elle disponible?
			if (m_RmMnForm.GetResourceSet(m_ciItalienCulture, true, false) == null) {
				// With tryParents false, GetResourceSet returns null when no resource set exists
				// for exactly it-IT. The language is then marked unavailable, and its menu item is
				// disabled further down.
				Global.EnableItalien = false;
			}

			// Only the decimal separator is overridden for French; its time and date patterns stay
			// the fr-FR defaults.
			m_ciFrancaisCulture = new CultureInfo ("fr-FR");
			m_ciFrancaisCulture.NumberFormat.NumberDecimalSeparator = ".";
			
			// la Culture Francais est-elle disponible?
			if (m_RmMnForm.GetResourceSet(m_ciFrancaisCulture, true, false) == null) {
				Global.EnableFrancais = false;
			}
			
			// Reads the local configuration and returns errors through strError. It runs before
			// SetCurrentCulture and the menu setup, which read Global.Langue, the language flags
			// and the note length limit.
			Global.LireConfigLocal(ref strError);
			if (strError != String.Empty) { MessageBox.Show(strError); }
			
			// application du reglage des formats
			SetCurrentCulture();
			
			// InitializeComponent calls ApplyResources for each control, which picks the resources
			// matching the current UI culture; that is why it follows SetCurrentCulture.
			InitializeComponent();
			
			// Result panels are display only; the form fills and colours them itself.
			txtRisultati1.ReadOnly = true;
			txtRisultati2.ReadOnly = true;
			
			// gestion farines
			nudFarina1.Minimum = 0;
			// Flour 1 starts at 100 percent and flours 2 and 3 at 0. Each spinner takes whole
			// percents from 0 to 100, and UpdateMixFarine later sets flour 1 from Calc.
			nudFarina1.Maximum = 100;
			nudFarina1.Value = 100;
			nudFarina1.Increment = 1;
			
			nudFarina2.Minimum = 0;
			nudFarina2.Maximum = 100;
			nudFarina2.Value = 0;
			nudFarina2.Increment = 1;
			
			nudFarina3.Minimum = 0;
			nudFarina3.Maximum = 100;
			nudFarina3.Value = 0;
			nudFarina3.Increment = 1;

			// formatage affichage selon OS : pour Mono afin d'harmoniser affichage...	
			switch (Environment.OSVersion.Platform) {
				case PlatformID.Unix:
					txtRisultati1.Font = new Font("Monospace", 8);
					txtRisultati2.Font = new Font("Monospace", 8);
					Font fItalic = new Font("Helvetica", 9, FontStyle.Italic);
					rbtnQuantita1.Font = fItalic;
					rbtnQuantita2.Font = fItalic;
					break;
				case PlatformID.MacOSX:
					txtRisultati1.Font = new Font("Monospace", 8);
					txtRisultati2.Font = new Font("Monospace", 8);
					Font fItalicMac = new Font("Helvetica", 9, FontStyle.Italic);
					rbtnQuantita1.Font = fItalicMac;
					rbtnQuantita2.Font = fItalicMac;
					break;
			}

			// longueur maxi des notes
			if (Global.NoteMaxLenght < 2048) {
				txtNote.MaxLength = 2048;
			}
			else if (Global.NoteMaxLenght > 32767) {
				txtNote.MaxLength = 32767;
			}
			else {
				txtNote.MaxLength = Global.NoteMaxLenght;
			}

			// gestion langues
			itmItalien.Enabled = Global.EnableItalien;
			itmFrançais.Enabled = Global.EnableFrancais;
			
			if (Global.Langue == Global.eLangue.it) {
				itmItalien.Checked = true;
			}
			else if (Global.Langue == Global.eLangue.fr) {
				itmFrançais.Checked = true;
			}

			// Reset fills every control from the freshly initialised Calc and leaves the indicator
			// red.
			m_Calc = new Calc();
			Reset();
			
			// With ActionBouton set to None, ShowMessage gives its box the Info suffix until a
			// button records another action.
			Global.ActionBouton = Global.eActionBouton.None;
		}

		/// <summary>
		/// Applies the selected language only when its resources exist. Otherwise, for example with
		/// Langue it and EnableItalien false, only CurrentCulture is set to the cloned fallback and
		/// the UI culture is left as it was, so captions keep their current language.
		/// </summary>
		private void SetCurrentCulture()
		{	
			if (Global.Langue == Global.eLangue.it && Global.EnableItalien) {
				Thread.CurrentThread.CurrentCulture = m_ciItalienCulture;
				Thread.CurrentThread.CurrentUICulture = m_ciItalienCulture;
			}
			else if (Global.Langue == Global.eLangue.fr && Global.EnableFrancais) {
				Thread.CurrentThread.CurrentCulture = m_ciFrancaisCulture;
				Thread.CurrentThread.CurrentUICulture = m_ciFrancaisCulture;
			}
			else {
				Thread.CurrentThread.CurrentCulture = m_ciCurrentCulture;
			}
		}
		
		/// <summary>
		/// Designer resources are applied once, at construction, so after a language switch every
		/// caption is read again by key. ResourceManager.GetString without a culture argument uses
		/// the thread's CurrentUICulture, which SetCurrentCulture has just changed.
		/// </summary>
		private void RetraceControles()
		{
			// "$this.Text" is the key under which the form's own title is stored.
			Text = m_RmMnForm.GetString("$this.Text");
			mnuFile.Text = m_RmMnForm.GetString("mnuFile.Text");
			itmAprire.Text = m_RmMnForm.GetString("itmAprire.Text");
			itmSalvare.Text = m_RmMnForm.GetString("itmSalvare.Text");
			itmEsci.Text = m_RmMnForm.GetString("itmEsci.Text");
			itmAnteprimaEmail.Text = m_RmMnForm.GetString("itmAnteprimaEmail.Text");
			mnuOptions.Text = m_RmMnForm.GetString("mnuOptions.Text");
			itmImpostaLingua.Text = m_RmMnForm.GetString("itmImpostaLingua.Text");
			itmItalien.Text = m_RmMnForm.GetString("itmItalien.Text");
			itmFrançais.Text = m_RmMnForm.GetString("itmFrançais.Text");
			itmConfig.Text = m_RmMnForm.GetString("itmConfig.Text");
			itmTempistichePuntata.Text = m_RmMnForm.GetString("itmTempistichePuntata.Text");
			itmTempisticheAppretto.Text = m_RmMnForm.GetString("itmTempisticheAppretto.Text");
			itmTempisticheReset.Text = m_RmMnForm.GetString("itmTempisticheReset.Text");
			mnuImportExport.Text = m_RmMnForm.GetString("mnuImportExport.Text");
			itmRisultCopiaTesto.Text = m_RmMnForm.GetString("itmRisultCopiaTesto.Text");
			itmRisultCopiaHtml.Text = m_RmMnForm.GetString("itmRisultCopiaHtml.Text");
			itmRicettaCollaInXml.Text = m_RmMnForm.GetString("itmRicettaCollaInXml.Text");
			itmRicettaCopiaInXml.Text = m_RmMnForm.GetString("itmRicettaCopiaInXml.Text");
			itmExportRisultati.Text = m_RmMnForm.GetString("itmExportRisultati.Text");
			itmExportRicetta.Text = m_RmMnForm.GetString("itmExportRicetta.Text");
			itmImportRicetta.Text = m_RmMnForm.GetString("itmImportRicetta.Text");
			itmInfo.Text = m_RmMnForm.GetString("itmInfo.Text");
			
			label1.Text = m_RmMnForm.GetString("label1.Text");
			label2.Text = m_RmMnForm.GetString("label2.Text");
			label3.Text = m_RmMnForm.GetString("label3.Text");
			label4.Text = m_RmMnForm.GetString("label4.Text");
			label5.Text = m_RmMnForm.GetString("label5.Text");
			label6.Text = m_RmMnForm.GetString("label6.Text");
			label7.Text = m_RmMnForm.GetString("label7.Text");
			label8.Text = m_RmMnForm.GetString("label8.Text");
			label9.Text = m_RmMnForm.GetString("label9.Text");
			label10.Text = m_RmMnForm.GetString("label10.Text");
			label11.Text = m_RmMnForm.GetString("label11.Text");
			label12.Text = m_RmMnForm.GetString("label12.Text");
			label13.Text = m_RmMnForm.GetString("label13.Text");
			label14.Text = m_RmMnForm.GetString("label14.Text");
			label15.Text = m_RmMnForm.GetString("label15.Text");
			label16.Text = m_RmMnForm.GetString("label16.Text");
			label17.Text = m_RmMnForm.GetString("label17.Text");
			label20.Text = m_RmMnForm.GetString("label20.Text");
			label21.Text = m_RmMnForm.GetString("label21.Text");
			label22.Text = m_RmMnForm.GetString("label22.Text");
			label23.Text = m_RmMnForm.GetString("label23.Text");
			label24.Text = m_RmMnForm.GetString("label24.Text");
			label25.Text = m_RmMnForm.GetString("label25.Text");
			label26.Text = m_RmMnForm.GetString("label26.Text");
			label27.Text = m_RmMnForm.GetString("label27.Text");
			
			rbtnQuantita1.Text = m_RmMnForm.GetString("rbtnQuantita1.Text");
			rbtnQuantita2.Text = m_RmMnForm.GetString("rbtnQuantita2.Text");
			
			grbQuantita.Text = m_RmMnForm.GetString("grbQuantita.Text");
			grbImpastamento.Text = m_RmMnForm.GetString("grbImpastamento.Text");
			grbConsiglioOre.Text = m_RmMnForm.GetString("grbConsiglioOre.Text");
			grbMixFarine.Text = m_RmMnForm.GetString("grbMixFarine.Text");
			
			btnAprire.Text = m_RmMnForm.GetString("btnAprire.Text");
			btnSalvare.Text = m_RmMnForm.GetString("btnSalvare.Text");
			btnReset.Text = m_RmMnForm.GetString("btnReset.Text");
			btnCalcola.Text = m_RmMnForm.GetString("btnCalcola.Text");
			btnApplicaPc.Text = m_RmMnForm.GetString("btnApplicaPc.Text");
			
			pgeNote.Text = m_RmMnForm.GetString("pgeNote.Text");
			pgeConsiglio.Text = m_RmMnForm.GetString("pgeConsiglio.Text");
			pgeMixFarine.Text = m_RmMnForm.GetString("pgeMixFarine.Text");
			pgeTemperature.Text = m_RmMnForm.GetString("pgeTemperature.Text");
		}
		#endregion
		
		#region Events Specific Handlers
		/// <summary>
		/// Sets the language, swaps the check marks, and changes the thread culture before
		/// re-reading captions. It then flags the configuration so Exit writes the new choice.
		/// </summary>
		private void onItmItalienClick(object sender, EventArgs e)
		{
			Global.Langue = Global.eLangue.it;
			itmItalien.Checked = true;
			itmFrançais.Checked = false;

			SetCurrentCulture();
			RetraceControles();
			Global.ConfigModified = true;
		}
		
		/// <summary>
		/// Same sequence as the Italian handler, for French.
		/// </summary>
		private void onItmFrançaisClick(object sender, EventArgs e)
		{
			Global.Langue = Global.eLangue.fr;
			itmFrançais.Checked = true;
			itmItalien.Checked = false;

			SetCurrentCulture();
			RetraceControles();
			Global.ConfigModified = true;
		}

		/// <summary>
		/// Pulls the textboxes into Calc, then reports a change in three cases: a string or date
		/// was edited, the numeric fingerprint differs from the one taken at the last reset, load
		/// or save, or Calc reports that its timings changed.
		/// </summary>
		private bool IsModified()
		{
			UpdateData(false);
			if (TextModified == true || GetTotalData() != m_dblTotalData || m_Calc.IsTempisModified()) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// bVersIHM true copies Calc into the controls; false copies the controls into Calc.
		/// Parsing uses the thread culture, so "." is the decimal separator. On a parse error the
		/// message is shown and false is returned, and fields assigned before the failing one keep
		/// their new values in Calc.
		/// </summary>
		private bool UpdateData(bool bVersIHM)
		{
			try {
				if (bVersIHM) {
					txtNomeRicetta.Text = m_Calc.m_strNomeRicetta;
					// Each write below raises the box's TextChanged handler when the text differs,
					// which validates it and sets the indicator red. Callers set the final
					// indicator afterwards.
					txtNumeroPanielli.Text = m_Calc.m_dblNumeroPanielli.ToString();
					txtPesoPaniello.Text = m_Calc.m_dblPesoPaniello.ToString();
					txtIdro.Text = m_Calc.m_dblIdro.ToString();
					txtSaleLitro.Text = m_Calc.m_dblSaleLitro.ToString();
					txtGrassiLitro.Text = m_Calc.m_dblGrassiLitro.ToString();
					txtFarina.Text = m_Calc.m_dblFarina.ToString();
					txtAcqua.Text = m_Calc.m_dblAcqua.ToString();
					txtSale.Text = m_Calc.m_dblSale.ToString();
					txtGrassi.Text = m_Calc.m_dblGrassi.ToString();
					txtImpastamento.Text = m_Calc.m_dblImpastamento.ToString();
					txtPuntataOre.Text = m_Calc.m_dblPuntataOre.ToString();
					txtApprettoOre.Text = m_Calc.m_dblApprettoOre.ToString();
					txtFrigoOre.Text = m_Calc.m_dblFrigoOre.ToString();
					// Changing this box runs onTxtTemperaturaTextChanged, which copies the value
					// into both phase temperature boxes and into Calc's two phase temperatures.
					txtTemperatura.Text = m_Calc.m_dblTemperatura.ToString();
					txtTempPuntata.Text = m_Calc.m_dblPuntataTemp.ToString();
					txtTempAppretto.Text = m_Calc.m_dblApprettoTemp.ToString();
					txtCoefCalcolo.Text = m_Calc.m_dblCoefCalcolo.ToString();
					// A new date raises OnDateTimePicker1ValueChanged, which sets TextModified;
					// Reset and the load paths clear it again after this call.
					dateTimePicker1.Value = m_Calc.m_dtCotturaDataOra;
					txtNote.Text = m_Calc.m_strNote;
					// Setting the spinners raises their ValueChanged handlers, which re-check the
					// 100 percent limit and recompute the flour mix.
					nudFarina2.Value = Convert.ToDecimal(m_Calc.m_dblFarina2Pc);
					nudFarina3.Value = Convert.ToDecimal(m_Calc.m_dblFarina3Pc);
					txtFarina1_w.Text = m_Calc.m_dblFarina1W.ToString();
					txtFarina2_w.Text = m_Calc.m_dblFarina2W.ToString();
					txtFarina3_w.Text = m_Calc.m_dblFarina3W.ToString();
				}
				else {
					m_Calc.m_strNomeRicetta = txtNomeRicetta.Text;
					m_Calc.m_dblNumeroPanielli = Convert.ToDouble(txtNumeroPanielli.Text);
					m_Calc.m_dblPesoPaniello = Convert.ToDouble(txtPesoPaniello.Text);
					m_Calc.m_dblIdro = Convert.ToDouble(txtIdro.Text);
					m_Calc.m_dblSaleLitro = Convert.ToDouble(txtSaleLitro.Text);
					m_Calc.m_dblGrassiLitro = Convert.ToDouble(txtGrassiLitro.Text);
					m_Calc.m_dblFarina = Convert.ToDouble(txtFarina.Text);
					m_Calc.m_dblAcqua = Convert.ToDouble(txtAcqua.Text);
					m_Calc.m_dblSale = Convert.ToDouble(txtSale.Text);
					m_Calc.m_dblGrassi = Convert.ToDouble(txtGrassi.Text);
					m_Calc.m_dblImpastamento = Convert.ToDouble(txtImpastamento.Text);
					m_Calc.m_dblPuntataOre = Convert.ToDouble(txtPuntataOre.Text);
					m_Calc.m_dblApprettoOre = Convert.ToDouble(txtApprettoOre.Text);
					m_Calc.m_dblFrigoOre = Convert.ToDouble(txtFrigoOre.Text);
					m_Calc.m_dblTemperatura = Convert.ToDouble(txtTemperatura.Text);
					m_Calc.m_dblPuntataTemp = Convert.ToDouble(txtTempPuntata.Text);
					m_Calc.m_dblApprettoTemp = Convert.ToDouble(txtTempAppretto.Text);
					m_Calc.m_dblCoefCalcolo = Convert.ToDouble(txtCoefCalcolo.Text);
					m_Calc.m_dtCotturaDataOra = dateTimePicker1.Value;
					m_Calc.m_strNote = txtNote.Text;
					// Spinner values are decimals with no fraction digits here, so they go back
					// into Calc as whole percentages.
					m_Calc.m_dblFarina2Pc = Convert.ToInt16(nudFarina2.Value);
					m_Calc.m_dblFarina3Pc = Convert.ToInt16(nudFarina3.Value);
					m_Calc.m_dblFarina1W = Convert.ToDouble(txtFarina1_w.Text);
					m_Calc.m_dblFarina2W = Convert.ToDouble(txtFarina2_w.Text);
					m_Calc.m_dblFarina3W = Convert.ToDouble(txtFarina3_w.Text);
				}
			}
			catch (FormatException fe) {
				// Format errors get a localized caption; any other failure shows only the
				// exception text.
				MessageBox.Show(fe.Message, Global.RmStrings.GetString("MsgErrFormatNonOk"));
				return false;
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds a cheap fingerprint: the plain sum of every numeric input plus Calc's timing
		/// value. It refreshes Calc from the textboxes first. If the number of dough balls goes
		/// from 6 to 8, the sum rises by 2 and IsModified sees a change.
		/// </summary>
		private double GetTotalData()
		{
			double dblTotal = 0.000;

			UpdateData(false);
			try {
				dblTotal += m_Calc.m_dblNumeroPanielli;
				dblTotal += m_Calc.m_dblPesoPaniello;
				dblTotal += m_Calc.m_dblIdro;
				dblTotal += m_Calc.m_dblSaleLitro;
				dblTotal += m_Calc.m_dblGrassiLitro;
				dblTotal += m_Calc.m_dblFarina;
				dblTotal += m_Calc.m_dblAcqua;
				dblTotal += m_Calc.m_dblSale;
				dblTotal += m_Calc.m_dblGrassi;
				dblTotal += m_Calc.m_dblImpastamento;
				dblTotal += m_Calc.m_dblPuntataOre;
				dblTotal += m_Calc.m_dblApprettoOre;
				dblTotal += m_Calc.m_dblTemperatura;
				dblTotal += m_Calc.m_dblFrigoOre;
				dblTotal += m_Calc.m_dblPuntataTemp;
				dblTotal += m_Calc.m_dblApprettoTemp;
				dblTotal += m_Calc.m_dblCoefCalcolo;
				dblTotal += m_Calc.m_dblFarina2Pc;
				dblTotal += m_Calc.m_dblFarina3Pc;
				dblTotal += m_Calc.m_dblFarina1W;
				dblTotal += m_Calc.m_dblFarina2W;
				dblTotal += m_Calc.m_dblFarina3W;
				dblTotal += m_Calc.GetValueTempis();
				return dblTotal;
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
				// On failure the fingerprint is 0.
				return 0;
			}
		}
		
		/// <summary>
		/// Picks the quantity option from the loaded values. With both balls and flour above 0 it
		/// follows Global.ChoixQuantites; with only balls above 0 it takes option 1; otherwise it
		/// takes option 2. For example, 0 balls and flour 1000 select option 2.
		/// </summary>
		private void InitCheckboxState()
		{
			if (m_Calc.m_dblNumeroPanielli > 0 && m_Calc.m_dblFarina > 0) {
				if (Global.ChoixQuantites == Global.eQuantites.Choix1) {
					rbtnQuantita1.Checked = true;
				} else {
					// Checking the second button unchecks the first, which runs
					// onRbtnQuantita1CheckedChanged and updates the read-only states and
					// Global.ChoixQuantites.
					rbtnQuantita2.Checked = true;
				}			
			} else if (m_Calc.m_dblNumeroPanielli > 0) {
				rbtnQuantita1.Checked = true;
				return;
			} else {
				rbtnQuantita2.Checked = true;
			}			
		}
		
		/// <summary>
		/// Order matters. Calc is reset, its values are pushed into the controls, the option is
		/// chosen and the outputs are cleared. Only then are the fingerprint taken and TextModified
		/// cleared, because pushing the name, notes and date sets that flag. The indicator is set
		/// red last, overriding the yellow left by the option handler.
		/// </summary>
		private void Reset()
		{
			m_Calc.Init();
			UpdateData(true);
			InitCheckboxState();
			txtInfo.Clear();
			txtRisultati1.Clear();
			txtRisultati2.Clear();
			m_dblTotalData = GetTotalData();
			TextModified = false;
			// UpdateTemperatura may have painted this box fuchsia on yellow. The normal colours
			// are restored, using txtFrigoOre's background as the reference.
			txtTemperatura.ForeColor = ForeColor;
			txtTemperatura.BackColor = txtFrigoOre.BackColor;	// pour initialiser la couleur du textbox
			SetFlechesState();
			// The second result panel returns to the ingredient view rather than the timing view.
			Global.ResultVisible = Global.eResultVisible.Res2;
			UpdateIndicator(Global.eIndicator.Red);
		}

		/// <summary>
		/// Closing with the window button goes through the same Exit check, and cancelling it keeps
		/// the form open.
		/// </summary>
		private void onMainFormFormClosing(object sender, FormClosingEventArgs e)
		{
			if (Exit() == false) {
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Clears the outputs and runs Calc.Calcola. On success it shows both result texts with
		/// their colours, refreshes the flour mix and average temperature, shows the recommended
		/// flour strength in blue and turns the indicator green. An error message is shown in red
		/// even after a success, replacing the blue text.
		/// </summary>
		private void CalcolaImpasto()
		{
			string strResult1 = string.Empty;
			string strResult2 = string.Empty;
			string strErrMsg = string.Empty;
			bool bOk;
			string strInfoDebug = "DEBUG infos\r\n-----------\r\n";

			txtInfo.Clear();
			txtRisultati1.Clear();
			txtRisultati2.Clear();
			try {
				// The finally block restores the cursor whatever Calcola does.
				this.UseWaitCursor = true;
				
				strInfoDebug += "OS=" + Environment.OSVersion.Platform.ToString() + "\r\n";
				strInfoDebug += "CurrentCulture=" + Thread.CurrentThread.CurrentCulture.DisplayName + "\r\n";
				// The platform and culture summary appears only in debug mode.
				if (Global.ModeDebug) { ShowMessage(strInfoDebug); }
				
				bOk = m_Calc.Calcola(out strResult1, out strResult2, out strErrMsg);
				
				if (bOk) {
					txtRisultati1.Text = strResult1;
					// Colouring works by line index, so it must follow the Text assignment. Text
					// with fewer than six lines makes the indexing throw, which lands in the catch
					// below.
					MiseEnFormeResult1();			
					txtRisultati2.Text = strResult2;
					Global.ResultVisible = Global.eResultVisible.Res2;
					MiseEnFormeResult2();
					
					UpdateMixFarine();
					UpdateTemperatura();
					UpdateInfo(m_Calc.GetWConsigliata(), true, Color.Blue);
					UpdateIndicator(Global.eIndicator.Green);
				}
	
				if (strErrMsg != String.Empty) {
					UpdateInfo(strErrMsg, true, Color.Red);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
			finally {
				this.UseWaitCursor = false;			
			}
		}

		/// <summary>
		/// Records the action, copies the inputs into Calc, and calculates only if they all parse.
		/// When timing tables have rows, a failed timing check shows the reason and downgrades the
		/// result to yellow. The Next button state is refreshed in every case.
		/// </summary>
		private void onBtnCalcolaClick(object sender, EventArgs e)
		{
			string strErrMsg = string.Empty;

			Global.ActionBouton = Global.eActionBouton.Calcola;
			
			if (UpdateData(false)) {
				CalcolaImpasto();

				if (m_Calc.m_dtblTempisPuntata.Rows.Count > 0 || m_Calc.m_dtblTempisAppretto.Rows.Count > 0) {
						// A failed check changes the display only when it also returns a message.
						if (m_Calc.CheckValueTempistiche(out strErrMsg) == false && strErrMsg != string.Empty) {
							UpdateInfo(strErrMsg, true, Color.Red);
							UpdateIndicator(Global.eIndicator.Yellow);
						}	
				}				
			}
			SetFlechesState();
		}

		/// <summary>
		/// Colours the first six lines of the first panel by fixed position, one colour per line as
		/// the inline tags mark. Each line is selected from GetFirstCharIndexFromLine for its
		/// length, so the text needs at least six lines.
		/// </summary>
		private void MiseEnFormeResult1()
		{
			txtRisultati1.SelectionStart = txtRisultati1.GetFirstCharIndexFromLine(0);
			txtRisultati1.SelectionLength = txtRisultati1.Lines[0].Length;
			txtRisultati1.SelectionColor = Color.White;		//TITRE
			
			txtRisultati1.SelectionStart = txtRisultati1.GetFirstCharIndexFromLine(1);
			txtRisultati1.SelectionLength = txtRisultati1.Lines[1].Length;
			txtRisultati1.SelectionColor = Color.LightGreen;	//FARINA
			
			txtRisultati1.SelectionStart = txtRisultati1.GetFirstCharIndexFromLine(2);
			txtRisultati1.SelectionLength = txtRisultati1.Lines[2].Length;
			txtRisultati1.SelectionColor = Color.Yellow;		//ACQUA
			
			txtRisultati1.SelectionStart = txtRisultati1.GetFirstCharIndexFromLine(3);
			txtRisultati1.SelectionLength = txtRisultati1.Lines[3].Length;
			txtRisultati1.SelectionColor = Color.LightBlue;		//LIEVITO
			
			txtRisultati1.SelectionStart = txtRisultati1.GetFirstCharIndexFromLine(4);
			txtRisultati1.SelectionLength = txtRisultati1.Lines[4].Length;
			txtRisultati1.SelectionColor = Color.LightPink;		//SALE
			
			txtRisultati1.SelectionStart = txtRisultati1.GetFirstCharIndexFromLine(5);
			txtRisultati1.SelectionLength = txtRisultati1.Lines[5].Length;
			txtRisultati1.SelectionColor = Color.Fuchsia;		//GRASSO	
		}

		/// <summary>
		/// Same fixed six-line colouring as MiseEnFormeResult1, applied to the second panel's
		/// ingredient view.
		/// </summary>
		private void MiseEnFormeResult2()
		{
			txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(0);
			txtRisultati2.SelectionLength = txtRisultati2.Lines[0].Length;
			txtRisultati2.SelectionColor = Color.White;		//TITRE
			
			txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(1);
			txtRisultati2.SelectionLength = txtRisultati2.Lines[1].Length;
			txtRisultati2.SelectionColor = Color.LightGreen;	//FARINA
			
			txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(2);
			txtRisultati2.SelectionLength = txtRisultati2.Lines[2].Length;
			txtRisultati2.SelectionColor = Color.Yellow;		//ACQUA
			
			txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(3);
			txtRisultati2.SelectionLength = txtRisultati2.Lines[3].Length;
			txtRisultati2.SelectionColor = Color.LightBlue;		//LIEVITO
			
			txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(4);
			txtRisultati2.SelectionLength = txtRisultati2.Lines[4].Length;
			txtRisultati2.SelectionColor = Color.LightPink;		//SALE
			
			txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(5);
			txtRisultati2.SelectionLength = txtRisultati2.Lines[5].Length;
			txtRisultati2.SelectionColor = Color.Fuchsia;		//GRASSO	
		}

		/// <summary>
		/// The question follows Global.ActionBouton. Reset, open, exit and import warn that all
		/// data will be lost, a timing reset warns only about the timings, and any other action
		/// gets an empty question. Only a Yes answer returns true.
		/// </summary>
		private bool Confirmation(string strCaption)
		{
			string strMsg = string.Empty;
			
			switch (Global.ActionBouton) {
				case Global.eActionBouton.Reset:
				case Global.eActionBouton.Aprire:
				case Global.eActionBouton.Exit:
				case Global.eActionBouton.Importa:
					strMsg = Global.RmStrings.GetString("MsgToutesDonneesPerdues");
					break;
				case Global.eActionBouton.TempisReset:
					strMsg = Global.RmStrings.GetString("MsgDonneesHorairesPerdues");
					break;
			}

			if (MessageBox.Show(strMsg, strCaption,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				return true;
			}	
			return false;
		}
		
		/// <summary>
		/// Asks only when something changed since the last reset, load or save.
		/// </summary>
		private void onBtnResetClick(object sender, EventArgs e)
		{
			Global.ActionBouton = Global.eActionBouton.Reset;
			if (IsModified() && Confirmation("Reset") == false) {
				return;
			}
			Reset();
		}
		
		/// <summary>
		/// Asks before discarding changes, then opens the dialog in the recipe folder when it
		/// exists and in the start folder otherwise.
		/// </summary>
		private void onBtnAprireClick(object sender, EventArgs e)
		{
			string strFilePath = string.Empty;
			string strErrMsg = string.Empty;
			short nNbValuesRead = 0;
			OpenFileDialog ofd = new OpenFileDialog();
			
			Global.ActionBouton = Global.eActionBouton.Aprire;
			if (IsModified() && Confirmation("Aprire") == false) {
				return;
			}
			
			ofd.Title = "Aprire file";
			ofd.Filter = "XML files|*.xml";
			if (Directory.Exists(Global.RicetteDir)) {
				ofd.InitialDirectory = Global.RicetteDir;
			} 
			else {
				ofd.InitialDirectory = System.Windows.Forms.Application.StartupPath;
			}
			ofd.RestoreDirectory = true;
			ofd.FileName = "";
			
			if (ofd.ShowDialog() == DialogResult.OK) {
				// Reset runs before loading, so values missing from the file keep their defaults;
				// it also runs when the load then fails.
				Reset();
				strFilePath = ofd.FileName;
				// ChargerDonnees returns how many values it read. Any positive count is applied to
				// the controls and becomes the new unmodified state.
				nNbValuesRead = m_Calc.ChargerDonnees(strFilePath, out strErrMsg);
				if (nNbValuesRead > 0) {
					UpdateData(true);
					InitCheckboxState();
					m_dblTotalData = GetTotalData();
					TextModified = false;
					UpdateInfo(Global.RmStrings.GetString("MsgNbParamLus") + nNbValuesRead.ToString() , true, Color.Black);
					// Called by hand so the coefficient box is recoloured even when its text did
					// not change during the push.
					onTxtCoefCalcoloTextChanged(txtCoefCalcolo, null);
				}
				if (strErrMsg != String.Empty) { MessageBox.Show(strErrMsg); }
			}
		}

		/// <summary>
		/// Saves only when every input parses; the proposed file name is the recipe name plus
		/// ".xml".
		/// </summary>
		private void onBtnSalvareClick(object sender, EventArgs e)
		{
			string strFilePath = string.Empty;
			string strErrMsg = string.Empty;
			short nNbValuesWrite = 0;
			SaveFileDialog sfd = new SaveFileDialog();
			
			if (UpdateData(false) == false) {
				return;
			}
			
			sfd.FileName = m_Calc.m_strNomeRicetta + ".xml";
			sfd.Filter = "XML files|*.xml";
			if (Directory.Exists(Global.RicetteDir)) {
				sfd.InitialDirectory = Global.RicetteDir;
			} 
			else {
				sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath;
			}
			sfd.RestoreDirectory = true;
			
			if (sfd.ShowDialog() == DialogResult.OK) {
				string strDir = Path.GetDirectoryName(sfd.FileName);
				// A different folder becomes the new recipe folder and marks the configuration for
				// writing at exit.
				if (Global.RicetteDir != strDir) {
					Global.RicetteDir = strDir;
					Global.ConfigModified = true;
				}
				strFilePath = sfd.FileName;
				// A positive count of written values makes the current inputs the new unmodified
				// state. The error text is shown whenever it is non-empty, including after a
				// positive count.
				nNbValuesWrite = m_Calc.EnregistrerDonnees(strFilePath, out strErrMsg);
				if (nNbValuesWrite > 0) {
					m_dblTotalData = GetTotalData();
					TextModified = false;
					UpdateInfo(Global.RmStrings.GetString("MsgNbParamEcrits") + nNbValuesWrite.ToString() , true, Color.Black);
				}
				if (strErrMsg != String.Empty) { MessageBox.Show(strErrMsg); }
			}

		}

		/// <summary>
		/// bClear chooses between replacing and appending. A TextBox has one ForeColor, so
		/// appending in a new colour also recolours the earlier text.
		/// </summary>
		private void UpdateInfo(string strInfo, bool bClear, Color color)
		{
			if (bClear) { txtInfo.Clear(); }
			txtInfo.ForeColor = color;
			txtInfo.AppendText(strInfo);
		}

		/// <summary>
		/// The recipe name, notes and date are not in the numeric fingerprint, so their handlers
		/// set TextModified instead.
		/// </summary>
		private void onTxtNoteTextChanged(object sender, EventArgs e)
		{
			TextModified = true;
			
		}
		
		/// <summary>
		/// Same reason as the notes handler.
		/// </summary>
		private void onTxtNomeRicettaTextChanged(object sender, EventArgs e)
		{
			TextModified = true;
			
		}

		/// <summary>
		/// Gives the dialog title an Info suffix when no action is recorded and a Help suffix for
		/// the help command; any other action leaves the title unchanged.
		/// </summary>
		private void ShowMessage(string strMsg)
		{
			InfoBox dlgInfo = new InfoBox();

			if (Global.ActionBouton == Global.eActionBouton.None) {
				dlgInfo.Text += " - Info";
			} else if (Global.ActionBouton == Global.eActionBouton.Help) {
				dlgInfo.Text += " - Help";
			}
			dlgInfo.ShowD(strMsg);
		}
		
		
		/// <summary>
		/// Setting About means ShowMessage adds no title suffix. The text is built in French only
		/// when Langue is fr; every other language gets the Italian text.
		/// </summary>
		private void onItmInfoClick(object sender, EventArgs e)
		{
			Global.ActionBouton = Global.eActionBouton.About;
			string strMsg = string.Empty;
			
			// The version from Global.Version heads the text.
			strMsg = "VelsaRix v." + Global.Version + "\r\n\r\n";
			if (Global.Langue == Global.eLangue.fr) {
				strMsg += "Calculateur à pizza inspiré de SollaBex (interface graphique pour le calculateur ECP de JohnSample) ";
				strMsg += "et de CalcolaPizza (le calculateur de la Confraternità de la Pizza).\r\n\r\n";
				strMsg += "Développée par Sydetro avec SharpDevelop v4.4\r\n";
				strMsg += "Langage C#, Microsoft .NET Framework 4.0\r\n\r\n";
				strMsg += "Merci à:\r\n";
				strMsg += "- FooBaker et BarBaker pour les formules de calcul de la levure.\r\n";
				strMsg += "- BarBaker pour les formules de calcul des heures de maturation, de la force de la farine et la conversion protéine / force.\r\n";
				strMsg += "- ChefSample pour les idées d'amélioration.\r\n";
				strMsg += "Merci à tous les membres de la Confraternità de la Pizza.\r\n(http://laconfraternitadellapizza.forumfree.it)\r\n\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.1 - 27/02/2016 - Sydetro\r\n";
				strMsg += "- exportation des résultats sous forme d'e-mail.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.2 - 26/03/2016 - Sydetro\r\n";
				strMsg += "- estimation des heures de maturation en fonction de la force de la farine (formule de BarBaker).\r\n";
				strMsg += "- conversion protéines / force farine (formule de BarBaker).\r\n";
				strMsg += "- calcul des quantités pour un mélange de farines.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.3 - Sydetro\r\n";
				strMsg += "- 29/03/2016: calcul de la force moyenne d'un mix de farines.\r\n";
				strMsg += "- 09/04/2016: bugfix sur mise à zéro qté de farine et ajout prévisualisation e-mail.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.4 - Sydetro\r\n";
				strMsg += "- 17/04/2016: calcul de la température moyenne pointage/apprêt.\r\n";
				strMsg += "- 17/04/2016: correctifs mineurs et ajout indicateur LED.\r\n";
				strMsg += "- 19/04/2016: bugfix sur calcul temperature moyenne.\r\n";
				strMsg += "- 21/04/2016: bugfix sur récupération des valeurs avant calcul.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.5 - Sydetro\r\n";
				strMsg += "- 23/04/2016: calcul automatique des ingrédients pour l'option 2 (idée: ChefSample).\r\n";
				strMsg += "- 25/04/2016: conversion vers Framework .NET 4.0 (était 3.5)\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.6 - Sydetro\r\n";
				strMsg += "- 05/06/2016: possibilité de définir les horaires détaillés pour chaque phse TA/Frigo.\r\n";
				strMsg += "- 11/06/2016: les résultats peuvent être exportés via copier/coller dans le presse-papiers.\r\n";
				strMsg += "- 18/06/2016: les recettes peuvent être importées et exportées via copier/coller dans le presse-papiers.\r\n";
				strMsg += "- 22/06/2016: adaptation des nouvelles fonctionnalités pour Mono.\r\n";
			} else {
				strMsg += "Calcolatore per pizza ispirato da SollaBex (interfaccia grafica verso il calcolatore ECP da JohnSample) ";
				strMsg += "e da CalcolaPizza (il calcolatore della Confraternità della Pizza).\r\n\r\n";
				strMsg += "Sviluppato da Sydetro con SharpDevelop v4.4\r\n";
				strMsg += "Linguaggio C#, Microsoft .NET Framework v4.0\r\n\r\n";
				strMsg += "Si ringraziano:\r\n";
				strMsg += "- FooBaker e BarBaker per le formule di calcolo del lievito.\r\n";
				strMsg += "- BarBaker per le formule di calcolo delle ore di maturazione, della forza della farina e la converzione proteine / forza.\r\n";
				strMsg += "- ChefSample per le idee di miglioramento.\r\n";
				strMsg += "Grazie a tutti i membri della Confraternità della Pizza.\r\n(http://laconfraternitadellapizza.forumfree.it)\r\n\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.1 - 27/02/2016 - Sydetro\r\n";
				strMsg += "- esportazione dei risultati sotto forma di e-mail.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.2 - 26/03/2016 - Sydetro\r\n";
				strMsg += "- stima delle ore di maturazione in base alla forza della farina (formula BarBaker).\r\n";
				strMsg += "- converzione proteine / forza farina (formula BarBaker).\r\n";
				strMsg += "- calcolo delle quantità per un mix di farine.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.3 - Sydetro\r\n";
				strMsg += "- 29/03/2016: calcolo della forza media per un mix di farine.\r\n";
				strMsg += "- 09/04/2016: bugfix su azzeramento della quantità di farina e aggiunto anteprima e-mail.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.4 - Sydetro\r\n";
				strMsg += "- 17/04/2016: calcolo della temperatura media puntata/appretto.\r\n";
				strMsg += "- 17/04/2016: correzioni minori e aggiunto di indicatore LED.\r\n";
				strMsg += "- 19/04/2016: bugfix sul calcolo temperatura media.\r\n";
				strMsg += "- 21/04/2016: bugfix sul recupero dei valori prima il calcolo.\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.5 - Sydetro\r\n";
				strMsg += "- 23/04/2016: calcolo automatico degli ingredienti per l'opzione 2 (idea: ChefSample).\r\n";
				strMsg += "- 25/04/2016: conversione in Framework .NET 4.0 (era 3.5)\r\n";
				strMsg += "------------------------------------------------\r\n";
				strMsg += "v1.6 - Sydetro\r\n";
				strMsg += "- 05/06/2016: possibilità di dettagliare le tempistiche per ogni fase TA/Frigo.\r\n";
				strMsg += "- 11/06/2016: i risultati possono essere esportati via copia/incolla nella clipboard.\r\n";
				strMsg += "- 18/06/2016: le ricette possono essere importate et esportate via copia/incolla nella clipboard.\r\n";
				strMsg += "- 22/06/2016: adattamento delle nuove funzionalità per Mono.\r\n";			
			}

			ShowMessage(strMsg);
		}
		
		/// <summary>
		/// With ActionBouton set to Help, ShowMessage adds the Help suffix. Again the text is
		/// French only for fr and Italian otherwise.
		/// </summary>
		private void onItmHelpClick(object sender, EventArgs e)
		{
			Global.ActionBouton = Global.eActionBouton.Help;
			string strMsg = string.Empty;
			
			if (Global.Langue == Global.eLangue.fr) {
				strMsg += "Le résultat du calcul de la levure correspond à de la levure de bière fraiche.\r\n";
				strMsg += "Si vous utilisez de la levure sèche, le résultat doit être divisé par 3.\r\n\r\n";
				
				strMsg += "-----------------------------------------\r\n";
				strMsg += "Configuration pour utilisation de VelsaRix avec Linux et MacOSX:\r\n\r\n";
				strMsg += "Consulter les sites de documentation de votre système pour installer le package ";
				strMsg += "'mono'.\r\n\r\n";
				
				strMsg += "-----------------------------------------\r\n";
				strMsg += "Pour utiliser la fonction d'envoi de mail, il faut configurer l'application avec les paramètres de votre serveur SMTP, comme quand on installe un client de messagerie type Outlook ou Thunderbird.\r\n";
				strMsg += "Renseigner les paramètres dans l'écran de configuration (menu Options->Configuration).\r\n";
				strMsg += "Les paramètres sont prédéfinis pour Gmail, il suffit d'entrer son login + password de messagerie et de préciser le destinataire.\r\n";
				strMsg += "En cas de d'erreur liée à la sécurité Gmail, il faut autoriser les applications à se connecter à Gmail, voir:\r\n";
				strMsg += "https://support.google.com/accounts/answer/6010255?hl=fr\r\n";
				strMsg += "(suivre l'option 2)\r\n\r\n";
				
				strMsg += "-----------------------------------------\r\n";
				strMsg += "Conseil d'utilisation à TA pour les débutants:\r\n";
				strMsg += "1 - déterminer les heures de maturation en fonction de votre farine\r\n";
				strMsg += "=> dans l'onglet 'Conseil maturation', saisissez la force (W) de votre farine ou son taux de protéines.\r\n";
				strMsg += "=> la durée mini de maturation est indiquée en bleu (ex. pour W=300, durée mini=16h)\r\n";
				strMsg += "\r\n";

				strMsg += "2 - répartir les heures sur les phases de pointage et d'apprêt\r\n";
				strMsg += "=> pour une TA de 19°C, privilégier un apprêt long (9-10h), pour une TA plus haute, on peut réduire l'apprêt, jusqu'à 4-5h en été.\r\n";
				strMsg += "\r\n";
				
				strMsg += "3 - régler le coefficient de calcul\r\n";
				strMsg += "=> si la durée totale correspond à la durée mini conseillée, laisser le coefficient à sa valeur par défaut (57.5).\r\n";
				strMsg += "=> si la durée totale dépasse la plage de durée conseillée, abaisser le coefficient à 50.\r\n";

			} else {
				strMsg += "Il risultato del calcolo di lievito corrisponde al lievito di birra fresco.\r\n";
				strMsg += "Se si usa lievito secco, il risultato deve essere diviso per 3.\r\n\r\n";

				strMsg += "-----------------------------------------\r\n";
				strMsg += "Configurazione per l'utilizzo di VelsaRix con Linux e MacOSX:\r\n\r\n";
				strMsg += "Consultare i siti di documentazione del sistema operativo per installare il pacchetto ";
				strMsg += "'mono'.\r\n\r\n";
				
				strMsg += "-----------------------------------------\r\n";
				strMsg += "Per utilizzare la funzione di invio email, configurare l'applicazione con le impostazioni per il server SMTP.\r\n";
				strMsg += "Inserire i parametri nella finestra di configurazione (Opzioni->Configurazione).\r\n";
				strMsg += "La configurazione è predefinita per Gmail, se si dispone di un account Gmail, non resta che inserire l'indirizzo di login (nome utente) e il password, e, infine, aggiungere un destinatario.\r\n";
				strMsg += "Se si incontra un problema di sicurezza con Gmail, si deve consentire alle app meno sicure di accedere al tuo account. Andare qui:\r\n";
				strMsg += "https://support.google.com/accounts/answer/6010255?hl=it\r\n";
				strMsg += "e fare quello consigliato all opzione 2.\r\n\r\n";

				strMsg += "-----------------------------------------\r\n";
				strMsg += "Consiglio all'uso a TA per i principianti:\r\n";
				strMsg += "1 - determinare le ore di maturazione a seconda della farina\r\n";
				strMsg += "=> Nella scheda 'Consiglio maturazione', inserire la forza (W) della vostra farina o il suo livello di proteine.\r\n";
				strMsg += "=> La durata di maturazione mini è indicata in blu (es. W=300, durata mini=16 ore)\r\n";
				strMsg += "\r\n";

				strMsg += "2 - allocare le ore sulle fasi di puntata ed appretto\r\n";
				strMsg += "=> Per una TA di 19°C, favorire un appretto lungo (9-10 ore), per una maggiore TA, si può ridurre fine a 4-5 ore in estate.\r\n";
				strMsg += "\r\n";
				
				strMsg += "3 - regolare il coefficiente di calcolo\r\n";
				strMsg += "=> Se la durata totale corrisponde alla durata mini consigliata, lasciare il coefficiente al valore di default (57.5).\r\n";
				strMsg += "=> Se la durata totale supera l'intervallo di durata consigliata, abbassare il coefficiente a 50.\r\n";
			}

			ShowMessage(strMsg);
		}
		
		/// <summary>
		/// The menu items reuse the button handlers, so confirmation and dialogs behave the same.
		/// </summary>
		private void onItmAprireClick(object sender, EventArgs e)
		{
			onBtnAprireClick(sender, e);
		}
		
		private void onItmSalvareClick(object sender, EventArgs e)
		{
			onBtnSalvareClick(sender, e);
		}
		
		/// <summary>
		/// Exit has already asked and written the configuration here, so the FormClosing handler is
		/// detached before Close to keep it from asking a second time.
		/// </summary>
		private void onItmEsciClick(object sender, EventArgs e)
		{
			if (Exit() == true) {
				this.FormClosing -= new FormClosingEventHandler(this.onMainFormFormClosing);
				this.Close();
			}
		}
		
		/// <summary>
		/// Asks before discarding changes, then writes the configuration only if something flagged
		/// it as changed. A write error is shown but does not stop the exit.
		/// </summary>
		private bool Exit()
		{
			string strErrMsg = string.Empty;
			
			Global.ActionBouton = Global.eActionBouton.Exit;
			if (IsModified() && Confirmation("Exit") == false) {
				return false;
			}
			
			if (Global.ConfigModified == true){
				Global.EcrireConfigLocal(ref strErrMsg);
				if (strErrMsg != String.Empty) { MessageBox.Show(strErrMsg); }
			}			
			
			return true;
		}

		/// <summary>
		/// Opens the configuration dialog; nothing on this form is refreshed afterwards.
		/// </summary>
		private void onItmConfigClick(object sender, EventArgs e)
		{
			ConfigBox dlgConfig = new ConfigBox();
			dlgConfig.ShowD();
		}
		
		/// <summary>
		/// Runs on both check and uncheck of the first option. Option 1 makes txtNumeroPanielli,
		/// txtPesoPaniello, txtIdro, txtSaleLitro and txtGrassiLitro editable and txtFarina,
		/// txtAcqua, txtSale and txtGrassi read-only. Option 2 reverses that and enables the
		/// percentage button. Either change leaves the indicator yellow.
		/// </summary>
		void onRbtnQuantita1CheckedChanged(object sender, EventArgs e)
		{	
			if (rbtnQuantita1.Checked == true) {
				txtNumeroPanielli.ReadOnly = false;
				txtPesoPaniello.ReadOnly = false;
				txtIdro.ReadOnly = false;
				txtSaleLitro.ReadOnly = false;
				txtGrassiLitro.ReadOnly = false;
				txtFarina.ReadOnly = true;
				txtAcqua.ReadOnly = true;
				txtSale.ReadOnly = true;
				txtGrassi.ReadOnly = true;
				Global.ChoixQuantites = Global.eQuantites.Choix1;
				btnApplicaPc.Enabled = false;

			} else {
				txtNumeroPanielli.ReadOnly = true;
				txtPesoPaniello.ReadOnly = true;
				txtIdro.ReadOnly = true;
				txtSaleLitro.ReadOnly = true;
				txtGrassiLitro.ReadOnly = true;
				txtFarina.ReadOnly = false;
				txtAcqua.ReadOnly = false;
				txtSale.ReadOnly = false;
				txtGrassi.ReadOnly = false;
				Global.ChoixQuantites = Global.eQuantites.Choix2;
				btnApplicaPc.Enabled = true;
			}
			UpdateIndicator(Global.eIndicator.Yellow);
		}
		
		/// <summary>
		/// Validates the textbox passed as sender. Empty text becomes "0", then the text must parse
		/// as a double in the current culture: "" becomes "0" and passes, while "abc" shows a
		/// format message and returns false. With bUpdateIndicator set, a valid edit turns the
		/// indicator red, marking the last result as stale.
		/// </summary>
		private bool CheckValeurs(object sender, bool bUpdateIndicator)
		{
			string strMsg = Global.RmStrings.GetString("MsgErrFormatNonOk");
			
			try {
				TextBox tbx = (TextBox) sender;
				if (tbx.Text == string.Empty) {
					// Writing "0" raises TextChanged again, which is why callers detach their
					// handler around this call.
					tbx.Text = "0";
				}
				Convert.ToDouble(tbx.Text);
				if (bUpdateIndicator) {
					UpdateIndicator(Global.eIndicator.Red);
				}
				return true;
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, strMsg);
			}
			return false;
		}
		
		/// <summary>
		/// Runs from the designer wiring and by hand after a load, with a null EventArgs. The box
		/// turns fuchsia when the coefficient differs from Global.CoeffCalcolo, so a non-default
		/// value stands out.
		/// </summary>
		void onTxtCoefCalcoloTextChanged(object sender, EventArgs e)
		{
			try {
				txtCoefCalcolo.TextChanged -= this.onTxtCoefCalcoloTextChanged;
				bool bValeursOk = CheckValeurs(sender, true);
				txtCoefCalcolo.TextChanged += this.onTxtCoefCalcoloTextChanged;
				if (!bValeursOk) {
					return;
				}
				if (Convert.ToDouble(txtCoefCalcolo.Text) != Global.CoeffCalcolo) {
					txtCoefCalcolo.ForeColor = Color.Fuchsia;
				} else {
					txtCoefCalcolo.ForeColor = ForeColor;
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Global.RmStrings.GetString("MsgErrFormatNonOk"));
			}
		}
		
		/// <summary>
		/// Each plain input handler below follows this pattern: detach, validate and mark the
		/// result stale, then reattach.
		/// </summary>
		void onTxtNumeroPanielliTextChanged(object sender, EventArgs e)
		{
			txtNumeroPanielli.TextChanged -= this.onTxtNumeroPanielliTextChanged;
			CheckValeurs(sender, true);
			txtNumeroPanielli.TextChanged += this.onTxtNumeroPanielliTextChanged;
		}
		
		void onTxtPesoPanielloTextChanged(object sender, EventArgs e)
		{
			txtPesoPaniello.TextChanged -= this.onTxtPesoPanielloTextChanged;
			CheckValeurs(sender, true);
			txtPesoPaniello.TextChanged += this.onTxtPesoPanielloTextChanged;
		}

		void onTxtIdroTextChanged(object sender, EventArgs e)
		{
			txtIdro.TextChanged -= this.onTxtIdroTextChanged;
			CheckValeurs(sender, true);
			txtIdro.TextChanged += this.onTxtIdroTextChanged;
		}
		
		void onTxtSaleLitroTextChanged(object sender, EventArgs e)
		{
			txtSaleLitro.TextChanged -= this.onTxtSaleLitroTextChanged;
			CheckValeurs(sender, true);
			txtSaleLitro.TextChanged += this.onTxtSaleLitroTextChanged;
		}
		
		void onTxtGrassiLitroTextChanged(object sender, EventArgs e)
		{
			txtGrassiLitro.TextChanged -= this.onTxtGrassiLitroTextChanged;
			CheckValeurs(sender, true);
			txtGrassiLitro.TextChanged += this.onTxtGrassiLitroTextChanged;
		}
		
		/// <summary>
		/// txtFarina is editable only in option 2, but the same check runs whenever its text
		/// changes, including pushes from UpdateData.
		/// </summary>
		void onTxtFarinaTextChanged(object sender, EventArgs e)
		{
			txtFarina.TextChanged -= this.onTxtFarinaTextChanged;
			CheckValeurs(sender, true);
			txtFarina.TextChanged += this.onTxtFarinaTextChanged;
		}
		
		void onTxtAcquaTextChanged(object sender, EventArgs e)
		{
			txtAcqua.TextChanged -= this.onTxtAcquaTextChanged;
			CheckValeurs(sender, true);
			txtAcqua.TextChanged += this.onTxtAcquaTextChanged;
		}
		
		void onTxtSaleTextChanged(object sender, EventArgs e)
		{
			txtSale.TextChanged -= this.onTxtSaleTextChanged;
			CheckValeurs(sender, true);
			txtSale.TextChanged += this.onTxtSaleTextChanged;
		}
		
		void onTxtGrassiTextChanged(object sender, EventArgs e)
		{
			txtGrassi.TextChanged -= this.onTxtGrassiTextChanged;
			CheckValeurs(sender, true);
			txtGrassi.TextChanged += this.onTxtGrassiTextChanged;
		}
		
		void onTxtImpastamentoTextChanged(object sender, EventArgs e)
		{
			txtImpastamento.TextChanged -= this.onTxtImpastamentoTextChanged;
			CheckValeurs(sender, true);
			txtImpastamento.TextChanged += this.onTxtImpastamentoTextChanged;
		}
		
		/// <summary>
		/// Unlike the plain inputs, the hours go into Calc at once, so the average temperature can
		/// be recomputed without a new calculation.
		/// </summary>
		void onTxtPuntataOreTextChanged(object sender, EventArgs e)
		{
			txtPuntataOre.TextChanged -= this.onTxtPuntataOreTextChanged;
			bool bValeursOk = CheckValeurs(sender, true);
			txtPuntataOre.TextChanged += this.onTxtPuntataOreTextChanged;
			if (!bValeursOk) {
				return;
			}
			double dblValeur;
			dblValeur = Convert.ToDouble(txtPuntataOre.Text);
			m_Calc.m_dblPuntataOre = dblValeur;
			UpdateTemperatura();
		}
		
		/// <summary>
		/// Same as the txtPuntataOre handler, for txtApprettoOre.
		/// </summary>
		void onTxtApprettoOreTextChanged(object sender, EventArgs e)
		{
			txtApprettoOre.TextChanged -= this.onTxtApprettoOreTextChanged;
			bool bValeursOk = CheckValeurs(sender, true);
			txtApprettoOre.TextChanged += this.onTxtApprettoOreTextChanged;
			if (!bValeursOk) {
				return;
			}
			double dblValeur;
			dblValeur = Convert.ToDouble(txtApprettoOre.Text);
			m_Calc.m_dblApprettoOre = dblValeur;
			UpdateTemperatura();			
		}
		
		/// <summary>
		/// Frigo hours are only validated here; they do not trigger a temperature update.
		/// </summary>
		void onTxtFrigoOreTextChanged(object sender, EventArgs e)
		{
			txtFrigoOre.TextChanged -= this.onTxtFrigoOreTextChanged;
			CheckValeurs(sender, true);
			txtFrigoOre.TextChanged += this.onTxtFrigoOreTextChanged;
		}

		/// <summary>
		/// Typing an overall temperature sets both phase temperatures to it. The phase boxes are
		/// written with their handlers detached, so they do not call UpdateTemperatura back into
		/// this box. Calc is updated only when the text parses, and the warning colours are cleared
		/// because both phases now match.
		/// </summary>
		void onTxtTemperaturaTextChanged(object sender, EventArgs e)
		{
			txtTemperatura.TextChanged -= this.onTxtTemperaturaTextChanged;
			bool bValeursOk = CheckValeurs(sender, true);
			txtTemperatura.TextChanged += this.onTxtTemperaturaTextChanged;
			
			txtTempPuntata.TextChanged -= this.onTxtTempPuntataTextChanged;
			txtTempPuntata.Text = txtTemperatura.Text;
			txtTempPuntata.TextChanged += this.onTxtTempPuntataTextChanged;
			
			txtTempAppretto.TextChanged -= this.onTxtTempApprettoTextChanged;
			txtTempAppretto.Text = txtTemperatura.Text;
			txtTempAppretto.TextChanged += this.onTxtTempApprettoTextChanged;
			if (bValeursOk) {
				m_Calc.m_dblPuntataTemp = m_Calc.m_dblApprettoTemp = Convert.ToDouble(txtTemperatura.Text);
			}

			txtTemperatura.ForeColor = ForeColor;
			txtTemperatura.BackColor = txtFrigoOre.BackColor;	// pour initialiser la couleur du textbox
		}

		/// <summary>
		/// Needs a calculation that is not red. When timing tables have rows they must pass
		/// CheckValueTempistiche; otherwise the reason is shown and the indicator turns yellow,
		/// while a pass turns it green. The result table is then built and previewed in ResultBox,
		/// and mail is sent only when that dialog returns true.
		/// </summary>
		void onBtnSendMailClick(object sender, EventArgs e)
		{
			string strErrMsg = string.Empty;
			
			if (Global.Indicator == Global.eIndicator.Red) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrCalculNotDone"), true, Color.Red);
				return;
			}
			
			if (m_Calc.m_dtblTempisPuntata.Rows.Count > 0 || m_Calc.m_dtblTempisAppretto.Rows.Count > 0) {
				if (m_Calc.CheckValueTempistiche(out strErrMsg) == false) {
					if (strErrMsg != string.Empty) {
						UpdateInfo(strErrMsg, true, Color.Red);
						UpdateIndicator(Global.eIndicator.Yellow);
					}
					return;
			    } else {
					UpdateIndicator(Global.eIndicator.Green);
			    }
			}
			
			UpdateInfo(Global.RmStrings.GetString("MsgEnvoiMail"), true, Color.Black);
			try {
				m_Calc.GenererTableResult();
				// ResultBox receives Calc's result table by reference.
				ResultBox dlgResult = new ResultBox(ref m_Calc.m_dtblResult);
				if (dlgResult.ShowD()) {
					this.UseWaitCursor = true;
					if (!m_Calc.EnvoyerMessage(out strErrMsg)) {
						if (strErrMsg != String.Empty) {
							UpdateInfo(strErrMsg, true, Color.Red);
						}
					} else {
						// Appends to the sending message rather than replacing it.
						UpdateInfo("Ok", false, Color.Black);
					}
					this.UseWaitCursor = false;
				} else {
					UpdateInfo(Global.RmStrings.GetString("MsgMailAnnule"), false, Color.Black);
				}
			}
			catch (Exception ex) {
				// Restores the cursor on the exception path too, since the normal path resets it
				// only after sending.
				this.UseWaitCursor = false;
				MessageBox.Show(ex.Message, "Mail");
				txtInfo.Clear();
			}
		}
		
		/// <summary>
		/// Turns a flour strength W into a protein value. The protein box is cleared with its
		/// handler detached, so the two handlers do not clear each other, and every exit path
		/// reattaches it. W must lie in 170..450; then protein = round((W + 414.9) / 54.5, 1). For
		/// W = 300, 714.9 / 54.5 = 13.117, shown as 13.1.
		/// </summary>
		void onTxtWFarinaTextChanged(object sender, EventArgs e)
		{
			txtInfo.Clear();
			txtProtFarina.TextChanged -= this.onTxtProtFarinaTextChanged;
			txtProtFarina.Text = string.Empty;
			txtConsiglioOre.Text = string.Empty;
			
			txtWFarina.TextChanged -= this.onTxtWFarinaTextChanged;
			bool bValeursOk = CheckValeurs(sender, false);
			txtWFarina.TextChanged += this.onTxtWFarinaTextChanged;
			if (!bValeursOk) {
				txtProtFarina.TextChanged += this.onTxtProtFarinaTextChanged;
				return;
			}
			
			double dblWFarine;
			double dblProtFarine;
			dblWFarine = Convert.ToDouble(txtWFarina.Text);
			// An out-of-range W shows a red message and leaves the protein and hours boxes empty.
			if (dblWFarine < 170 || dblWFarine > 450) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrWfarine"), true, Color.Red);
				txtProtFarina.TextChanged += this.onTxtProtFarinaTextChanged;
				return;
			}
			
			dblProtFarine = Math.Round((dblWFarine + 414.9) / 54.5, 1);
			txtProtFarina.Text = dblProtFarine.ToString();

			txtProtFarina.TextChanged += this.onTxtProtFarinaTextChanged;
			txtInfo.Clear();
			// Recommended hours are computed only from a valid W.
			UpdateOreConsigliate();
		}
		
		/// <summary>
		/// Inverse of the W handler: protein must lie in 10.7..15.9, and W = round(54.5 × protein −
		/// 414.9). For 13.1, 713.95 − 414.9 = 299.05, giving 299.
		/// </summary>
		void onTxtProtFarinaTextChanged(object sender, EventArgs e)
		{
			txtInfo.Clear();
			txtWFarina.TextChanged -= this.onTxtWFarinaTextChanged;
			txtWFarina.Text = string.Empty;
			txtConsiglioOre.Text = string.Empty;
	
			txtProtFarina.TextChanged -= this.onTxtProtFarinaTextChanged;
			bool bValeursOk = CheckValeurs(sender, false);
			txtProtFarina.TextChanged += this.onTxtProtFarinaTextChanged;
			if (!bValeursOk) {
				txtWFarina.TextChanged += this.onTxtWFarinaTextChanged;
				return;
			}
			
			double dblWFarine;
			double dblProtFarine;
			
			dblProtFarine = Convert.ToDouble(txtProtFarina.Text);
			if (dblProtFarine < 10.7 || dblProtFarine > 15.9) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrProtFarine"), true, Color.Red);
				txtWFarina.TextChanged += this.onTxtWFarinaTextChanged;
				return;
			}
			dblWFarine = Math.Round(54.5 * dblProtFarine - 414.9);
			// The clamps matter at the protein limits. A protein of 10.7 gives 168.25, rounded to
			// 168 and raised to 170; 15.9 gives 451.65, rounded to 452 and lowered to 450.
			if (dblWFarine < 170) {
				dblWFarine = 170;
			}
			if (dblWFarine > 450) {
				dblWFarine = 450;
			}
			// The W handler is still detached, so this write does not recompute protein from the
			// rounded W.
			txtWFarina.Text = dblWFarine.ToString();
			
			txtWFarina.TextChanged += this.onTxtWFarinaTextChanged;
			txtInfo.Clear();
			UpdateOreConsigliate();
		}
		
		/// <summary>
		/// Called only after txtWFarina holds a validated value; Calc turns that value into the
		/// advice text.
		/// </summary>
		void UpdateOreConsigliate()
		{
			double dblWFarine = Convert.ToDouble(txtWFarina.Text);
			string strOreConsigliate = m_Calc.GetOreConsigliate(dblWFarine);
			txtConsiglioOre.Text = strOreConsigliate;
		}
		
		
		/// <summary>
		/// Flours 2 and 3 may not exceed 100 percent together; if they would, the spinner returns
		/// to the value kept in Calc. With flour 3 at 40, raising flour 2 from 60 to 61 makes 101
		/// and puts it back to 60. Resetting Value raises this handler once more, and that call
		/// sees a valid sum.
		/// </summary>
		void onNudFarina2ValueChanged(object sender, EventArgs e)
		{
			if (!CheckMixFarineValues()) {
				nudFarina2.Value = Convert.ToDecimal(m_Calc.m_dblFarina2Pc);
			}
			m_Calc.m_dblFarina2Pc = Convert.ToInt16(nudFarina2.Value);
			UpdateMixFarine();
		}

		/// <summary>
		/// Same rule as for flour 2, seen from flour 3.
		/// </summary>
		void onNudFarina3ValueChanged(object sender, EventArgs e)
		{
			if (!CheckMixFarineValues()) {
				nudFarina3.Value = Convert.ToDecimal(m_Calc.m_dblFarina3Pc);
			}
			m_Calc.m_dblFarina3Pc = Convert.ToInt16(nudFarina3.Value);
			UpdateMixFarine();
		}
		
		/// <summary>
		/// Flour 1 gets whatever remains, so only the sum of flours 2 and 3 is checked.
		/// </summary>
		bool CheckMixFarineValues() {
			if ((nudFarina2.Value + nudFarina3.Value) > 100) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Flour 1's percentage is the value Calc returns for Farina1, and each weight comes from
		/// the out parameter. The mix strength is refreshed afterwards, and the method always
		/// returns true.
		/// </summary>
		bool UpdateMixFarine()
		{
			double dblPesoF1 = 0;
			double dblPesoF2 = 0;
			double dblPesoF3 = 0;
			
			nudFarina1.Value = Convert.ToDecimal(m_Calc.GetMixFarineValue(Global.eFarina.Farina1, out dblPesoF1));
			m_Calc.GetMixFarineValue(Global.eFarina.Farina2, out dblPesoF2);
			m_Calc.GetMixFarineValue(Global.eFarina.Farina3, out dblPesoF3);
			
			txtFarina1_peso.Text = dblPesoF1.ToString();
			txtFarina2_peso.Text = dblPesoF2.ToString();
			txtFarina3_peso.Text = dblPesoF3.ToString();
			
			UpdateWMixFarine();
			
			return true;
		}
		
		/// <summary>
		/// Strength edits pass false to CheckValeurs, so they do not mark the calculation stale.
		/// </summary>
		void onTxtFarina1_wTextChanged(object sender, System.EventArgs e)
		{
			txtFarina1_w.TextChanged -= this.onTxtFarina1_wTextChanged;
			bool bValeursOk = CheckValeurs(sender, false);
			txtFarina1_w.TextChanged += this.onTxtFarina1_wTextChanged;
			if (!bValeursOk) {
				return;
			}
			m_Calc.m_dblFarina1W = Convert.ToDouble(txtFarina1_w.Text);
			UpdateWMixFarine();
		}
		
		void onTxtFarina2_wTextChanged(object sender, System.EventArgs e)
		{
			txtFarina2_w.TextChanged -= this.onTxtFarina2_wTextChanged;
			bool bValeursOk = CheckValeurs(sender, false);
			txtFarina2_w.TextChanged += this.onTxtFarina2_wTextChanged;
			if (!bValeursOk) {
				return;
			}
			m_Calc.m_dblFarina2W = Convert.ToDouble(txtFarina2_w.Text);
			UpdateWMixFarine();
		}
		
		void onTxtFarina3_wTextChanged(object sender, System.EventArgs e)
		{
			txtFarina3_w.TextChanged -= this.onTxtFarina3_wTextChanged;
			bool bValeursOk = CheckValeurs(sender, false);
			txtFarina3_w.TextChanged += this.onTxtFarina3_wTextChanged;
			if (!bValeursOk) {
				return;
			}
			m_Calc.m_dblFarina3W = Convert.ToDouble(txtFarina3_w.Text);
			UpdateWMixFarine();
		}
		
		/// <summary>
		/// Every flour strength must lie within 0..450; otherwise a red message appears and the
		/// previous mix value stays shown.
		/// </summary>
		private void UpdateWMixFarine()
		{
			txtInfo.Clear();
			if (m_Calc.m_dblFarina1W < 0 || m_Calc.m_dblFarina1W > 450 ||
			    m_Calc.m_dblFarina2W < 0 || m_Calc.m_dblFarina2W > 450 ||
			    m_Calc.m_dblFarina3W < 0 || m_Calc.m_dblFarina3W > 450) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrWMixFarine"), true, Color.Red);
				return;
			}
			
			double dblWMixFarine = m_Calc.GetWMixFarine();
			txtWMixFarine.Text = dblWMixFarine.ToString();
		}
		
		/// <summary>
		/// A phase temperature reaches Calc only if it lies within 15..35; outside that range only
		/// a red message appears. A valid value refreshes the average.
		/// </summary>
		void onTxtTempPuntataTextChanged(object sender, EventArgs e)
		{
			txtInfo.Clear();
			txtTempPuntata.TextChanged -= this.onTxtTempPuntataTextChanged;
			bool bValeursOk = CheckValeurs(sender, true);
			txtTempPuntata.TextChanged += this.onTxtTempPuntataTextChanged;
			if (!bValeursOk) {
				return;
			}
			double dblValeur;
			dblValeur = Convert.ToDouble(txtTempPuntata.Text);
			if (dblValeur < 15 || dblValeur > 35) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrTemperature"), true, Color.Red);
				return;
			}			
			m_Calc.m_dblPuntataTemp = dblValeur;
			UpdateTemperatura();
			
		}
		
		/// <summary>
		/// Same rules as the txtTempPuntata handler.
		/// </summary>
		void onTxtTempApprettoTextChanged(object sender, EventArgs e)
		{
			txtInfo.Clear();
			txtTempAppretto.TextChanged -= this.onTxtTempApprettoTextChanged;
			bool bValeursOk = CheckValeurs(sender, true);
			txtTempAppretto.TextChanged += this.onTxtTempApprettoTextChanged;
			if (!bValeursOk) {
				return;
			}
			double dblValeur;
			dblValeur = Convert.ToDouble(txtTempAppretto.Text);
			if (dblValeur < 15 || dblValeur > 35) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrTemperature"), true, Color.Red);
				return;
			}			
			m_Calc.m_dblApprettoTemp = dblValeur;
			UpdateTemperatura();			
		}
		
		/// <summary>
		/// Writes Calc's average temperature into the overall box with its handler detached, so the
		/// value is not copied back over both phase temperatures. The box is highlighted fuchsia on
		/// yellow when the average differs from either phase temperature, and gets normal colours
		/// when it equals both.
		/// </summary>
		private void UpdateTemperatura()
		{
			txtTemperatura.TextChanged -= this.onTxtTemperaturaTextChanged;

			double dblTempMedia = m_Calc.GetTemperaturaMedia();
			txtTemperatura.Text = dblTempMedia.ToString();
			
			if (dblTempMedia != m_Calc.m_dblPuntataTemp || dblTempMedia != m_Calc.m_dblApprettoTemp) {
				txtTemperatura.ForeColor = Color.Fuchsia;
				txtTemperatura.BackColor = Color.Yellow;
			} else {
				txtTemperatura.ForeColor = ForeColor;
				txtTemperatura.BackColor = txtFrigoOre.BackColor;
			}
			
			txtTemperatura.TextChanged += this.onTxtTemperaturaTextChanged;
		}
		
		/// <summary>
		/// Other handlers read Global.Indicator to refuse actions while it is red. The three
		/// pictures are stacked and the chosen one is brought to the front, and the result copy
		/// items are enabled only while green.
		/// </summary>
		private void UpdateIndicator(Global.eIndicator eEtat)
		{
			Global.Indicator = eEtat;
			
			switch (Global.Indicator) {
				case Global.eIndicator.Yellow:
					pbxIndicator_yellow.BringToFront();
					itmRisultCopiaTesto.Enabled = false;
					itmRisultCopiaHtml.Enabled = false;
					break;
				case Global.eIndicator.Green:
					pbxIndicator_green.BringToFront();
					itmRisultCopiaTesto.Enabled = true;
					itmRisultCopiaHtml.Enabled = true;
					break;
				case Global.eIndicator.Red:
					pbxIndicator_red.BringToFront();
					itmRisultCopiaTesto.Enabled = false;
					itmRisultCopiaHtml.Enabled = false;
					break;
				default:
					break;
			}
			
		}

		/// <summary>
		/// A new date is not part of the numeric fingerprint, hence TextModified, and it
		/// invalidates the last result.
		/// </summary>
		void OnDateTimePicker1ValueChanged(object sender, EventArgs e)
		{
			TextModified = true;
			UpdateIndicator(Global.eIndicator.Red);			
		}
		
		/// <summary>
		/// Attribution automatique pour la Qte de farine et d'eau en fonction des %
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void onBtnApplicaPcClick(object sender, EventArgs e)
		{
			// The button is enabled only in option 2. Calc's UsaPercentuale supplies water, salt
			// and fat, which are rounded to whole numbers: 61.6 becomes 62, and 62.5 becomes 62
			// under the default round-to-even. They are written with the three handlers detached
			// so validation does not run for each, and the indicator is then set red once.
			string strMsgErr = string.Empty;
			bool bOk = false;
			double dblAcqua = 0;
			double dblSale = 0;
			double dblGrassi = 0;
			
			txtInfo.Clear();
			
			Global.ActionBouton = Global.eActionBouton.UsaPC;
			if (UpdateData(false) == false) {
				return;
			}
			
			bOk = m_Calc.UsaPercentuale(out dblAcqua, out dblSale, out dblGrassi, out strMsgErr);

			if (bOk) {
				txtAcqua.TextChanged -= this.onTxtAcquaTextChanged;
				txtSale.TextChanged -= this.onTxtSaleTextChanged;
				txtGrassi.TextChanged -= this.onTxtGrassiTextChanged;
								
				// The rounded values reach only the textboxes; Calc gets them at the next
				// UpdateData(false).
				txtAcqua.Text = Math.Round(dblAcqua,0).ToString();
				txtSale.Text = Math.Round(dblSale,0).ToString();
				txtGrassi.Text = Math.Round(dblGrassi,0).ToString();
				
				txtAcqua.TextChanged += this.onTxtAcquaTextChanged;
				txtSale.TextChanged += this.onTxtSaleTextChanged;
				txtGrassi.TextChanged += this.onTxtGrassiTextChanged;
				UpdateIndicator(Global.eIndicator.Red);
			}
			
			if (strMsgErr != String.Empty) {
				UpdateInfo(strMsgErr, true, Color.Red);
			}			
		}
		
		/// <summary>
		/// Next and the timing reset are offered only when at least one timing table has rows.
		/// </summary>
		private void SetFlechesState()
		{
			if (m_Calc.m_dtblTempisPuntata.Rows.Count > 0 || m_Calc.m_dtblTempisAppretto.Rows.Count > 0) {
				btnSuivant.Enabled = true;
				itmTempisticheReset.Enabled = true;
			} else {
				btnSuivant.Enabled = false;
				itmTempisticheReset.Enabled = false;
			}
		}
		
		/// <summary>
		/// Needs a calculation that is not red. The table is copied before the dialog edits it by
		/// reference, and a cancel puts the copy back. On OK the timing view is regenerated if it
		/// is shown; otherwise the info box is cleared.
		/// </summary>
		private void onItmTempistichePuntataClick(object sender, EventArgs e)
		{
			double dblOreFrigoDisponibile = 0;

			Global.ActionBouton = Global.eActionBouton.TempisPuntata;
			
			if (Global.Indicator == Global.eIndicator.Red) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrCalculNotDone"), true, Color.Red);
				return;
			}

			// Passes true to GetOreFrigoDisponibile for the Puntata table; the Appretto handler
			// passes false.
			dblOreFrigoDisponibile = m_Calc.GetOreFrigoDisponibile(true);

			DataTable dtBackup = m_Calc.m_dtblTempisPuntata.Copy();

			TempisticheBox dlgTempis = new TempisticheBox(ref m_Calc.m_dtblTempisPuntata, m_Calc.m_dblPuntataOre, dblOreFrigoDisponibile);
			if (!dlgTempis.ShowD()) {
				m_Calc.m_dtblTempisPuntata = dtBackup.Copy();//Restore last backup.
			} else {
				if (Global.ResultVisible == Global.eResultVisible.Res3) {
					onBtnSuivantClick(sender, e);
				} else {
					txtInfo.Clear();
				}
			}
			SetFlechesState();
		}
		
		/// <summary>
		/// Same flow as the Puntata timings, for the Appretto table.
		/// </summary>
		private void onItmTempisticheApprettoClick(object sender, EventArgs e)
		{
			double dblOreFrigoDisponibile = 0;
			
			Global.ActionBouton = Global.eActionBouton.TempisAppretto;
			
			if (Global.Indicator == Global.eIndicator.Red) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrCalculNotDone"), true, Color.Red);
				return;
			}

			dblOreFrigoDisponibile = m_Calc.GetOreFrigoDisponibile(false);

			DataTable dtBackup = m_Calc.m_dtblTempisAppretto.Copy();

			TempisticheBox dlgTempis = new TempisticheBox(ref m_Calc.m_dtblTempisAppretto, m_Calc.m_dblApprettoOre, dblOreFrigoDisponibile);
			if (!dlgTempis.ShowD()) {
				m_Calc.m_dtblTempisAppretto = dtBackup.Copy();//Restore last backup.
			} else {
				if (Global.ResultVisible == Global.eResultVisible.Res3) {
					onBtnSuivantClick(sender, e);
				} else {
					txtInfo.Clear();
				}
			}
			SetFlechesState();
		}
		
		/// <summary>
		/// Switches the second panel to the timing view and fills it from Calc.GenererTempistiche.
		/// On success Next is disabled, since the view is already shown, and the indicator turns
		/// green. An error message then turns it yellow, even after a success.
		/// </summary>
		private void onBtnSuivantClick(object sender, EventArgs e)
		{
			bool bOk;
			string strResult = string.Empty;
			string strErrMsg = string.Empty;
			
			if (Global.Indicator == Global.eIndicator.Red) {
				UpdateInfo(Global.RmStrings.GetString("MsgErrCalculNotDone"), true, Color.Red);
				return;
			}
			
			txtInfo.Clear();
			
			txtRisultati2.Clear();
			Global.ResultVisible = Global.eResultVisible.Res3;
			
			bOk = m_Calc.GenererTempistiche(out strResult, out strErrMsg);
			
			if (bOk) {
				txtRisultati2.Text = strResult;
				MiseEnFormeResult3();
				
				btnSuivant.Enabled = false;
				UpdateIndicator(Global.eIndicator.Green);
			}

			if (strErrMsg != String.Empty) {
				UpdateInfo(strErrMsg, true, Color.Red);
				UpdateIndicator(Global.eIndicator.Yellow);
			}
			
		}
		
		/// <summary>
		/// Mise en forme resultat pour Tempistiche
		/// </summary>
		private void MiseEnFormeResult3()
		{
			// The line count is taken once; formatting does not change the text, so it stays valid
			// through the loop.
			string[] lgsResults = txtRisultati2.Lines;
			int nNbLignes = lgsResults.Length;
			Color color;
			// The bold font is derived from the panel's current selection font.
			Font fontDepartApprGras = new Font(txtRisultati2.SelectionFont, FontStyle.Bold);
			
			for(int i=0; i < nNbLignes; i++) {
				txtRisultati2.SelectionStart = txtRisultati2.GetFirstCharIndexFromLine(i);
				txtRisultati2.SelectionLength = txtRisultati2.Lines[i].Length;
				
				// Lines are white by default, yellow when they contain "TA" and light blue when
				// they contain "Frigo"; the later test wins when both appear.
				color = Color.White;
				if (txtRisultati2.SelectedText.Contains("TA")) {
					color = Color.Yellow;
				}
				if (txtRisultati2.SelectedText.Contains("Frigo")) {
					color = Color.LightBlue;
				}
				txtRisultati2.SelectionColor = color;
				
				// Lines containing the localized phase titles are set bold.
				if (txtRisultati2.SelectedText.Contains(Global.RmStrings.GetString("ResPuntata")) ||
				    txtRisultati2.SelectedText.Contains(Global.RmStrings.GetString("ResAppretto"))) {
					txtRisultati2.SelectionFont = fontDepartApprGras;
				}
			}
		}
		
		/// <summary>
		/// Asks only when a timing table has rows. Both tables are emptied together, and the timing
		/// view is blanked if it is shown.
		/// </summary>
		private void onItmTempisticheResetClick(object sender, EventArgs e)
		{
			Global.ActionBouton = Global.eActionBouton.TempisReset;

			if ((m_Calc.m_dtblTempisPuntata.Rows.Count > 0 || m_Calc.m_dtblTempisAppretto.Rows.Count > 0) && 
			    Confirmation("Reset") == true) {
				m_Calc.m_dtblTempisPuntata.Clear();
				m_Calc.m_dtblTempisAppretto.Clear();
				if (Global.ResultVisible == Global.eResultVisible.Res3) {
					txtRisultati2.Clear();
				}
			}
			SetFlechesState();
		}
		
		/// <summary>
		/// Copies Calc's text export to the clipboard; the item is enabled only while the indicator
		/// is green.
		/// </summary>
		void onItmRisultCopiaTestoClick(object sender, EventArgs e)
		{
			string strResultat = string.Empty;
			try {
				m_Calc.GenererExportTexte(out strResultat);
				Clipboard.SetText(strResultat, TextDataFormat.Text);
				UpdateInfo(Global.RmStrings.GetString("MsgDonneesCopieesClipboard"), true, Color.Blue);
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// The HTML export is placed on the clipboard as plain text.
		/// </summary>
		void onItmRisultCopiaHtmlClick(object sender, EventArgs e)
		{
			try {
				// Export en HTML
				string strResultat = string.Empty;
				m_Calc.GenererHtmlResult(out strResultat);
				Clipboard.SetText(strResultat, TextDataFormat.Text);
				UpdateInfo(Global.RmStrings.GetString("MsgDonneesCopieesClipboard"), true, Color.Blue);
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// The preview goes through the full send-mail path, including ResultBox.
		/// </summary>
		void onItmAnteprimaEmailClick(object sender, EventArgs e)
		{
			onBtnSendMailClick(sender, e);
		}
		
		/// <summary>
		/// Copies the inputs into Calc, then has Calc write the recipe as XML into a StringBuilder.
		/// On success that text goes to the clipboard; otherwise the error is shown.
		/// </summary>
		void onItmRicettaCopiaXmlClick(object sender, EventArgs e)
		{
			string strMsgErr = string.Empty;
			
			if (UpdateData(false) == false) {
				return;
			}
			try {
				StringBuilder strb = new StringBuilder();
				XmlWriter wtr = XmlWriter.Create(strb);
				
				m_Calc.ExporterDonneesXml(ref wtr, out strMsgErr);
				if (strMsgErr != string.Empty) {
					MessageBox.Show(strMsgErr);
					UpdateInfo(Global.RmStrings.GetString("MsgMailAnnule"), true, Color.Red);
				} else {
					Clipboard.SetText(strb.ToString(), TextDataFormat.Text);
					UpdateInfo(Global.RmStrings.GetString("MsgDonneesCopieesClipboard"), true, Color.Blue);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
			
		/// <summary>
		/// Works like opening a file, but the XML comes from an InputBox. The flow is a
		/// confirmation if anything was modified, then Reset, then ImportaRicetta; on a positive
		/// count the values become the new unmodified state.
		/// </summary>
		void onItmRicettaCollaXmlClick(object sender, EventArgs e)
		{
			string strInputXml = string.Empty;
			string strErrMsg = string.Empty;
			short nNbValuesRead = 0;
			
			Global.ActionBouton = Global.eActionBouton.Importa;
			
			if (IsModified() && Confirmation("Import") == false) {
				return;
			}

			InputBox inputBox = new InputBox();
			bool bOk = inputBox.ShowD(ref strInputXml);
			
			if (bOk) {
				// Reset runs before importing, so absent values keep their defaults.
				Reset();
				nNbValuesRead = m_Calc.ImportaRicetta(strInputXml, out strErrMsg);
				if (nNbValuesRead > 0) {
					UpdateData(true);
					InitCheckboxState();
					m_dblTotalData = GetTotalData();
					TextModified = false;
					UpdateInfo(Global.RmStrings.GetString("MsgNbParamLus") + nNbValuesRead.ToString() , true, Color.Black);
					onTxtCoefCalcoloTextChanged(txtCoefCalcolo, null);
				}
				
				if (strErrMsg != String.Empty) {
					MessageBox.Show(strErrMsg, Global.RmStrings.GetString("MsgErrImportXml"));
				} 
			}
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Standard disposal of the designer components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Each ApplyResources call loads the localized text and layout for the
		/// current UI culture, and the event handlers are wired here. Option 1 starts checked, and
		/// txtFarina, txtAcqua, txtSale and txtGrassi start read-only. The flour spinners are
		/// read-only, so they change through their arrows. FormClosing is attached last;
		/// onItmEsciClick detaches it.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.txtNomeRicetta = new TextBox();
			this.label1 = new Label();
			this.grbQuantita = new GroupBox();
			this.btnApplicaPc = new Button();
			this.rbtnQuantita2 = new RadioButton();
			this.rbtnQuantita1 = new RadioButton();
			this.txtGrassi = new TextBox();
			this.txtSale = new TextBox();
			this.txtAcqua = new TextBox();
			this.txtFarina = new TextBox();
			this.label22 = new Label();
			this.label23 = new Label();
			this.label24 = new Label();
			this.label25 = new Label();
			this.txtGrassiLitro = new TextBox();
			this.label7 = new Label();
			this.label6 = new Label();
			this.txtSaleLitro = new TextBox();
			this.txtIdro = new TextBox();
			this.txtPesoPaniello = new TextBox();
			this.txtNumeroPanielli = new TextBox();
			this.label5 = new Label();
			this.label4 = new Label();
			this.label3 = new Label();
			this.btnCalcola = new Button();
			this.grbImpastamento = new GroupBox();
			this.label2 = new Label();
			this.txtCoefCalcolo = new TextBox();
			this.dateTimePicker1 = new DateTimePicker();
			this.txtTemperatura = new TextBox();
			this.txtImpastamento = new TextBox();
			this.label26 = new Label();
			this.txtFrigoOre = new TextBox();
			this.label8 = new Label();
			this.label12 = new Label();
			this.label11 = new Label();
			this.txtApprettoOre = new TextBox();
			this.txtPuntataOre = new TextBox();
			this.label13 = new Label();
			this.label10 = new Label();
			this.btnReset = new Button();
			this.btnAprire = new Button();
			this.btnSalvare = new Button();
			this.txtInfo = new TextBox();
			this.txtNote = new TextBox();
			this.menuStrip1 = new MenuStrip();
			this.mnuFile = new ToolStripMenuItem();
			this.itmAprire = new ToolStripMenuItem();
			this.itmSalvare = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.itmEsci = new ToolStripMenuItem();
			this.mnuOptions = new ToolStripMenuItem();
			this.itmImpostaLingua = new ToolStripMenuItem();
			this.itmItalien = new ToolStripMenuItem();
			this.itmFrançais = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.itmConfig = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.itmTempistichePuntata = new ToolStripMenuItem();
			this.itmTempisticheAppretto = new ToolStripMenuItem();
			this.itmTempisticheReset = new ToolStripMenuItem();
			this.mnuImportExport = new ToolStripMenuItem();
			this.itmExportRisultati = new ToolStripMenuItem();
			this.itmRisultCopiaTesto = new ToolStripMenuItem();
			this.itmRisultCopiaHtml = new ToolStripMenuItem();
			this.itmExportRicetta = new ToolStripMenuItem();
			this.itmRicettaCopiaInXml = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.itmAnteprimaEmail = new ToolStripMenuItem();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.itmImportRicetta = new ToolStripMenuItem();
			this.itmRicettaCollaInXml = new ToolStripMenuItem();
			this.mnuHelp = new ToolStripMenuItem();
			this.itmHelp = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.itmInfo = new ToolStripMenuItem();
			this.txtRisultati1 = new RichTextBox();
			this.txtRisultati2 = new RichTextBox();
			this.btnSendMail = new Button();
			this.tabControl1 = new TabControl();
			this.pgeNote = new TabPage();
			this.pgeConsiglio = new TabPage();
			this.grbConsiglioOre = new GroupBox();
			this.label20 = new Label();
			this.txtConsiglioOre = new TextBox();
			this.txtProtFarina = new TextBox();
			this.txtWFarina = new TextBox();
			this.label9 = new Label();
			this.label14 = new Label();
			this.pgeMixFarine = new TabPage();
			this.grbMixFarine = new GroupBox();
			this.txtWMixFarine = new TextBox();
			this.txtFarina3_w = new TextBox();
			this.txtFarina2_w = new TextBox();
			this.txtFarina1_w = new TextBox();
			this.nudFarina3 = new NumericUpDown();
			this.nudFarina2 = new NumericUpDown();
			this.nudFarina1 = new NumericUpDown();
			this.label19 = new Label();
			this.txtFarina3_peso = new TextBox();
			this.label17 = new Label();
			this.txtFarina2_peso = new TextBox();
			this.label16 = new Label();
			this.txtFarina1_peso = new TextBox();
			this.label15 = new Label();
			this.pgeTemperature = new TabPage();
			this.label28 = new Label();
			this.label18 = new Label();
			this.txtTempAppretto = new TextBox();
			this.txtTempPuntata = new TextBox();
			this.label21 = new Label();
			this.label27 = new Label();
			this.pbxIndicator_yellow = new PictureBox();
			this.pbxIndicator_green = new PictureBox();
			this.pbxIndicator_red = new PictureBox();
			this.btnSuivant = new Button();
			this.grbQuantita.SuspendLayout();
			this.grbImpastamento.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.pgeNote.SuspendLayout();
			this.pgeConsiglio.SuspendLayout();
			this.grbConsiglioOre.SuspendLayout();
			this.pgeMixFarine.SuspendLayout();
			this.grbMixFarine.SuspendLayout();
			((ISupportInitialize)(this.nudFarina3)).BeginInit();
			((ISupportInitialize)(this.nudFarina2)).BeginInit();
			((ISupportInitialize)(this.nudFarina1)).BeginInit();
			this.pgeTemperature.SuspendLayout();
			((ISupportInitialize)(this.pbxIndicator_yellow)).BeginInit();
			((ISupportInitialize)(this.pbxIndicator_green)).BeginInit();
			((ISupportInitialize)(this.pbxIndicator_red)).BeginInit();
			this.SuspendLayout();
			// 
			// txtNomeRicetta
			// 
			resources.ApplyResources(this.txtNomeRicetta, "txtNomeRicetta");
			this.txtNomeRicetta.Name = "txtNomeRicetta";
			this.txtNomeRicetta.TextChanged += new EventHandler(this.onTxtNomeRicettaTextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// grbQuantita
			// 
			this.grbQuantita.Controls.Add(this.btnApplicaPc);
			this.grbQuantita.Controls.Add(this.rbtnQuantita2);
			this.grbQuantita.Controls.Add(this.rbtnQuantita1);
			this.grbQuantita.Controls.Add(this.txtGrassi);
			this.grbQuantita.Controls.Add(this.txtSale);
			this.grbQuantita.Controls.Add(this.txtAcqua);
			this.grbQuantita.Controls.Add(this.txtFarina);
			this.grbQuantita.Controls.Add(this.label22);
			this.grbQuantita.Controls.Add(this.label23);
			this.grbQuantita.Controls.Add(this.label24);
			this.grbQuantita.Controls.Add(this.label25);
			this.grbQuantita.Controls.Add(this.txtGrassiLitro);
			this.grbQuantita.Controls.Add(this.label7);
			this.grbQuantita.Controls.Add(this.label6);
			this.grbQuantita.Controls.Add(this.txtSaleLitro);
			this.grbQuantita.Controls.Add(this.txtIdro);
			this.grbQuantita.Controls.Add(this.txtPesoPaniello);
			this.grbQuantita.Controls.Add(this.txtNumeroPanielli);
			this.grbQuantita.Controls.Add(this.label5);
			this.grbQuantita.Controls.Add(this.label4);
			this.grbQuantita.Controls.Add(this.label3);
			resources.ApplyResources(this.grbQuantita, "grbQuantita");
			this.grbQuantita.Name = "grbQuantita";
			this.grbQuantita.TabStop = false;
			// 
			// btnApplicaPc
			// 
			resources.ApplyResources(this.btnApplicaPc, "btnApplicaPc");
			this.btnApplicaPc.Name = "btnApplicaPc";
			this.btnApplicaPc.UseVisualStyleBackColor = true;
			this.btnApplicaPc.Click += new EventHandler(this.onBtnApplicaPcClick);
			// 
			// rbtnQuantita2
			// 
			resources.ApplyResources(this.rbtnQuantita2, "rbtnQuantita2");
			this.rbtnQuantita2.ForeColor = Color.FromArgb(128, 64, 64);
			this.rbtnQuantita2.Name = "rbtnQuantita2";
			this.rbtnQuantita2.UseVisualStyleBackColor = true;
			// 
			// rbtnQuantita1
			// 
			this.rbtnQuantita1.Checked = true;
			resources.ApplyResources(this.rbtnQuantita1, "rbtnQuantita1");
			this.rbtnQuantita1.ForeColor = Color.FromArgb(128, 64, 64);
			this.rbtnQuantita1.Name = "rbtnQuantita1";
			this.rbtnQuantita1.TabStop = true;
			this.rbtnQuantita1.UseVisualStyleBackColor = true;
			this.rbtnQuantita1.CheckedChanged += new EventHandler(this.onRbtnQuantita1CheckedChanged);
			// 
			// txtGrassi
			// 
			resources.ApplyResources(this.txtGrassi, "txtGrassi");
			this.txtGrassi.Name = "txtGrassi";
			this.txtGrassi.ReadOnly = true;
			this.txtGrassi.TextChanged += new EventHandler(this.onTxtGrassiTextChanged);
			// 
			// txtSale
			// 
			resources.ApplyResources(this.txtSale, "txtSale");
			this.txtSale.Name = "txtSale";
			this.txtSale.ReadOnly = true;
			this.txtSale.TextChanged += new EventHandler(this.onTxtSaleTextChanged);
			// 
			// txtAcqua
			// 
			resources.ApplyResources(this.txtAcqua, "txtAcqua");
			this.txtAcqua.Name = "txtAcqua";
			this.txtAcqua.ReadOnly = true;
			this.txtAcqua.TextChanged += new EventHandler(this.onTxtAcquaTextChanged);
			// 
			// txtFarina
			// 
			resources.ApplyResources(this.txtFarina, "txtFarina");
			this.txtFarina.Name = "txtFarina";
			this.txtFarina.ReadOnly = true;
			this.txtFarina.TextChanged += new EventHandler(this.onTxtFarinaTextChanged);
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// txtGrassiLitro
			// 
			resources.ApplyResources(this.txtGrassiLitro, "txtGrassiLitro");
			this.txtGrassiLitro.Name = "txtGrassiLitro";
			this.txtGrassiLitro.TextChanged += new EventHandler(this.onTxtGrassiLitroTextChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// txtSaleLitro
			// 
			resources.ApplyResources(this.txtSaleLitro, "txtSaleLitro");
			this.txtSaleLitro.Name = "txtSaleLitro";
			this.txtSaleLitro.TextChanged += new EventHandler(this.onTxtSaleLitroTextChanged);
			// 
			// txtIdro
			// 
			resources.ApplyResources(this.txtIdro, "txtIdro");
			this.txtIdro.Name = "txtIdro";
			this.txtIdro.TextChanged += new EventHandler(this.onTxtIdroTextChanged);
			// 
			// txtPesoPaniello
			// 
			resources.ApplyResources(this.txtPesoPaniello, "txtPesoPaniello");
			this.txtPesoPaniello.Name = "txtPesoPaniello";
			this.txtPesoPaniello.TextChanged += new EventHandler(this.onTxtPesoPanielloTextChanged);
			// 
			// txtNumeroPanielli
			// 
			resources.ApplyResources(this.txtNumeroPanielli, "txtNumeroPanielli");
			this.txtNumeroPanielli.Name = "txtNumeroPanielli";
			this.txtNumeroPanielli.TextChanged += new EventHandler(this.onTxtNumeroPanielliTextChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// btnCalcola
			// 
			resources.ApplyResources(this.btnCalcola, "btnCalcola");
			this.btnCalcola.Name = "btnCalcola";
			this.btnCalcola.UseVisualStyleBackColor = true;
			this.btnCalcola.Click += new EventHandler(this.onBtnCalcolaClick);
			// 
			// grbImpastamento
			// 
			this.grbImpastamento.Controls.Add(this.label2);
			this.grbImpastamento.Controls.Add(this.txtCoefCalcolo);
			this.grbImpastamento.Controls.Add(this.dateTimePicker1);
			this.grbImpastamento.Controls.Add(this.txtTemperatura);
			this.grbImpastamento.Controls.Add(this.txtImpastamento);
			this.grbImpastamento.Controls.Add(this.label26);
			this.grbImpastamento.Controls.Add(this.txtFrigoOre);
			this.grbImpastamento.Controls.Add(this.label8);
			this.grbImpastamento.Controls.Add(this.label12);
			this.grbImpastamento.Controls.Add(this.label11);
			this.grbImpastamento.Controls.Add(this.txtApprettoOre);
			this.grbImpastamento.Controls.Add(this.txtPuntataOre);
			this.grbImpastamento.Controls.Add(this.label13);
			this.grbImpastamento.Controls.Add(this.label10);
			resources.ApplyResources(this.grbImpastamento, "grbImpastamento");
			this.grbImpastamento.Name = "grbImpastamento";
			this.grbImpastamento.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtCoefCalcolo
			// 
			resources.ApplyResources(this.txtCoefCalcolo, "txtCoefCalcolo");
			this.txtCoefCalcolo.Name = "txtCoefCalcolo";
			this.txtCoefCalcolo.TextChanged += new EventHandler(this.onTxtCoefCalcoloTextChanged);
			// 
			// dateTimePicker1
			// 
			resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
			this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.ValueChanged += new EventHandler(this.OnDateTimePicker1ValueChanged);
			// 
			// txtTemperatura
			// 
			resources.ApplyResources(this.txtTemperatura, "txtTemperatura");
			this.txtTemperatura.Name = "txtTemperatura";
			this.txtTemperatura.TextChanged += new EventHandler(this.onTxtTemperaturaTextChanged);
			// 
			// txtImpastamento
			// 
			resources.ApplyResources(this.txtImpastamento, "txtImpastamento");
			this.txtImpastamento.Name = "txtImpastamento";
			this.txtImpastamento.TextChanged += new EventHandler(this.onTxtImpastamentoTextChanged);
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// txtFrigoOre
			// 
			resources.ApplyResources(this.txtFrigoOre, "txtFrigoOre");
			this.txtFrigoOre.Name = "txtFrigoOre";
			this.txtFrigoOre.TextChanged += new EventHandler(this.onTxtFrigoOreTextChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// txtApprettoOre
			// 
			resources.ApplyResources(this.txtApprettoOre, "txtApprettoOre");
			this.txtApprettoOre.Name = "txtApprettoOre";
			this.txtApprettoOre.TextChanged += new EventHandler(this.onTxtApprettoOreTextChanged);
			// 
			// txtPuntataOre
			// 
			resources.ApplyResources(this.txtPuntataOre, "txtPuntataOre");
			this.txtPuntataOre.Name = "txtPuntataOre";
			this.txtPuntataOre.TextChanged += new EventHandler(this.onTxtPuntataOreTextChanged);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.Name = "btnReset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new EventHandler(this.onBtnResetClick);
			// 
			// btnAprire
			// 
			resources.ApplyResources(this.btnAprire, "btnAprire");
			this.btnAprire.Name = "btnAprire";
			this.btnAprire.UseVisualStyleBackColor = true;
			this.btnAprire.Click += new EventHandler(this.onBtnAprireClick);
			// 
			// btnSalvare
			// 
			resources.ApplyResources(this.btnSalvare, "btnSalvare");
			this.btnSalvare.Name = "btnSalvare";
			this.btnSalvare.UseVisualStyleBackColor = true;
			this.btnSalvare.Click += new EventHandler(this.onBtnSalvareClick);
			// 
			// txtInfo
			// 
			this.txtInfo.BackColor = SystemColors.Control;
			this.txtInfo.ForeColor = Color.Black;
			resources.ApplyResources(this.txtInfo, "txtInfo");
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			// 
			// txtNote
			// 
			resources.ApplyResources(this.txtNote, "txtNote");
			this.txtNote.Name = "txtNote";
			this.txtNote.TextChanged += new EventHandler(this.onTxtNoteTextChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
									this.mnuFile,
									this.mnuOptions,
									this.mnuImportExport,
									this.mnuHelp});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmAprire,
									this.itmSalvare,
									this.toolStripSeparator2,
									this.itmEsci});
			this.mnuFile.Name = "mnuFile";
			resources.ApplyResources(this.mnuFile, "mnuFile");
			// 
			// itmAprire
			// 
			resources.ApplyResources(this.itmAprire, "itmAprire");
			this.itmAprire.Name = "itmAprire";
			this.itmAprire.Click += new EventHandler(this.onItmAprireClick);
			// 
			// itmSalvare
			// 
			resources.ApplyResources(this.itmSalvare, "itmSalvare");
			this.itmSalvare.Name = "itmSalvare";
			this.itmSalvare.Click += new EventHandler(this.onItmSalvareClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// itmEsci
			// 
			resources.ApplyResources(this.itmEsci, "itmEsci");
			this.itmEsci.Name = "itmEsci";
			this.itmEsci.Click += new EventHandler(this.onItmEsciClick);
			// 
			// mnuOptions
			// 
			this.mnuOptions.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmImpostaLingua,
									this.toolStripSeparator4,
									this.itmConfig,
									this.toolStripSeparator3,
									this.itmTempistichePuntata,
									this.itmTempisticheAppretto,
									this.itmTempisticheReset});
			this.mnuOptions.Name = "mnuOptions";
			resources.ApplyResources(this.mnuOptions, "mnuOptions");
			// 
			// itmImpostaLingua
			// 
			this.itmImpostaLingua.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmItalien,
									this.itmFrançais});
			resources.ApplyResources(this.itmImpostaLingua, "itmImpostaLingua");
			this.itmImpostaLingua.Name = "itmImpostaLingua";
			// 
			// itmItalien
			// 
			resources.ApplyResources(this.itmItalien, "itmItalien");
			this.itmItalien.Name = "itmItalien";
			this.itmItalien.Click += new EventHandler(this.onItmItalienClick);
			// 
			// itmFrançais
			// 
			resources.ApplyResources(this.itmFrançais, "itmFrançais");
			this.itmFrançais.Name = "itmFrançais";
			this.itmFrançais.Click += new EventHandler(this.onItmFrançaisClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// itmConfig
			// 
			resources.ApplyResources(this.itmConfig, "itmConfig");
			this.itmConfig.Name = "itmConfig";
			this.itmConfig.Click += new EventHandler(this.onItmConfigClick);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// itmTempistichePuntata
			// 
			resources.ApplyResources(this.itmTempistichePuntata, "itmTempistichePuntata");
			this.itmTempistichePuntata.Name = "itmTempistichePuntata";
			this.itmTempistichePuntata.Click += new EventHandler(this.onItmTempistichePuntataClick);
			// 
			// itmTempisticheAppretto
			// 
			resources.ApplyResources(this.itmTempisticheAppretto, "itmTempisticheAppretto");
			this.itmTempisticheAppretto.Name = "itmTempisticheAppretto";
			this.itmTempisticheAppretto.Click += new EventHandler(this.onItmTempisticheApprettoClick);
			// 
			// itmTempisticheReset
			// 
			resources.ApplyResources(this.itmTempisticheReset, "itmTempisticheReset");
			this.itmTempisticheReset.Name = "itmTempisticheReset";
			this.itmTempisticheReset.Click += new EventHandler(this.onItmTempisticheResetClick);
			// 
			// mnuImportExport
			// 
			this.mnuImportExport.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmExportRisultati,
									this.itmExportRicetta,
									this.toolStripSeparator5,
									this.itmAnteprimaEmail,
									this.toolStripSeparator6,
									this.itmImportRicetta});
			this.mnuImportExport.Name = "mnuImportExport";
			resources.ApplyResources(this.mnuImportExport, "mnuImportExport");
			// 
			// itmExportRisultati
			// 
			this.itmExportRisultati.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmRisultCopiaTesto,
									this.itmRisultCopiaHtml});
			resources.ApplyResources(this.itmExportRisultati, "itmExportRisultati");
			this.itmExportRisultati.Name = "itmExportRisultati";
			// 
			// itmRisultCopiaTesto
			// 
			resources.ApplyResources(this.itmRisultCopiaTesto, "itmRisultCopiaTesto");
			this.itmRisultCopiaTesto.Name = "itmRisultCopiaTesto";
			this.itmRisultCopiaTesto.Click += new EventHandler(this.onItmRisultCopiaTestoClick);
			// 
			// itmRisultCopiaHtml
			// 
			resources.ApplyResources(this.itmRisultCopiaHtml, "itmRisultCopiaHtml");
			this.itmRisultCopiaHtml.Name = "itmRisultCopiaHtml";
			this.itmRisultCopiaHtml.Click += new EventHandler(this.onItmRisultCopiaHtmlClick);
			// 
			// itmExportRicetta
			// 
			this.itmExportRicetta.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmRicettaCopiaInXml});
			resources.ApplyResources(this.itmExportRicetta, "itmExportRicetta");
			this.itmExportRicetta.Name = "itmExportRicetta";
			// 
			// itmRicettaCopiaInXml
			// 
			resources.ApplyResources(this.itmRicettaCopiaInXml, "itmRicettaCopiaInXml");
			this.itmRicettaCopiaInXml.Name = "itmRicettaCopiaInXml";
			this.itmRicettaCopiaInXml.Click += new EventHandler(this.onItmRicettaCopiaXmlClick);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// itmAnteprimaEmail
			// 
			resources.ApplyResources(this.itmAnteprimaEmail, "itmAnteprimaEmail");
			this.itmAnteprimaEmail.Name = "itmAnteprimaEmail";
			this.itmAnteprimaEmail.Click += new EventHandler(this.onItmAnteprimaEmailClick);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// itmImportRicetta
			// 
			this.itmImportRicetta.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmRicettaCollaInXml});
			resources.ApplyResources(this.itmImportRicetta, "itmImportRicetta");
			this.itmImportRicetta.Name = "itmImportRicetta";
			// 
			// itmRicettaCollaInXml
			// 
			resources.ApplyResources(this.itmRicettaCollaInXml, "itmRicettaCollaInXml");
			this.itmRicettaCollaInXml.Name = "itmRicettaCollaInXml";
			this.itmRicettaCollaInXml.Click += new EventHandler(this.onItmRicettaCollaXmlClick);
			// 
			// mnuHelp
			// 
			this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
									this.itmHelp,
									this.toolStripSeparator1,
									this.itmInfo});
			this.mnuHelp.Name = "mnuHelp";
			resources.ApplyResources(this.mnuHelp, "mnuHelp");
			// 
			// itmHelp
			// 
			resources.ApplyResources(this.itmHelp, "itmHelp");
			this.itmHelp.Name = "itmHelp";
			this.itmHelp.Click += new EventHandler(this.onItmHelpClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// itmInfo
			// 
			resources.ApplyResources(this.itmInfo, "itmInfo");
			this.itmInfo.Name = "itmInfo";
			this.itmInfo.Click += new EventHandler(this.onItmInfoClick);
			// 
			// txtRisultati1
			// 
			this.txtRisultati1.BackColor = Color.Black;
			resources.ApplyResources(this.txtRisultati1, "txtRisultati1");
			this.txtRisultati1.ForeColor = Color.White;
			this.txtRisultati1.Name = "txtRisultati1";
			// 
			// txtRisultati2
			// 
			this.txtRisultati2.BackColor = Color.Black;
			resources.ApplyResources(this.txtRisultati2, "txtRisultati2");
			this.txtRisultati2.ForeColor = Color.White;
			this.txtRisultati2.Name = "txtRisultati2";
			// 
			// btnSendMail
			// 
			resources.ApplyResources(this.btnSendMail, "btnSendMail");
			this.btnSendMail.Name = "btnSendMail";
			this.btnSendMail.UseVisualStyleBackColor = true;
			this.btnSendMail.Click += new EventHandler(this.onBtnSendMailClick);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.pgeNote);
			this.tabControl1.Controls.Add(this.pgeConsiglio);
			this.tabControl1.Controls.Add(this.pgeMixFarine);
			this.tabControl1.Controls.Add(this.pgeTemperature);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// pgeNote
			// 
			this.pgeNote.BackColor = SystemColors.Control;
			this.pgeNote.Controls.Add(this.txtNote);
			resources.ApplyResources(this.pgeNote, "pgeNote");
			this.pgeNote.Name = "pgeNote";
			// 
			// pgeConsiglio
			// 
			this.pgeConsiglio.BackColor = SystemColors.Control;
			this.pgeConsiglio.Controls.Add(this.grbConsiglioOre);
			this.pgeConsiglio.Controls.Add(this.txtProtFarina);
			this.pgeConsiglio.Controls.Add(this.txtWFarina);
			this.pgeConsiglio.Controls.Add(this.label9);
			this.pgeConsiglio.Controls.Add(this.label14);
			resources.ApplyResources(this.pgeConsiglio, "pgeConsiglio");
			this.pgeConsiglio.Name = "pgeConsiglio";
			// 
			// grbConsiglioOre
			// 
			this.grbConsiglioOre.Controls.Add(this.label20);
			this.grbConsiglioOre.Controls.Add(this.txtConsiglioOre);
			resources.ApplyResources(this.grbConsiglioOre, "grbConsiglioOre");
			this.grbConsiglioOre.Name = "grbConsiglioOre";
			this.grbConsiglioOre.TabStop = false;
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// txtConsiglioOre
			// 
			this.txtConsiglioOre.BackColor = SystemColors.Control;
			this.txtConsiglioOre.ForeColor = Color.Blue;
			resources.ApplyResources(this.txtConsiglioOre, "txtConsiglioOre");
			this.txtConsiglioOre.Name = "txtConsiglioOre";
			this.txtConsiglioOre.ReadOnly = true;
			// 
			// txtProtFarina
			// 
			resources.ApplyResources(this.txtProtFarina, "txtProtFarina");
			this.txtProtFarina.Name = "txtProtFarina";
			this.txtProtFarina.TextChanged += new EventHandler(this.onTxtProtFarinaTextChanged);
			// 
			// txtWFarina
			// 
			resources.ApplyResources(this.txtWFarina, "txtWFarina");
			this.txtWFarina.Name = "txtWFarina";
			this.txtWFarina.TextChanged += new EventHandler(this.onTxtWFarinaTextChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// pgeMixFarine
			// 
			this.pgeMixFarine.BackColor = SystemColors.Control;
			this.pgeMixFarine.Controls.Add(this.grbMixFarine);
			this.pgeMixFarine.Controls.Add(this.txtFarina3_w);
			this.pgeMixFarine.Controls.Add(this.txtFarina2_w);
			this.pgeMixFarine.Controls.Add(this.txtFarina1_w);
			this.pgeMixFarine.Controls.Add(this.nudFarina3);
			this.pgeMixFarine.Controls.Add(this.nudFarina2);
			this.pgeMixFarine.Controls.Add(this.nudFarina1);
			this.pgeMixFarine.Controls.Add(this.label19);
			this.pgeMixFarine.Controls.Add(this.txtFarina3_peso);
			this.pgeMixFarine.Controls.Add(this.label17);
			this.pgeMixFarine.Controls.Add(this.txtFarina2_peso);
			this.pgeMixFarine.Controls.Add(this.label16);
			this.pgeMixFarine.Controls.Add(this.txtFarina1_peso);
			this.pgeMixFarine.Controls.Add(this.label15);
			resources.ApplyResources(this.pgeMixFarine, "pgeMixFarine");
			this.pgeMixFarine.Name = "pgeMixFarine";
			// 
			// grbMixFarine
			// 
			this.grbMixFarine.Controls.Add(this.txtWMixFarine);
			resources.ApplyResources(this.grbMixFarine, "grbMixFarine");
			this.grbMixFarine.Name = "grbMixFarine";
			this.grbMixFarine.TabStop = false;
			// 
			// txtWMixFarine
			// 
			this.txtWMixFarine.BackColor = SystemColors.Control;
			this.txtWMixFarine.ForeColor = Color.Blue;
			resources.ApplyResources(this.txtWMixFarine, "txtWMixFarine");
			this.txtWMixFarine.Name = "txtWMixFarine";
			this.txtWMixFarine.ReadOnly = true;
			// 
			// txtFarina3_w
			// 
			resources.ApplyResources(this.txtFarina3_w, "txtFarina3_w");
			this.txtFarina3_w.Name = "txtFarina3_w";
			this.txtFarina3_w.TextChanged += new EventHandler(this.onTxtFarina3_wTextChanged);
			// 
			// txtFarina2_w
			// 
			resources.ApplyResources(this.txtFarina2_w, "txtFarina2_w");
			this.txtFarina2_w.Name = "txtFarina2_w";
			this.txtFarina2_w.TextChanged += new EventHandler(this.onTxtFarina2_wTextChanged);
			// 
			// txtFarina1_w
			// 
			resources.ApplyResources(this.txtFarina1_w, "txtFarina1_w");
			this.txtFarina1_w.Name = "txtFarina1_w";
			this.txtFarina1_w.TextChanged += new EventHandler(this.onTxtFarina1_wTextChanged);
			// 
			// nudFarina3
			// 
			resources.ApplyResources(this.nudFarina3, "nudFarina3");
			this.nudFarina3.Name = "nudFarina3";
			this.nudFarina3.ReadOnly = true;
			this.nudFarina3.ValueChanged += new EventHandler(this.onNudFarina3ValueChanged);
			// 
			// nudFarina2
			// 
			resources.ApplyResources(this.nudFarina2, "nudFarina2");
			this.nudFarina2.Name = "nudFarina2";
			this.nudFarina2.ReadOnly = true;
			this.nudFarina2.ValueChanged += new EventHandler(this.onNudFarina2ValueChanged);
			// 
			// nudFarina1
			// 
			resources.ApplyResources(this.nudFarina1, "nudFarina1");
			this.nudFarina1.Name = "nudFarina1";
			this.nudFarina1.ReadOnly = true;
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// txtFarina3_peso
			// 
			resources.ApplyResources(this.txtFarina3_peso, "txtFarina3_peso");
			this.txtFarina3_peso.Name = "txtFarina3_peso";
			this.txtFarina3_peso.ReadOnly = true;
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// txtFarina2_peso
			// 
			resources.ApplyResources(this.txtFarina2_peso, "txtFarina2_peso");
			this.txtFarina2_peso.Name = "txtFarina2_peso";
			this.txtFarina2_peso.ReadOnly = true;
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// txtFarina1_peso
			// 
			resources.ApplyResources(this.txtFarina1_peso, "txtFarina1_peso");
			this.txtFarina1_peso.Name = "txtFarina1_peso";
			this.txtFarina1_peso.ReadOnly = true;
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// pgeTemperature
			// 
			this.pgeTemperature.BackColor = SystemColors.Control;
			this.pgeTemperature.Controls.Add(this.label28);
			this.pgeTemperature.Controls.Add(this.label18);
			this.pgeTemperature.Controls.Add(this.txtTempAppretto);
			this.pgeTemperature.Controls.Add(this.txtTempPuntata);
			this.pgeTemperature.Controls.Add(this.label21);
			this.pgeTemperature.Controls.Add(this.label27);
			resources.ApplyResources(this.pgeTemperature, "pgeTemperature");
			this.pgeTemperature.Name = "pgeTemperature";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// txtTempAppretto
			// 
			resources.ApplyResources(this.txtTempAppretto, "txtTempAppretto");
			this.txtTempAppretto.Name = "txtTempAppretto";
			this.txtTempAppretto.TextChanged += new EventHandler(this.onTxtTempApprettoTextChanged);
			// 
			// txtTempPuntata
			// 
			resources.ApplyResources(this.txtTempPuntata, "txtTempPuntata");
			this.txtTempPuntata.Name = "txtTempPuntata";
			this.txtTempPuntata.TextChanged += new EventHandler(this.onTxtTempPuntataTextChanged);
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// pbxIndicator_yellow
			// 
			resources.ApplyResources(this.pbxIndicator_yellow, "pbxIndicator_yellow");
			this.pbxIndicator_yellow.Name = "pbxIndicator_yellow";
			this.pbxIndicator_yellow.TabStop = false;
			// 
			// pbxIndicator_green
			// 
			resources.ApplyResources(this.pbxIndicator_green, "pbxIndicator_green");
			this.pbxIndicator_green.Name = "pbxIndicator_green";
			this.pbxIndicator_green.TabStop = false;
			// 
			// pbxIndicator_red
			// 
			resources.ApplyResources(this.pbxIndicator_red, "pbxIndicator_red");
			this.pbxIndicator_red.Name = "pbxIndicator_red";
			this.pbxIndicator_red.TabStop = false;
			// 
			// btnSuivant
			// 
			resources.ApplyResources(this.btnSuivant, "btnSuivant");
			this.btnSuivant.Name = "btnSuivant";
			this.btnSuivant.UseVisualStyleBackColor = true;
			this.btnSuivant.Click += new EventHandler(this.onBtnSuivantClick);
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.Controls.Add(this.btnSuivant);
			this.Controls.Add(this.pbxIndicator_red);
			this.Controls.Add(this.pbxIndicator_green);
			this.Controls.Add(this.pbxIndicator_yellow);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnSendMail);
			this.Controls.Add(this.txtRisultati2);
			this.Controls.Add(this.txtRisultati1);
			this.Controls.Add(this.grbImpastamento);
			this.Controls.Add(this.grbQuantita);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnSalvare);
			this.Controls.Add(this.btnAprire);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnCalcola);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtNomeRicetta);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.FormClosing += new FormClosingEventHandler(this.onMainFormFormClosing);
			this.grbQuantita.ResumeLayout(false);
			this.grbQuantita.PerformLayout();
			this.grbImpastamento.ResumeLayout(false);
			this.grbImpastamento.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.pgeNote.ResumeLayout(false);
			this.pgeNote.PerformLayout();
			this.pgeConsiglio.ResumeLayout(false);
			this.pgeConsiglio.PerformLayout();
			this.grbConsiglioOre.ResumeLayout(false);
			this.grbConsiglioOre.PerformLayout();
			this.pgeMixFarine.ResumeLayout(false);
			this.pgeMixFarine.PerformLayout();
			this.grbMixFarine.ResumeLayout(false);
			this.grbMixFarine.PerformLayout();
			((ISupportInitialize)(this.nudFarina3)).EndInit();
			((ISupportInitialize)(this.nudFarina2)).EndInit();
			((ISupportInitialize)(this.nudFarina1)).EndInit();
			this.pgeTemperature.ResumeLayout(false);
			this.pgeTemperature.PerformLayout();
			((ISupportInitialize)(this.pbxIndicator_yellow)).EndInit();
			((ISupportInitialize)(this.pbxIndicator_green)).EndInit();
			((ISupportInitialize)(this.pbxIndicator_red)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
