using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms and Global are static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelsaRix.Tests
{
	/// <summary>
	/// Drives the program as a user does: its private handlers by reflection, its controls by name, and its
	/// modal dialogs answered from a timer that ticks inside their modal loop.
	/// </summary>
	static class Ui
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, Members).GetValue(owner);
		}

		public static string Text(object owner, string control)
		{
			return Get<Control>(owner, control).Text;
		}

		public static object Call(object owner, string method, params object[] args)
		{
			try {
				return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
			}
			catch (TargetInvocationException ex) {
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		public static string Res(string key)
		{
			return Global.RmStrings.GetString(key);
		}

		/// <summary>
		/// Runs an action during which the n-th modal dialog gets answers[n]. Returns each dialog as
		/// "caption: message" (a MessageBox) or its title. The test fails, rather than hangs, on a dialog
		/// nobody expected, on one left open for 5 s, or on one that never came.
		/// </summary>
		public static List<string> Modal(Action run, params Action<Form>[] answers)
		{
			var handled = new List<Form>();
			var shown = new List<string>();
			string failure = null;
			var idle = Stopwatch.StartNew();
			using (var timer = new System.Windows.Forms.Timer { Interval = 50 }) {
				timer.Tick += delegate {
					var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
					var dialog = open.FirstOrDefault(f => !handled.Contains(f));
					if (dialog == null) {
						if (idle.Elapsed.TotalSeconds > 5) {
							failure = failure ?? "dialog left open: " + string.Join(", ", open.Select(f => f.Text));
							open.ForEach(f => f.Close());
						}
						return;
					}
					idle.Restart();
					handled.Add(dialog);
					var message = dialog.GetType().GetField("msgbox_text", Members);
					shown.Add(message == null ? dialog.Text : dialog.Text + ": " + message.GetValue(dialog));
					try {
						if (handled.Count > answers.Length)
							throw new InvalidOperationException("unexpected dialog");
						answers[handled.Count - 1](dialog);
					}
					catch (Exception ex) {
						failure = failure ?? shown.Last() + " -> " + ex.Message;
						dialog.Close();
					}
				};
				timer.Start();
				run();
			}
			Assert.True(failure == null, failure);
			Assert.True(answers.Length == handled.Count, "dialogs shown: " + string.Join(" | ", shown));
			return shown;
		}

		public static List<string> Click(object form, string handler, params Action<Form>[] answers)
		{
			return Modal(() => Call(form, handler, null, EventArgs.Empty), answers);
		}

		public static List<string> Type(object form, string box, string text, params Action<Form>[] answers)
		{
			return Modal(() => Get<Control>(form, box).Text = text, answers);
		}

		public static void Spin(object form, string box, decimal value)
		{
			Modal(() => Get<NumericUpDown>(form, box).Value = value);
		}

		public static Action<Form> Reply(DialogResult result)
		{
			return dialog => dialog.DialogResult = result;
		}

		public static Action<Form> Press(string handler)
		{
			return dialog => Call(dialog, handler, null, EventArgs.Empty);
		}

		/// <summary>The "label : value" lines of a result text, trimmed.</summary>
		public static List<string[]> Lines(string text)
		{
			return text.Split('\n').Select(l => l.TrimEnd('\r').Split(new[] { " : " }, 2, StringSplitOptions.None))
				.Where(p => p.Length == 2).Select(p => new[] { p[0].Trim(), p[1].Trim() }).ToList();
		}

		/// <summary>The value of the line labelled with the resource text of key.</summary>
		public static string Value(string text, string key)
		{
			var line = Lines(text).FirstOrDefault(p => p[0] == Res(key));
			Assert.True(line != null, key + " missing in:\n" + text);
			return line[1];
		}
	}

	/// <summary>
	/// Each test starts MainForms on the program's shared statics; this puts back Global, the thread's
	/// cultures and the config file afterwards, so test order never matters.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		static readonly PropertyInfo[] Settings = typeof(Global).GetProperties(BindingFlags.Public | BindingFlags.Static)
			.Where(p => p.CanWrite).ToArray();
		protected static readonly string ConfigFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

		readonly object[] saved = Settings.Select(p => p.GetValue(null)).ToArray();
		readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
		readonly string config = File.ReadAllText(ConfigFile);
		readonly List<Form> forms = new List<Form>();

		protected MainForm Start()
		{
			MainForm form = null;
			Ui.Modal(() => form = new MainForm());
			forms.Add(form);
			return form;
		}

		protected static Calc Calc(MainForm form)
		{
			return Ui.Get<Calc>(form, "m_Calc");
		}

		protected static void Calcola(MainForm form)
		{
			Ui.Click(form, "onBtnCalcolaClick");
		}

		protected static void Option2(MainForm form)
		{
			Ui.Modal(() => Ui.Get<RadioButton>(form, "rbtnQuantita2").Checked = true);
		}

		/// <summary>Fills the timing dialog's five fixed rows with "TA 1", "Frigo 2.5"…, the others at 0.</summary>
		protected static void Fill(Form dialog, params string[] rows)
		{
			for (int i = 5; i >= 1; i--)
				Ui.Get<NumericUpDown>(dialog, "nudTempis" + i).Value = 0;
			for (int i = 0; i < rows.Length; i++) {
				var row = rows[i].Split(' ');
				Ui.Get<ComboBox>(dialog, "cbTempis" + (i + 1)).Text = row[0];
				Ui.Get<NumericUpDown>(dialog, "nudTempis" + (i + 1)).Value = decimal.Parse(row[1], CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Options › Timings puntata/appretto with these rows, then OK.</summary>
		protected static void Timings(MainForm form, string handler, params string[] rows)
		{
			Ui.Click(form, handler, dialog => { Fill(dialog, rows); Ui.Call(dialog, "OnBtnOkClick", null, EventArgs.Empty); });
		}

		protected static string[] Rows(DataTable table)
		{
			return table.Rows.Cast<DataRow>().Select(r => (Global.eTypeTempis)Convert.ToInt16(r["Type"]) + " "
				+ Convert.ToDouble(r["Valeur"]).ToString(CultureInfo.InvariantCulture)).ToArray();
		}

		/// <summary>
		/// The defaults (2 h + 6 h, bake at 20:00) with 5 fridge hours, computed, then split:
		/// puntata TA 1 + Frigo 1, appretto TA 2 + Frigo 4.
		/// </summary>
		protected MainForm Planned()
		{
			var form = Start();
			Ui.Type(form, "txtFrigoOre", "5");
			Calcola(form);
			Timings(form, "onItmTempistichePuntataClick", "TA 1", "Frigo 1");
			Timings(form, "onItmTempisticheApprettoClick", "TA 2", "Frigo 4");
			return form;
		}

		/// <summary>
		/// Lets the next MainForm read the config file as it is now, as the program's next start would.
		/// Mono's RefreshSection does nothing, so its cached configuration is dropped as well.
		/// </summary>
		protected static void ReloadConfig()
		{
			ConfigurationManager.RefreshSection("appSettings");
			var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			var cached = system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
			if (cached != null)
				cached.SetValue(system, null);
		}

		public void Dispose()
		{
			foreach (var form in forms)
				Ui.Modal(form.Dispose);
			for (int i = 0; i < Settings.Length; i++)
				Settings[i].SetValue(null, saved[i]);
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = uiCulture;
			File.WriteAllText(ConfigFile, config);
			ReloadConfig();
		}
	}
}
