/*
 * Drives the main form through Start, Option2, Calcola, Planned and the Ui helpers, then checks
 * what the form and Global expose afterwards. Each test types into named boxes or fires a handler
 * by name, and lets Ui.Reply or Ui.Press answer any dialog that opens. The checks pin down the
 * refusals: the expected resource message in txtInfo, empty result boxes, a yellow indicator,
 * disabled items, and settings left as they were. Several tests also set Global statics directly,
 * and the compute path then reads them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelsaRix.Tests
{
	/// <summary>The rules, branches and error paths the jobs rest on.</summary>
	public class RuleTests : FormTest
	{
		/// <summary>
		/// Each row holds the option2 flag, the boxes to type as semicolon-separated box=value
		/// pairs, and the resource key of the message expected; only rows that type txtFarina or
		/// txtAcqua run with option2 true.
		/// </summary>
		[Theory]
		[InlineData(false, "txtIdro=-5", "MsgErrValeursPositivesRequis")]
		[InlineData(false, "txtNumeroPanielli=", "MsgErrDefinirNbPatonsPositif")]   // an emptied box counts as 0
		[InlineData(false, "txtPesoPaniello=0", "MsgErrDefinirPoidsPatons")]
		[InlineData(true, "txtFarina=0", "MsgErrDefinirFarine")]
		[InlineData(true, "txtFarina=1000;txtAcqua=0", "MsgErrDefinirEau")]
		[InlineData(false, "txtIdro=45", "MsgErrPourcentHydrat")]
		[InlineData(true, "txtFarina=1000;txtAcqua=400", "MsgErrPourcentHydrat")]    // 40 %, derived from the amounts
		[InlineData(false, "txtSaleLitro=101", "MsgErrTauxSelLitre")]
		[InlineData(false, "txtGrassiLitro=101", "MsgErrTauxHuileLitre")]
		[InlineData(false, "txtImpastamento=121", "MsgErrDureePetrissage")]
		[InlineData(false, "txtPuntataOre=0;txtApprettoOre=0", "MsgErrDureeTotaleMatur")]
		[InlineData(false, "txtApprettoOre=119", "MsgErrDureeTotaleMatur")]
		[InlineData(false, "txtFrigoOre=9", "MsgErrHeureFrigoTropGrand")]
		[InlineData(false, "txtTemperatura=14", "MsgErrTemperature")]
		[InlineData(false, "txtCoefCalcolo=0", "MsgErrCoeffCalcul")]
		public void CalcolaRefusesABadInputWithItsMessage(bool option2, string typed, string message)
		{
			var form = Start();
			if (option2)
				Option2(form);
			// For "txtFarina=1000;txtAcqua=400" this types 1000 into txtFarina and then 400 into
			// txtAcqua; "txtNumeroPanielli=" types an empty string.
			foreach (var entry in typed.Split(';'))
				Ui.Type(form, entry.Split('=')[0], entry.Split('=')[1]);

			Calcola(form);

			// The message must be the whole of txtInfo, and txtRisultati1 must stay empty, so the
			// refusal has to come before any result is written.
			Assert.Equal(Ui.Res(message), Ui.Text(form, "txtInfo"));
			Assert.Equal("", Ui.Text(form, "txtRisultati1"));
		}

		[Fact]
		public void NonNumericBoxIsRefusedWithTheFormatMessage()
		{
			var form = Start();

			// Ui.Reply(DialogResult.OK) answers the message box, and the texts it collects must be
			// exactly one, made of the format message, a colon and whatever follows.
			var typing = Ui.Type(form, "txtIdro", "sessantacinque", Ui.Reply(DialogResult.OK));
			Assert.StartsWith(Ui.Res("MsgErrFormatNonOk") + ":", typing.Single());

			// Compute, save and copy stop at the message: no result, no file dialog, nothing copied.
			foreach (var handler in new[] { "onBtnCalcolaClick", "onBtnSalvareClick", "onItmRicettaCopiaXmlClick" })
				Assert.StartsWith(Ui.Res("MsgErrFormatNonOk") + ":", Ui.Click(form, handler, Ui.Reply(DialogResult.OK)).Single());
			Assert.Equal("", Ui.Text(form, "txtRisultati1"));
			Assert.NotEqual(Ui.Res("MsgDonneesCopieesClipboard"), Ui.Text(form, "txtInfo"));
		}

		[Fact]
		public void FridgeHoursCountATenthAndTheWAdviceLeavesThemOutUnlessConfigured()
		{
			var form = Start();
			Ui.Type(form, "txtPuntataOre", "4");   // 4 h + 6 h at room temperature
			Calcola(form);
			// This is the yeast for 4 h + 6 h at room temperature, kept to compare with the fridge
			// run.
			var yeast = Ui.Value(Ui.Text(form, "txtRisultati1"), "ResLievito");

			Ui.Type(form, "txtPuntataOre", "2");   // 8 h + 20 h in the fridge = 8 + 20/10 = 10 h as well
			Ui.Type(form, "txtApprettoOre", "26");
			Ui.Type(form, "txtFrigoOre", "20");
			Calcola(form);

			// Same yeast, because 20 fridge hours count as 2, so both runs come to 10 effective
			// hours.
			Assert.Equal(yeast, Ui.Value(Ui.Text(form, "txtRisultati1"), "ResLievito"));
			// The shown total counts the fridge hours in full: 2 + 26 = 28 h.
			Assert.StartsWith("28 h", Ui.Value(Ui.Text(form, "txtRisultati2"), "ResDurataTotale"));
			var advice = Ui.Res("ResWConsigliata");
			Assert.Equal(advice + " 200", Ui.Text(form, "txtInfo"));   // W = 57.5 × 8^0.6
			// With this set, the W advice uses all 28 h instead of the 8 h outside the fridge.
			Global.ForzaConOreFrigo = true;
			Calcola(form);
			Assert.Equal(advice + " 425", Ui.Text(form, "txtInfo"));   // W = 57.5 × 28^0.6
		}

		[Theory]
		[InlineData("txtWFarina", "500", "MsgErrWfarine")]
		[InlineData("txtProtFarina", "9", "MsgErrProtFarine")]
		public void FlourAdviceRefusesAValueOutOfRange(string box, string value, string message)
		{
			var form = Start();

			// Typing alone must raise the message, with no Calcola, and txtConsiglioOre must stay
			// empty.
			Ui.Type(form, box, value);

			Assert.Equal(Ui.Res(message), Ui.Text(form, "txtInfo"));
			Assert.Equal("", Ui.Text(form, "txtConsiglioOre"));
		}

		[Theory]
		[InlineData("txtPuntataOre", "3", "MsgErrHeureTempisPointage")]
		[InlineData("txtApprettoOre", "7", "MsgErrHeureTempisAppret")]
		[InlineData("txtFrigoOre", "4", "MsgErrHeureTempisFrigo")]
		public void TimingsThatNoLongerFitTurnTheIndicatorYellowAndBlockTheSchedule(string box, string value, string message)
		{
			// Planned gives a form whose timings are already planned; each row then changes one
			// box to a value that the planned timings no longer fit.
			var form = Planned();
			Ui.Type(form, box, value);

			Calcola(form);
			Assert.Equal(Ui.Res(message), Ui.Text(form, "txtInfo"));
			Assert.Equal(Global.eIndicator.Yellow, Global.Indicator);
			Assert.False(Ui.Get<ToolStripMenuItem>(form, "itmRisultCopiaTesto").Enabled);

			// Moving on with onBtnSuivantClick must be refused with the same message and leave the
			// indicator yellow.
			Ui.Click(form, "onBtnSuivantClick");
			Assert.Equal(Ui.Res(message), Ui.Text(form, "txtInfo"));
			Assert.Equal(Global.eIndicator.Yellow, Global.Indicator);
		}

		[Fact]
		public void TimingDialogRefusesAWrongTotalOrTooManyFridgeHoursAndCancelKeepsTheTable()
		{
			// One fridge hour with the default puntata, which the comment below puts at 2 h.
			var form = Start();
			Ui.Type(form, "txtFrigoOre", "1");
			Calcola(form);
			string refused = null;
			decimal fridgeKept = -1;

			Ui.Click(form, "onItmTempistichePuntataClick", dialog => {
				Fill(dialog, "Frigo 2");   // over the 1 fridge hour: rolled back
				fridgeKept = Ui.Get<NumericUpDown>(dialog, "nudTempis1").Value;
				Fill(dialog, "TA 1");      // 1 h of the 2 h puntata
				Ui.Call(dialog, "OnBtnOkClick", null, EventArgs.Empty);
				refused = Ui.Text(dialog, "txtInfo");
				Ui.Call(dialog, "OnBtnAnnulerClick", null, EventArgs.Empty);
			});

			// Filling 2 fridge hours against the 1 allowed has to roll nudTempis1 back to 0.
			Assert.Equal(0, fridgeKept);
			// OK with only 1 h filled is refused with the total message followed by the puntata
			// label.
			Assert.Equal(Ui.Res("MsgErrTempisTotal") + " " + Ui.Res("MsgTempisPuntata2"), refused);
			// After cancelling, the puntata table is still empty and btnSuivant stays disabled.
			Assert.Empty(Calc(form).m_dtblTempisPuntata.Rows);
			Assert.False(Ui.Get<Button>(form, "btnSuivant").Enabled);
		}

		[Theory]
		[InlineData("4 panielli da 250 g")]
		[InlineData("<Pizza><NumeroPanielli>9</NumeroPanielli></Pizza>")]
		public void PasteOfTextThatIsNotARecipeIsRefused(string text)
		{
			var form = Start();

			var shown = Ui.Click(form, "onItmRicettaCollaXmlClick", dialog => {
				Ui.Get<TextBox>(dialog, "txtInputText").Text = text;
				Ui.Call(dialog, "OnBtnImportClick", null, EventArgs.Empty);
			}, Ui.Reply(DialogResult.OK));

			// The error is the second text that Ui.Click collects, after the paste dialog has run.
			Assert.StartsWith(Ui.Res("MsgErrImportXml") + ":", shown[1]);
			// The box keeps its starting value of 4, and txtInfo stays empty.
			Assert.Equal("4", Ui.Text(form, "txtNumeroPanielli"));
			Assert.Equal("", Ui.Text(form, "txtInfo"));
		}

		[Theory]
		[InlineData("127.0.0.1", "OnBtnAnnulerClick", "MsgMailAnnule")]
		[InlineData("", "OnBtnEnvoyerClick", "MsgErrParamSmtpNonOk")]
		public void MailCancelledOrWithoutSettingsSendsNothing(string server, string button, string message)
		{
			var form = Start();
			// Calcola runs first, so there is a result to mail.
			Calcola(form);
			Global.MailServer = server;
			Global.MailPort = 9;   // discard: nothing may be sent
			Global.EnableSsl = false;
			Global.MailFrom = "velsarix@example.org";
			Global.MailTo = "pizzaiolo@example.org";

			Ui.Click(form, "onBtnSendMailClick", Ui.Press(button));

			// EndsWith because txtInfo may hold text in front of the message.
			Assert.EndsWith(Ui.Res(message), Ui.Text(form, "txtInfo"));
		}

		[Theory]
		[InlineData(true, "forno")]
		[InlineData(false, "")]
		public void ConfigRoundTripKeepsTheSettingsAndThePasswordOnlyWhenAsked(bool savePassword, string passwordRead)
		{
			// Every setting gets a value different from the reset values set below, so a field
			// that was not written or not read shows up as a mismatch.
			Global.Langue = Global.eLangue.fr;
			Global.CoeffCalcolo = 52.5;
			Global.MailServer = "127.0.0.1";
			Global.MailPort = 2525;
			Global.EnableSsl = false;
			Global.MailUser = "pizzaiolo";
			Global.ServerPassword = "forno";
			Global.SavePassword = savePassword;
			Global.MailFrom = "velsarix@example.org";
			Global.MailTo = "a@example.org;b@example.org";
			Global.MailCc = "c@example.org";
			Global.ForzaConOreFrigo = true;
			// The expected values after reading back; the password comes back only when
			// SavePassword was true, and is empty otherwise.
			var written = new object[] { Global.eLangue.fr, 52.5, "127.0.0.1", 2525, false, "pizzaiolo", passwordRead,
				savePassword, "velsarix@example.org", "a@example.org;b@example.org", "c@example.org", true };
			string error = "";

			Global.EcrireConfigLocal(ref error);
			Global.Langue = Global.eLangue.it;
			Global.CoeffCalcolo = 1;
			Global.MailServer = Global.MailUser = Global.ServerPassword = Global.MailFrom = Global.MailTo = Global.MailCc = "";
			Global.MailPort = 1;
			Global.EnableSsl = true;
			// SavePassword is flipped before the read, so its value, like the others, can only
			// come from the file.
			Global.SavePassword = !savePassword;
			Global.ForzaConOreFrigo = false;
			// ReloadConfig runs before LireConfigLocal, which then has to leave error empty.
			ReloadConfig();
			Global.LireConfigLocal(ref error);

			Assert.Equal("", error);
			Assert.Equal(written, new object[] { Global.Langue, Global.CoeffCalcolo, Global.MailServer, Global.MailPort,
				Global.EnableSsl, Global.MailUser, Global.ServerPassword, Global.SavePassword, Global.MailFrom, Global.MailTo,
				Global.MailCc, Global.ForzaConOreFrigo });
		}

		[Theory]
		[InlineData("0")]
		[InlineData("cinquanta")]
		public void ConfigBoxOkRefusesABadCoefficient(string coefficient)
		{
			var form = Start();
			string refused = null;

			Ui.Click(form, "onItmConfigClick", dialog => {
				Ui.Get<TextBox>(dialog, "txtMailServer").Text = "127.0.0.1";
				Ui.Get<TextBox>(dialog, "txtCoeffCalcolo").Text = coefficient;
				Ui.Call(dialog, "OnBtnOkClick", null, EventArgs.Empty);
				refused = Ui.Text(dialog, "txtInfo");
				Ui.Call(dialog, "OnBtnAnnulerClick", null, EventArgs.Empty);
			});

			Assert.Equal(Ui.Res("MsgErrCoeffCalcul"), refused);
			// 57.5 is the coefficient Start leaves in Global; the refused OK applies none of the
			// fields, not even the server, and leaves ConfigModified false.
			Assert.Equal(57.5, Global.CoeffCalcolo);
			Assert.NotEqual("127.0.0.1", Global.MailServer);
			Assert.False(Global.ConfigModified);
		}
	}
}
