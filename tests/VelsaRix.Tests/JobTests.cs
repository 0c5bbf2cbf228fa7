/*
 * xUnit tests that drive MainForm by invoking its event handlers by name, one test per job, and
 * check displayed texts, computed results, Global state and the config file on disk. Each test
 * gets a form from Start, types into controls, clicks handlers through Ui.Click, and answers
 * prompts or fills dialogs through the callbacks passed along. The expected numbers are worked out
 * by hand in the inline comments. Global is shared across the form and its dialogs: a calculation
 * sets Global.Indicator, the configuration dialog writes the mail and calculation settings, and a
 * language switch raises ConfigModified.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace VelsaRix.Tests
{
	/// <summary>One test per job of JOBS.md, each driven through MainForm's own handlers.</summary>
	public class JobTests : FormTest
	{
		static string Resource(string key, string culture)
		{
			// Reads a MainForm resource for an explicit culture, independent of the current UI
			// culture. This lets a test compare on-screen text with a given translation.
			return new ResourceManager("VelsaRix.MainForm", typeof(MainForm).Assembly).GetString(key, new CultureInfo(culture));
		}

		[Fact]
		public void Job01_StartShowsTheDefaults()
		{
			var form = Start();

			// Each entry is name=expected text, and the Select rebuilds the same shape from what
			// the controls show. A mismatch therefore names the control that differs.
			// "txtNomeRicetta=" means the name box is empty.
			var defaults = new[] { "txtNomeRicetta=", "txtNumeroPanielli=4", "txtPesoPaniello=250", "txtIdro=65",
				"txtSaleLitro=50", "txtGrassiLitro=0", "txtFarina=0", "txtAcqua=0", "txtImpastamento=20", "txtPuntataOre=2",
				"txtApprettoOre=6", "txtFrigoOre=0", "txtTemperatura=20", "txtTempPuntata=20", "txtTempAppretto=20", "txtCoefCalcolo=57.5" };
			Assert.Equal(defaults, defaults.Select(d => d.Split('=')[0] + "=" + Ui.Text(form, d.Split('=')[0])));
			// The bake time defaults to 20:00 today, the end point that Job02 and Job14 count back
			// from.
			Assert.Equal(DateTime.Today.AddHours(20), Ui.Get<DateTimePicker>(form, "dateTimePicker1").Value);
			Assert.True(Ui.Get<RadioButton>(form, "rbtnQuantita1").Checked);
			// With the other two shares at 0, the first flour takes the whole 100 % of the mix.
			Assert.Equal(100, Ui.Get<NumericUpDown>(form, "nudFarina1").Value);
			Assert.Equal(Resource("$this.Text", "it-IT"), form.Text);
		}

		[Fact]
		public void Job02_CalcolaOption1GivesTheSpecAmountsAndTimes()
		{
			var form = Start();

			Calcola(form);

			// 4 × 250 g, 65 %, salt 50 g/l, 2 h + 6 h at 20 °C, baked today at 20:00
			var ingredients = Ui.Text(form, "txtRisultati1");
			// Six lines of ingredients are expected.
			Assert.Equal(6, ingredients.Split('\n').Length);
			// The 4 × 250 g = 1000 g of dough is shared out: water/flour = 386/594 ≈ 65 %, salt =
			// 386 g water × 50 g/l ≈ 19 g, and 594 + 386 + 19 + 0.78 ≈ 1000.
			Assert.Equal("594 g", Ui.Value(ingredients, "ResFarina"));
			Assert.Equal("386 g", Ui.Value(ingredients, "ResAcqua"));
			Assert.Equal("19 g", Ui.Value(ingredients, "ResSale"));
			Assert.Equal("0.78 g", Ui.Value(ingredients, "ResLievito"));
			Assert.Equal("0 g", Ui.Value(ingredients, "ResGrassi"));
			var times = Ui.Text(form, "txtRisultati2");
			Assert.Equal("250 g", Ui.Value(times, "ResPesoPaniello"));
			// Times count back from 20:00. The 6 h proof starts at 14:00, the 2 h bulk at 12:00,
			// and the 20 min of mixing at 11:40.
			Assert.EndsWith("11:40 (20 min)", Ui.Value(times, "ResImpastamento"));
			Assert.EndsWith("12:00 (2 h)", Ui.Value(times, "ResPuntata"));
			Assert.EndsWith("14:00 (6 h)", Ui.Value(times, "ResAppretto"));
			Assert.Equal("8 h", Ui.Value(times, "ResDurataTotale"));
			Assert.Equal(Global.eIndicator.Green, Global.Indicator);
		}

		[Fact]
		public void Job03_CalcolaOption2StartsFromTheAmounts()
		{
			var form = Start();
			// Option 2 takes flour, water, salt and fat as inputs instead of dough weight and
			// percentages.
			Option2(form);
			// 70 % water, 30 g/l salt, 20 g/l fat, derived from the amounts
			Ui.Type(form, "txtFarina", "1000");
			Ui.Type(form, "txtAcqua", "700");
			Ui.Type(form, "txtSale", "21");
			Ui.Type(form, "txtGrassi", "14");

			Calcola(form);

			var ingredients = Ui.Text(form, "txtRisultati1");
			Assert.Equal("1000 g", Ui.Value(ingredients, "ResFarina"));
			Assert.Equal("700 g", Ui.Value(ingredients, "ResAcqua"));
			Assert.Equal("21 g", Ui.Value(ingredients, "ResSale"));
			Assert.Equal("14 g", Ui.Value(ingredients, "ResGrassi"));
			// L = 2 250 000 × 1.15 × (1 + 20/300) / (64.55 × 20^2.5 × 8^1.2) = 1.971 g/l of 700 g water
			Assert.Equal("1.38 g", Ui.Value(ingredients, "ResLievito"));
			// (1000 + 700 + 21 + 14 + 1.38) / 4 balls
			Assert.Equal("434 g", Ui.Value(Ui.Text(form, "txtRisultati2"), "ResPesoPaniello"));
		}

		[Fact]
		public void Job04_ApplicaPcFillsWaterSaltAndFatFromTheFlour()
		{
			var form = Start();
			// The fat per litre is typed before switching to option 2, so ApplicaPc has 30 g/l to
			// apply.
			Ui.Type(form, "txtGrassiLitro", "30");
			Option2(form);
			Assert.True(Ui.Get<Button>(form, "btnApplicaPc").Enabled);
			Ui.Type(form, "txtFarina", "500");

			Ui.Click(form, "onBtnApplicaPcClick");

			Assert.Equal("325", Ui.Text(form, "txtAcqua"));   // 500 × 65 %
			Assert.Equal("16", Ui.Text(form, "txtSale"));     // 325 × 50 g/l = 16.25
			Assert.Equal("10", Ui.Text(form, "txtGrassi"));   // 325 × 30 g/l = 9.75
			// No calculation has run, so the indicator is Red even after the fields are filled.
			Assert.Equal(Global.eIndicator.Red, Global.Indicator);
		}

		[Theory]
		[InlineData(DialogResult.Yes, "4")]
		[InlineData(DialogResult.No, "6")]
		public void Job05_ResetAsksOnlyWhenDataChanged(DialogResult answer, string balls)
		{
			var form = Start();
			// On an untouched form, Reset asks nothing, so the list of prompts is empty.
			Assert.Empty(Ui.Click(form, "onBtnResetClick"));
			Ui.Type(form, "txtNumeroPanielli", "6");

			// After an edit, Reset asks once. Yes restores the default 4 balls, and No keeps the
			// typed 6.
			var asked = Ui.Click(form, "onBtnResetClick", Ui.Reply(answer));

			Assert.Equal("Reset: " + Ui.Res("MsgToutesDonneesPerdues"), asked.Single());
			Assert.Equal(balls, Ui.Text(form, "txtNumeroPanielli"));
		}

		/// <summary>
		/// Controls whose text a save and open must preserve. dateTimePicker1 is compared in
		/// sortable "s" format, so the time of day counts as well as the date.
		/// </summary>
		static readonly string[] Saved = { "txtNomeRicetta", "txtNote", "txtNumeroPanielli", "txtPesoPaniello", "txtIdro",
			"txtSaleLitro", "txtGrassiLitro", "txtFarina", "txtAcqua", "txtSale", "txtGrassi", "txtImpastamento", "txtPuntataOre",
			"txtApprettoOre", "txtFrigoOre", "txtTemperatura", "txtTempPuntata", "txtTempAppretto", "txtCoefCalcolo",
			"txtFarina1_w", "txtFarina2_w", "txtFarina3_w", "nudFarina2", "nudFarina3", "dateTimePicker1" };

		static string[] Recipe(MainForm form)
		{
			// Builds a fingerprint of a form: each saved control as name=text, then the bulk
			// timing rows, a "/" separator, then the proof timing rows. The separator stops a row
			// that moved from one table to the other from matching.
			var calc = Calc(form);
			return Saved.Select(c => c + "=" + (c == "dateTimePicker1" ? Ui.Get<DateTimePicker>(form, c).Value.ToString("s") : Ui.Text(form, c)))
				.Concat(Rows(calc.m_dtblTempisPuntata)).Concat(new[] { "/" }).Concat(Rows(calc.m_dtblTempisAppretto)).ToArray();
		}

		[Fact]
		public void Job06_07_SaveThenOpenKeepsEveryFieldAndTheTimingRows()
		{
			var form = Start();
			// The values are chosen to test the file format: "&" and "<" in the name, and a
			// two-line note with CRLF.
			foreach (var typed in new[] { "txtNomeRicetta=Pizza & Co <1>", "txtNote=riga 1\r\nriga 2", "txtNumeroPanielli=6",
				"txtPesoPaniello=280", "txtIdro=70", "txtSaleLitro=45", "txtGrassiLitro=10", "txtFarina=900", "txtAcqua=630",
				"txtSale=28", "txtGrassi=6", "txtImpastamento=15", "txtPuntataOre=3", "txtApprettoOre=9", "txtFrigoOre=5",
				"txtTemperatura=22", "txtTempPuntata=24", "txtTempAppretto=21", "txtCoefCalcolo=55", "txtFarina1_w=300",
				"txtFarina2_w=250", "txtFarina3_w=350" })
				Ui.Type(form, typed.Split('=')[0], typed.Split('=')[1]);
			// The bake time is set far from the 20:00 default, so the reloaded form must read it
			// from the file.
			Ui.Modal(() => Ui.Get<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2031, 5, 17, 19, 30, 0));
			Ui.Spin(form, "nudFarina2", 20);
			Ui.Spin(form, "nudFarina3", 10);
			Calcola(form);
			// Both phases get timing rows, so the file carries two non-empty tables.
			Timings(form, "onItmTempistichePuntataClick", "TA 1", "Frigo 2");
			Timings(form, "onItmTempisticheApprettoClick", "Frigo 3", "TA 6");
			var path = Path.GetTempFileName();
			try {
				// What onBtnSalvareClick and onBtnAprireClick do around their file dialogs
				string error;
				// UpdateData(false) runs before the save so the file holds what the controls show.
				// UpdateData(true) runs after the load so the controls show what was read.
				Ui.Modal(() => Ui.Call(form, "UpdateData", false));
				short written = Calc(form).EnregistrerDonnees(path, out error);
				Assert.Equal("", error);
				var opened = Start();
				// The second form is reset first, so only the file can supply its values.
				Ui.Modal(() => Ui.Call(opened, "Reset"));
				short read = Calc(opened).ChargerDonnees(path, out error);
				Ui.Modal(() => Ui.Call(opened, "UpdateData", true));

				Assert.Equal("", error);
				// The count returned by the save equals the count returned by the load.
				Assert.Equal(written, read);
				Assert.Equal(Recipe(form), Recipe(opened));
			}
			finally {
				// The temp file is removed even when an assertion fails.
				File.Delete(path);
			}
		}

		string ConfigValue(string key)
		{
			// Reads one appSettings value straight from the config file on disk, so the test sees
			// what was written there rather than what Global holds.
			var doc = new XmlDocument();
			doc.Load(ConfigFile);
			return doc.SelectSingleNode("//appSettings/add[@key='" + key + "']/@value").Value;
		}

		[Fact]
		public void Job08_QuitAsksWhenDataChangedAndWritesTheChangedConfig()
		{
			var form = Start();
			// Switching to French changes the language that Job08 expects to see in the file.
			Ui.Click(form, "onItmFrançaisClick");
			Ui.Type(form, "txtNomeRicetta", "Margherita");

			// No cancels the quit: the form stays open and the file still says "it".
			var asked = Ui.Click(form, "onItmEsciClick", Ui.Reply(DialogResult.No));
			Assert.Equal("Exit: " + Ui.Res("MsgToutesDonneesPerdues"), asked.Single());
			Assert.False(form.IsDisposed);
			Assert.Equal("it", ConfigValue("Langue"));

			// Yes lets the quit go through: the form is disposed and the file now says "fr".
			Ui.Click(form, "onItmEsciClick", Ui.Reply(DialogResult.Yes));
			Assert.True(form.IsDisposed);
			Assert.Equal("fr", ConfigValue("Langue"));
		}

		[Fact]
		public void Job09_LanguageSwitchRetracesTheTextsAndIsKeptAtTheNextStart()
		{
			Func<MainForm, string> timingDialog = f => {   // a dialog's title and one label, in the UI language
				string hours = null;
				Calcola(f);
				// The callback reads one label and closes the dialog. title[0] is the dialog
				// caption that Ui.Click reports.
				var title = Ui.Click(f, "onItmTempistichePuntataClick", d => { hours = Ui.Text(d, "lblOre"); d.Close(); });
				return title[0] + " | " + hours;
			};
			var form = Start();

			Ui.Click(form, "onItmFrançaisClick");
			Assert.Equal("Horaires du pointage | Pointage, heures totales :", timingDialog(form));
			Assert.Equal(Resource("label1.Text", "fr-FR"), Ui.Text(form, "label1"));
			Assert.Equal(Resource("btnCalcola.Text", "fr-FR"), Ui.Text(form, "btnCalcola"));
			Assert.Equal(Resource("$this.Text", "fr-FR"), form.Text);
			Assert.True(Global.ConfigModified);
			string error = "";
			Global.EcrireConfigLocal(ref error);   // as Exit does when the config changed
			Assert.Equal("", error);
			// The config is reloaded before the next Start, so French must come from the file and
			// not from memory.
			ReloadConfig();

			var next = Start();
			Assert.Equal(Resource("label1.Text", "fr-FR"), Ui.Text(next, "label1"));
			// Switching back must retranslate both the form and the timing dialog.
			Ui.Click(next, "onItmItalienClick");
			Assert.Equal(Resource("label1.Text", "it-IT"), Ui.Text(next, "label1"));
			Assert.Equal(Resource("btnCalcola.Text", "it-IT"), Ui.Text(next, "btnCalcola"));
			Assert.Equal("Tempistiche della puntata | Puntata, ore totali:", timingDialog(next));
		}

		[Fact]
		public void Job10_ConfigurationDialogStoresTheSettings()
		{
			var form = Start();

			// The dialog is filled, then OnBtnOkClick is called directly. 2525 and 50 both pass
			// its number checks, so every value reaches Global.
			Ui.Click(form, "onItmConfigClick", dialog => {
				foreach (var typed in new[] { "txtMailServer=127.0.0.1", "txtMailPort=2525", "txtMailUser=pizzaiolo",
					"txtServerPassword=forno", "txtMailFrom=velsarix@example.org", "txtMailTo=a@example.org;b@example.org",
					"txtMailCc=c@example.org", "txtCoeffCalcolo=50" })
					Ui.Get<TextBox>(dialog, typed.Split('=')[0]).Text = typed.Split('=')[1];
				Ui.Get<CheckBox>(dialog, "chkEnableSsl").Checked = false;
				Ui.Get<CheckBox>(dialog, "chkSavePassword").Checked = true;
				Ui.Get<CheckBox>(dialog, "chkForzaConOreFrigo").Checked = true;
				Ui.Call(dialog, "OnBtnOkClick", null, EventArgs.Empty);
			});

			// The last expected entry is ConfigModified, which OK raises.
			Assert.Equal(new object[] { "127.0.0.1", 2525, false, "pizzaiolo", "forno", true, "velsarix@example.org",
				"a@example.org;b@example.org", "c@example.org", 50.0, true, true },
				new object[] { Global.MailServer, Global.MailPort, Global.EnableSsl, Global.MailUser, Global.ServerPassword,
				Global.SavePassword, Global.MailFrom, Global.MailTo, Global.MailCc, Global.CoeffCalcolo, Global.ForzaConOreFrigo,
				Global.ConfigModified });
			// Reset takes the coefficient from Global, so it now shows 50 instead of the default
			// 57.5.
			Ui.Click(form, "onBtnResetClick");
			Assert.Equal("50", Ui.Text(form, "txtCoefCalcolo"));
		}

		[Theory]
		[InlineData("onItmTempistichePuntataClick", "m_dtblTempisPuntata", "2", "2", "TA 1", "Frigo 1")]
		[InlineData("onItmTempisticheApprettoClick", "m_dtblTempisAppretto", "6", "5", "Frigo 4", "TA 2")]
		public void Job11_12_TimingsSplitAPhaseIntoRoomAndFridgePeriods(string handler, string table, string hours,
			string fridgeFree, string first, string second)
		{
			var form = Start();
			// Five fridge hours. The dialog caps its fridge field at the phase length: the bulk is
			// 2 h, so it shows 2. The proof is 6 h, so it shows all 5.
			Ui.Type(form, "txtFrigoOre", "5");
			Calcola(form);
			string shownHours = null, shownFridge = null;

			Ui.Click(form, handler, dialog => {
				shownHours = Ui.Text(dialog, "txtTotaleOre");
				shownFridge = Ui.Text(dialog, "txtFrigoOre");
				Fill(dialog, first, second);
				Ui.Call(dialog, "OnBtnOkClick", null, EventArgs.Empty);
			});

			Assert.Equal(hours, shownHours);
			Assert.Equal(fridgeFree, shownFridge);   // 5 fridge hours, no more than the phase's
			Assert.Equal(new[] { first, second }, Rows(Ui.Get<System.Data.DataTable>(Calc(form), table)));
			// Once timing rows exist, the schedule button is enabled.
			Assert.True(Ui.Get<Button>(form, "btnSuivant").Enabled);
		}

		[Theory]
		[InlineData(DialogResult.Yes, 0)]
		[InlineData(DialogResult.No, 4)]
		public void Job13_TimingsResetClearsBothTablesAfterConfirmation(DialogResult answer, int rowsLeft)
		{
			// Planned gives a calculated form with two timing rows in each table, hence 4 rows
			// left when the answer is No.
			var form = Planned();

			var asked = Ui.Click(form, "onItmTempisticheResetClick", Ui.Reply(answer));

			Assert.Equal("Reset: " + Ui.Res("MsgDonneesHorairesPerdues"), asked.Single());
			Assert.Equal(rowsLeft, Calc(form).m_dtblTempisPuntata.Rows.Count + Calc(form).m_dtblTempisAppretto.Rows.Count);
			// The schedule button is enabled exactly when some timing rows remain.
			Assert.Equal(rowsLeft > 0, Ui.Get<Button>(form, "btnSuivant").Enabled);
		}

		[Fact]
		public void Job14_ScheduleCountsBackFromTheBakeTime()
		{
			var form = Planned();

			Ui.Click(form, "onBtnSuivantClick");

			// Pairs of label and time text, counted back from 20:00 and split by the Planned rows.
			// Labels starting with "Res" are looked up in the resources, while "TA" and "Frigo"
			// are literal text.
			var expected = new[] { "ResImpastamento", "11:40 (20 min)", "ResPuntata", "12:00 → 14:00 (2 h)",
				"TA", "12:00 → 13:00 (1 h)", "Frigo", "13:00 → 14:00 (1 h)", "ResAppretto", "14:00 → 20:00 (6 h)",
				"TA", "14:00 → 16:00 (2 h)", "Frigo", "16:00 → 20:00 (4 h)", "ResCottura", "20:00" };
			var lines = Ui.Lines(Ui.Text(form, "txtRisultati2"));
			// One output line per label and time pair.
			Assert.Equal(expected.Length / 2, lines.Count);
			for (int i = 0; i < lines.Count; i++) {
				var label = expected[2 * i];
				Assert.Equal(label.StartsWith("Res") ? Ui.Res(label) : label, lines[i][0]);
				Assert.EndsWith(expected[2 * i + 1], lines[i][1]);
			}
			Assert.Equal(Global.eIndicator.Green, Global.Indicator);
		}

		/// <summary>
		/// Returns a named, calculated form with an empty clipboard, so a copy test fails if its
		/// handler puts nothing there.
		/// </summary>
		MainForm Computed(string name)
		{
			var form = Start();
			Ui.Type(form, "txtNomeRicetta", name);
			Calcola(form);
			Clipboard.Clear();
			return form;
		}

		[Fact]
		public void Job15_CopyResultsAsText()
		{
			var form = Computed("Margherita");

			Ui.Click(form, "onItmRisultCopiaTestoClick");

			var text = Clipboard.GetText();
			Assert.StartsWith("Margherita", text);
			Assert.Equal("594 g", Ui.Value(text, "ResFarina"));
			Assert.Equal("0.78 g", Ui.Value(text, "ResLievito"));
			Assert.Equal("8 h", Ui.Value(text, "ResDurataTotale"));
			Assert.Equal(Ui.Res("MsgDonneesCopieesClipboard"), Ui.Text(form, "txtInfo"));
		}

		[Fact]
		public void Job16_CopyResultsAsHtml()
		{
			var form = Computed("Margherita");
			// A 30 % second flour gives the copy a flour mix to include.
			Ui.Spin(form, "nudFarina2", 30);

			Ui.Click(form, "onItmRisultCopiaHtmlClick");

			var html = Clipboard.GetText();
			Assert.StartsWith("<table", html);
			Assert.Contains("<td>Margherita</td>", html);
			// The resource texts are HTML-encoded before comparing, matching the encoded copy.
			Assert.Contains("<td>" + WebUtility.HtmlEncode(Ui.Res("HtmlTitoloIngredienti")) + "</td>", html);
			Assert.Contains("<td>" + WebUtility.HtmlEncode(Ui.Res("ResFarina")) + "</td><td>594 g</td>", html);
			Assert.Contains("<td>" + WebUtility.HtmlEncode(Ui.Res("HtmlMixFarine")) + "</td>", html);
			Assert.Equal(Ui.Res("MsgDonneesCopieesClipboard"), Ui.Text(form, "txtInfo"));
		}

		[Fact]
		public void Job17_CopyRecipeAsXml()
		{
			var form = Start();
			Ui.Type(form, "txtNomeRicetta", "Diavola");
			Ui.Type(form, "txtNumeroPanielli", "7");
			Clipboard.Clear();

			Ui.Click(form, "onItmRicettaCopiaXmlClick");

			var doc = new XmlDocument();
			doc.LoadXml(Clipboard.GetText());
			// Accepts any child of the root whose text is the name. The message argument prints
			// the clipboard if the check fails.
			Assert.True(doc.SelectSingleNode("/*/*[text()='Diavola']") != null, Clipboard.GetText());
			Assert.NotNull(doc.SelectSingleNode("/*/*[text()='7']"));
			Assert.Equal(Ui.Res("MsgDonneesCopieesClipboard"), Ui.Text(form, "txtInfo"));
		}

		[Fact]
		public void Job18_PasteRecipeXmlThroughTheInputBox()
		{
			var source = Start();
			Ui.Type(source, "txtNomeRicetta", "Diavola");
			Ui.Type(source, "txtNumeroPanielli", "7");
			Ui.Type(source, "txtFrigoOre", "3");
			Calcola(source);
			Timings(source, "onItmTempistichePuntataClick", "TA 1", "Frigo 1");
			Ui.Click(source, "onItmRicettaCopiaXmlClick");
			var form = Start();
			Ui.Type(form, "txtNomeRicetta", "Margherita");

			// Yes answers the "data lost" prompt. The dialog callback pastes the copied XML into
			// the input box and presses import.
			var asked = Ui.Click(form, "onItmRicettaCollaXmlClick", Ui.Reply(DialogResult.Yes), dialog => {
				Ui.Get<TextBox>(dialog, "txtInputText").Text = Clipboard.GetText();
				Ui.Call(dialog, "OnBtnImportClick", null, EventArgs.Empty);
			});

			Assert.Equal("Import: " + Ui.Res("MsgToutesDonneesPerdues"), asked[0]);
			Assert.Equal(new[] { "Diavola", "7", "3" }, new[] { "txtNomeRicetta", "txtNumeroPanielli", "txtFrigoOre" }.Select(c => Ui.Text(form, c)));
			// The bulk timing rows travel through the XML as well as the fields.
			Assert.Equal(new[] { "TA 1", "Frigo 1" }, Rows(Calc(form).m_dtblTempisPuntata));
			Assert.StartsWith(Ui.Res("MsgNbParamLus"), Ui.Text(form, "txtInfo"));
		}

		[Fact]
		public void Job19_MailSendsTheResultsThroughSmtp()
		{
			// A local SMTP server captures the message and is disposed when the test ends.
			using (var smtp = new SmtpServer()) {
				var form = Computed("Margherita");
				Global.MailServer = "127.0.0.1";
				Global.MailPort = SmtpServer.Port;
				Global.EnableSsl = false;
				Global.MailUser = "";
				Global.MailFrom = "velsarix@example.org";
				Global.MailTo = "pizzaiolo@example.org";

				// Ui.Press presses the send button in the mail dialog that onBtnSendMailClick
				// opens.
				Ui.Click(form, "onBtnSendMailClick", Ui.Press("OnBtnEnvoyerClick"));

				Assert.Equal(Ui.Res("MsgEnvoiMail") + "Ok", Ui.Text(form, "txtInfo"));
				var message = smtp.Message();
				Assert.Contains("VelsaRix - Margherita", SmtpServer.Header(message, "Subject"));
				Assert.Contains("pizzaiolo@example.org", SmtpServer.Header(message, "To"));
				var body = SmtpServer.Body(message);
				// The body holds the same amounts as Job02, as HTML table cells with encoded
				// labels.
				foreach (var amount in new[] { "ResFarina=594 g", "ResAcqua=386 g", "ResSale=19 g", "ResLievito=0.78 g" })
					Assert.Contains("<td>" + WebUtility.HtmlEncode(Ui.Res(amount.Split('=')[0])) + "</td><td>" + amount.Split('=')[1] + "</td>", body);
			}
		}

		[Fact]
		public void Job20_FlourStrengthAndProteinConvertBothWaysWithTheMinimumHours()
		{
			var form = Start();

			// Typing a strength fills in the protein, rounded for display: 13.117 shows as 13.1.
			Ui.Type(form, "txtWFarina", "300");
			Assert.Equal("13.1", Ui.Text(form, "txtProtFarina"));                 // (300 + 414.9) / 54.5
			Assert.Equal("16", Ui.Text(form, "txtConsiglioOre").Split(' ')[0]);  // (300 / 57.5)^(1/0.6) = 15.7

			// Typing a protein works the other way and recomputes the strength: 239.1 shows as
			// 239.
			Ui.Type(form, "txtProtFarina", "12");
			Assert.Equal("239", Ui.Text(form, "txtWFarina"));                     // 54.5 × 12 − 414.9
			Assert.Equal("11", Ui.Text(form, "txtConsiglioOre").Split(' ')[0]);  // (239 / 57.5)^(1/0.6) = 10.7
		}

		[Fact]
		public void Job21_FlourMixGivesTheGramsAndTheMeanStrength()
		{
			var form = Start();
			Calcola(form);   // 594 g of flour

			Ui.Spin(form, "nudFarina2", 30);
			Ui.Spin(form, "nudFarina3", 20);
			Ui.Type(form, "txtFarina1_w", "300");
			Ui.Type(form, "txtFarina2_w", "200");
			Ui.Type(form, "txtFarina3_w", "400");

			// The first share takes the rest of the mix: 100 − 30 − 20 = 50.
			Assert.Equal(50, Ui.Get<NumericUpDown>(form, "nudFarina1").Value);
			// Grams of each flour out of 594 g: 50 % = 297, 30 % = 178.2 → 178, 20 % = 118.8 →
			// 119.
			Assert.Equal(new[] { "297", "178", "119" }, new[] { "txtFarina1_peso", "txtFarina2_peso", "txtFarina3_peso" }.Select(c => Ui.Text(form, c)));
			Assert.Equal("290", Ui.Text(form, "txtWMixFarine"));   // 50 % × 300 + 30 % × 200 + 20 % × 400
			Ui.Spin(form, "nudFarina3", 80);                         // 30 + 80 > 100: refused
			// The refused spin leaves nudFarina3 at its previous 20.
			Assert.Equal(20, Ui.Get<NumericUpDown>(form, "nudFarina3").Value);
		}

		[Fact]
		public void Job22_PhaseTemperaturesGiveTheMeanTemperature()
		{
			var form = Start();

			Ui.Type(form, "txtPuntataOre", "3");
			Ui.Type(form, "txtTempPuntata", "24");
			Assert.Equal("21.3", Ui.Text(form, "txtTemperatura"));   // (24 × 3 + 20 × 6) / 9

			Ui.Type(form, "txtTempAppretto", "40");
			// 40 °C is refused with a message, and the mean keeps its previous 21.3.
			Assert.Equal(Ui.Res("MsgErrTemperature"), Ui.Text(form, "txtInfo"));
			Assert.Equal("21.3", Ui.Text(form, "txtTemperatura"));

			Ui.Type(form, "txtPuntataOre", "0");
			Ui.Type(form, "txtApprettoOre", "0");
			Assert.Equal("22", Ui.Text(form, "txtTemperatura"));     // no hours: (24 + 20) / 2

			Ui.Type(form, "txtTemperatura", "25");                   // both phases at 25 °C from now on
			Ui.Type(form, "txtApprettoOre", "6");
			Assert.Equal("25", Ui.Text(form, "txtTemperatura"));
		}

		[Theory]
		[InlineData("onItmInfoClick", "")]
		[InlineData("onItmHelpClick", " - Help")]
		public void Job23_HelpAndAboutShowTheirTextInTheInfoBox(string handler, string suffix)
		{
			var form = Start();
			string text = null;

			var shown = Ui.Click(form, handler, dialog => {
				text = Ui.Text(dialog, "txtInfo");
				Ui.Call(dialog, "OnBtnOkClick", null, EventArgs.Empty);
			});

			// A plain InfoBox supplies the resource title, so the expected caption is not
			// hard-coded. Help adds " - Help" to it.
			using (var plain = new InfoBox())
				Assert.Equal(plain.Text + suffix, shown.Single());
			Assert.Contains("VelsaRix", text);
		}

		[Fact]
		public void Job24_IndicatorDrivesWhatIsEnabled()
		{
			var form = Start();
			var copyText = Ui.Get<ToolStripMenuItem>(form, "itmRisultCopiaTesto");
			var copyHtml = Ui.Get<ToolStripMenuItem>(form, "itmRisultCopiaHtml");
			Assert.Equal(Global.eIndicator.Red, Global.Indicator);
			Assert.False(copyText.Enabled || copyHtml.Enabled);
			// Before any calculation, each of these handlers reports MsgErrCalculNotDone instead
			// of acting.
			foreach (var blocked in new[] { "onBtnSendMailClick", "onBtnSuivantClick", "onItmTempistichePuntataClick", "onItmTempisticheApprettoClick" }) {
				Ui.Click(form, blocked);
				Assert.Equal(Ui.Res("MsgErrCalculNotDone"), Ui.Text(form, "txtInfo"));
			}

			Calcola(form);
			Assert.Equal(Global.eIndicator.Green, Global.Indicator);
			Assert.True(copyText.Enabled && copyHtml.Enabled);
			// Child index 0 is the front of the WinForms z-order, so the green picture is the one
			// visible.
			Assert.Equal(0, form.Controls.GetChildIndex(Ui.Get<PictureBox>(form, "pbxIndicator_green")));

			// Changing an input after a calculation turns the indicator Red and disables both copy
			// items again.
			Ui.Type(form, "txtIdro", "70");
			Assert.Equal(Global.eIndicator.Red, Global.Indicator);
			Assert.False(copyText.Enabled || copyHtml.Enabled);
			Assert.Equal(0, form.Controls.GetChildIndex(Ui.Get<PictureBox>(form, "pbxIndicator_red")));
		}
	}
}
