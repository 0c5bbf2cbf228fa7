using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace VelsaRix.Tests
{
	/// <summary>
	/// The SMTP server of job 19: the one .ci/run started, whose output is in VELSARIX_SMTP_LOG, or else the
	/// same aiosmtpd started here on the same address and stopped at Dispose.
	/// </summary>
	sealed class SmtpServer : IDisposable
	{
		public const int Port = 2525;
		readonly string log = Environment.GetEnvironmentVariable("VELSARIX_SMTP_LOG");
		readonly Process own;
		/// <summary>
		/// Length in characters of the log when the object was made; Message reads only what comes
		/// after it.
		/// </summary>
		readonly int start;

		public SmtpServer()
		{
			// An already listening server with no known log cannot be read, so the constructor
			// throws rather than use it.
			if (string.IsNullOrEmpty(log)) {
				if (Listening())
					throw new InvalidOperationException("127.0.0.1:" + Port + " is taken by a server whose output is unknown: set VELSARIX_SMTP_LOG to it");
				log = Path.GetTempFileName();
				// exec makes the shell become the Python process, so the Kill in Dispose reaches
				// the server itself.
				var command = "exec /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:" + Port + " >'" + log + "' 2>&1";
				var info = new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false };
				info.EnvironmentVariables["PYTHONUNBUFFERED"] = "1";   // each message reaches the file at once
				own = Process.Start(info);
				// Polls every 100 ms, and fails after 10 s or when the process has exited, with
				// the log contents in the message.
				for (var waited = Stopwatch.StartNew(); !Listening(); Thread.Sleep(100))
					if (waited.Elapsed.TotalSeconds > 10 || own.HasExited)
						throw new InvalidOperationException("aiosmtpd did not start: " + Read());
			}
			start = Read().Length;
		}

		/// <summary>
		/// Connects and closes at once; a refused connection raises SocketException and means
		/// nothing is listening.
		/// </summary>
		static bool Listening()
		{
			try {
				using (new TcpClient("127.0.0.1", Port))
					return true;
			}
			catch (SocketException) {
				return false;
			}
		}

		string Read()
		{
			// The share flags let the file be read while the server still writes to it.
			using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		/// <summary>The first message the server printed since this object was made (waits up to 10 s).</summary>
		public string Message()
		{
			for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(100)) {
				// Reads the whole log again on each pass and skips the first start characters.
				var text = Read().Substring(start);
				int end = text.IndexOf("------------ END MESSAGE", StringComparison.Ordinal);
				if (end >= 0)
					return text.Substring(0, end).Replace("\r", "");
				if (waited.Elapsed.TotalSeconds > 10)
					throw new TimeoutException("no message in " + log + " after " + start + " characters:\n" + text);
			}
		}

		/// <summary>A header of the message, its RFC 2047 words decoded.</summary>
		public static string Header(string message, string name)
		{
			var lines = message.Split('\n');
			// Takes the first line whose name matches, ignoring case, and appends any continuation
			// lines starting with a space or tab, trimmed.
			int i = Array.FindIndex(lines, l => l.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				return "";
			var value = lines[i].Substring(name.Length + 1);
			while (++i < lines.Length && (lines[i].StartsWith(" ") || lines[i].StartsWith("\t")))
				value += lines[i].Trim();
			// B words are base64 decoded as UTF-8; Q words turn _ into a space and =XX into one
			// character, so "=?utf-8?Q?a_b?=" gives "a b".
			return Regex.Replace(value, @"=\?[^?]+\?([BbQq])\?([^?]*)\?=", m => m.Groups[1].Value.ToUpper() == "B"
				? Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value))
				: Regex.Replace(m.Groups[2].Value.Replace('_', ' '), "=([0-9A-F]{2})", q => ((char)Convert.ToInt32(q.Groups[1].Value, 16)).ToString()));
		}

		/// <summary>The HTML body, decoded from base64.</summary>
		public static string Body(string message)
		{
			// Splits at the first blank line into headers and body; the body lines are trimmed and
			// joined, then base64 decoded as UTF-8.
			var parts = message.Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
			if (!Header(parts[0], "Content-Transfer-Encoding").Trim().Equals("base64", StringComparison.OrdinalIgnoreCase))
				throw new FormatException("body not base64:\n" + message);
			return Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(parts[1].Split('\n').Select(l => l.Trim()))));
		}

		public void Dispose()
		{
			// A reused server is left running and its log is kept.
			if (own == null)
				return;
			if (!own.HasExited)
				own.Kill();
			own.WaitForExit();
			own.Dispose();
			File.Delete(log);
		}
	}
}
