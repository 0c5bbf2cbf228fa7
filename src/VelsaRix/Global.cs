/*
 * Holds the application's settings as shared static state, with defaults and an appSettings round
 * trip. The static constructor calls InitParams, so every setting has a value before any member is
 * used. LireConfigLocal then overwrites those values from the configuration file, and
 * EcrireConfigLocal writes them back into the same file's XML. The mail password passes through a
 * platform-dependent pair of routines on both paths. On Unix or MacOSX it uses EncryptPassword and
 * DecryptPassword; elsewhere it uses Encrypt and Decrypt with Key. Errors from either config
 * method are appended to the caller's message string instead of being thrown.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Text;
using System.Configuration;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace VelsaRix
{
	public static class Global
	{
		#region Enum public
		//! Enumération représentant les types d'action du bouton dans l'onglet RicetteFrancaise
		public enum eActionBouton { About, Help, Calcola, Reset, Aprire, Exit, Util, UsaPC, TempisPuntata, TempisAppretto, TempisReset, Importa, None };
		//! Enumération représentant les types de farine
		public enum eFarina { Farina1, Farina2, Farina3 };
		//! Enumération représentant les types d'indicateur
		public enum eIndicator { Yellow, Green, Red };
		//! Enumération représentant les langues
		public enum eLangue { fr, it };
		//! Enumération représentant les types de sortie des ingrédients
		public enum eQuantites { Choix1, Choix2 }
		//! Enumération représentant les types de Res visible
		public enum eResultVisible { Res2, Res3 };
		//! Enumération représentant les types de Tempis
		public enum eTypeTempis { TA, Frigo };

		#endregion

		#region Constante static privée

		//! Ressources
		public static ResourceManager m_RmStrings = new ResourceManager("VelsaRix.Strings", System.Reflection.Assembly.GetExecutingAssembly());

		#endregion

		#region Variable privée

		/// <summary>
		/// Both flags are set to true in InitParams, and neither config method reads or writes
		/// them.
		/// </summary>
		private static bool m_bEnableItalien;
		private static bool m_bEnableFrancais;

		//! Mode debug
		private static bool m_bModeDebug;

		//! Action Button
		private static eActionBouton m_eActionBouton;

		//! Clef de cryptage sauvegardée pour le stockage du password
		private static string m_strKey;

		//! Indicatif de sauvegarde du password
		private static bool m_bSavePassword;

		//! Couleur de l'indicateur
		private static eIndicator m_eIndicator;

		//! Type de choix des quantites
		private static eQuantites m_eQuantites;

		//! Tableau de résultat visible
		private static eResultVisible m_eResultVisible;

		//! ConfigModified
		private static bool m_bConfigModified;

		//! Langue
		private static eLangue m_eLangue;

		//! Répertoire Ricette
		private static string m_strRicetteDir;

		//! Nbre caractère Note
		private static int m_nNoteMaxLenght;

		//! Coefficient de calcul
		private static double m_dblCoeffCalcul;

		//! Use Ore Frigo in Forza
		private static bool m_bForzaConOreFrigo;

		/// <summary>
		/// Host name
		/// </summary>
		private static string m_strMailServer;
		/// <summary>
		/// Port number
		/// </summary>
		private static int m_nMailPort;
		/// <summary>
		/// Enable Ssl
		/// </summary>
		private static bool m_bEnableSsl;
		/// <summary>
		/// Email User
		/// </summary>
		private static string m_strMailUser;
		/// <summary>
		/// Email Password
		/// </summary>
		private static string m_strServerPassword;
		/// <summary>
		/// Email From
		/// </summary>
		private static string m_strMailFrom;
		/// <summary>
		/// Email To
		/// </summary>
		private static string m_strMailTo;
		/// <summary>
		/// Email Cc
		/// </summary>
		private static string m_strMailCc;
		#endregion

		#region Constructeur
		/// <summary>
		/// Runs once, before the first access to any static member, so the defaults are in place
		/// before LireConfigLocal overwrites them.
		/// </summary>
		static Global()
		{
			InitParams();
		}

		/// <summary>
		/// These are the values that survive when LireConfigLocal stops early on an exception, or
		/// skips a key such as an empty ServerPassword or a zero CoeffCalcolo.
		/// </summary>
		private static void InitParams()
		{
			Global.Langue = eLangue.it;
			Global.EnableItalien = true;
			Global.EnableFrancais = true;
			Global.ConfigModified = false;
			// Points to a samples folder next to the executable, built as the startup path, the
			// platform separator and then samples.
			Global.RicetteDir = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "samples";
			Global.NoteMaxLenght = 4096;

			Global.ModeDebug = false;
			// This default stays in effect when the configured coefficient parses to zero.
			Global.CoeffCalcolo = 57.5;
			Global.MailServer = "smtp.gmail.com";
			Global.MailPort = 587;
			Global.EnableSsl = true;
			Global.MailUser = string.Empty;
			Global.ServerPassword = string.Empty;
			Global.MailFrom = string.Empty;
			Global.MailTo = string.Empty;
			Global.MailCc = string.Empty;
			// Holds the text of the running method's signature, taken by reflection. Encrypt and
			// Decrypt derive their key from it, so changing InitParams' name or signature makes
			// previously saved passwords fail to decrypt.
			Global.Key = MethodInfo.GetCurrentMethod().ToString();
			Global.SavePassword = false;
			Global.ForzaConOreFrigo = false;

			Global.Indicator = Global.eIndicator.Yellow;
			Global.ChoixQuantites = Global.eQuantites.Choix1;
			Global.ResultVisible = Global.eResultVisible.Res2;
		}

		#endregion

		#region Propriete

		public static bool ForzaConOreFrigo
		{
			get
			{
				return m_bForzaConOreFrigo;
			}
			set
			{
				m_bForzaConOreFrigo = value;
			}
		}

		/// <summary>
		/// EcrireConfigLocal checks this flag to decide whether to store the encrypted password or
		/// to blank it.
		/// </summary>
		public static bool SavePassword
		{
			get
			{
				return m_bSavePassword;
			}
			set
			{
				m_bSavePassword = value;
			}
		}
		
		public static eIndicator Indicator
		{
			get
			{
				return m_eIndicator;
			}
			set
			{
				m_eIndicator = value;
			}
		}


		public static eQuantites ChoixQuantites
		{
			get
			{
				return m_eQuantites;
			}
			set
			{
				m_eQuantites = value;
			}
		}
		public static eResultVisible ResultVisible
		{
			get
			{
				return m_eResultVisible;
			}
			set
			{
				m_eResultVisible = value;
			}
		}
		public static double CoeffCalcolo
		{
			get
			{
				return m_dblCoeffCalcul;
			}
			set
			{
				m_dblCoeffCalcul = value;
			}
		}
		//! Mode debug
		public static bool ModeDebug
		{
			get
			{
				return m_bModeDebug;
			}
			set
			{
				m_bModeDebug = value;
			}
		}

		//! Action Button
		public static eActionBouton ActionBouton
		{
			get
			{
				return m_eActionBouton;
			}
			set
			{
				m_eActionBouton = value;
			}
		}

		public static bool EnableItalien
		{
			get
			{
				return m_bEnableItalien;
			}
			set
			{
				m_bEnableItalien = value;
			}
		}

		public static bool EnableFrancais
		{
			get
			{
				return m_bEnableFrancais;
			}
			set
			{
				m_bEnableFrancais = value;
			}
		}

		//! Nbre caractère Note
		public static int NoteMaxLenght
		{
			get
			{
				return m_nNoteMaxLenght;
			}
			set
			{
				m_nNoteMaxLenght = value;
			}
		}


		//! Répertoire Ricette
		public static string RicetteDir
		{
			get
			{
				return m_strRicetteDir;
			}
			set
			{
				m_strRicetteDir = value;
			}
		}

		//! <summary>
		//! Version du soft
		//! </summary>
		public static string Version
		{
			// Read from the application's product version on every access; it is never stored.
			get
			{
				return Application.ProductVersion;
			}
		}

		//! ConfigModified
		public static bool ConfigModified
		{
			get
			{
				return m_bConfigModified;
			}
			set
			{
				m_bConfigModified = value;
			}
		}

		//! Langue
		public static eLangue Langue
		{
			get
			{
				return m_eLangue;
			}
			set
			{
				m_eLangue = value;
			}
		}

		//! Ressources
		public static ResourceManager RmStrings
		{
			// The setter replaces the manager for every caller, since the field is shared and
			// static.
			get
			{
				return m_RmStrings;
			}
			set
			{
				m_RmStrings = value;
			}
		}

		/// <summary>
		/// Host name
		/// </summary>
		public static string MailServer
		{
			get
			{
				return m_strMailServer;
			}
			set
			{
				m_strMailServer = value;
			}
		}

		/// <summary>
		/// Email Password
		/// </summary>
		public static string ServerPassword
		{
			get
			{
				return m_strServerPassword;
			}
			set
			{
				m_strServerPassword = value;
			}
		}

		/// <summary>
		/// Port number
		/// </summary>
		public static int MailPort
		{
			get
			{
				return m_nMailPort;
			}
			set
			{
				m_nMailPort = value;
			}
		}

		/// <summary>
		/// Enable Ssl
		/// </summary>
		public static bool EnableSsl
		{
			get
			{
				return m_bEnableSsl;
			}
			set
			{
				m_bEnableSsl = value;
			}
		}

		/// <summary>
		/// Email From
		/// </summary>
		public static string MailFrom
		{
			get
			{
				return m_strMailFrom;
			}
			set
			{
				m_strMailFrom = value;
			}
		}

		/// <summary>
		/// Email User
		/// </summary>
		public static string MailUser
		{
			get
			{
				return m_strMailUser;
			}
			set
			{
				m_strMailUser = value;
			}
		}


		/// <summary>
		/// Email To
		/// </summary>
		public static string MailTo
		{
			get
			{
				return m_strMailTo;
			}
			set
			{
				m_strMailTo = value;
			}
		}

		/// <summary>
		/// Email Cc
		/// </summary>
		public static string MailCc
		{
			get
			{
				return m_strMailCc;
			}
			set
			{
				m_strMailCc = value;
			}
		}

		/// <summary>
		/// Clef de cryptage
		/// </summary>
		public static string Key
		{
			get
			{
				return m_strKey;
			}
			set
			{
				m_strKey = value;
			}
		}
		#endregion

		#region Méthode public

		//! <summary>
		//! Lire fichier config locale
		//! </summary>
		public static void LireConfigLocal(ref string strMsg)
		{
			// Reads the settings in a fixed order inside one try block. The first exception ends
			// the read: settings already read keep their new values and the rest keep their
			// previous ones.
			string strValeur = string.Empty;
			try
			{
				// A missing Langue key returns null, so the Equals call throws and nothing else is
				// read. Any value other than fr, in any case, selects Italian.
				strValeur = ConfigurationManager.AppSettings["Langue"];
				if (strValeur.Equals("fr", StringComparison.CurrentCultureIgnoreCase))
					Global.Langue = eLangue.fr;
				else
					Global.Langue = eLangue.it;

				// Convert.ToInt32 returns 0 for a missing key, so the length becomes 0 instead of
				// keeping the 4096 default.
				Global.NoteMaxLenght = Convert.ToInt32(ConfigurationManager.AppSettings["NoteMaxLenght"]);

				// An empty value keeps the current directory, for example the samples default.
				if (ConfigurationManager.AppSettings["RicetteDir"] != string.Empty)
					Global.RicetteDir = ConfigurationManager.AppSettings["RicetteDir"];

				//! Coefficient de calcul
				strValeur = ConfigurationManager.AppSettings["CoeffCalcolo"];
				if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
					strValeur = strValeur.Replace('.', ',');
				else
					strValeur = strValeur.Replace(',', '.');
				double dblTemp;
				dblTemp = Convert.ToDouble(strValeur);
				// Zero is treated as unset, so the coefficient from InitParams or a previous read
				// remains.
				if (dblTemp != 0)
					Global.CoeffCalcolo = dblTemp;

				Global.MailServer = ConfigurationManager.AppSettings["MailServer"];
				// For missing keys, Convert.ToInt32 gives 0 and Convert.ToBoolean gives false.
				Global.MailPort = Convert.ToInt32(ConfigurationManager.AppSettings["MailPort"]);
				Global.EnableSsl = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableSsl"]);
				Global.MailUser = ConfigurationManager.AppSettings["MailUser"];
				Global.MailFrom = ConfigurationManager.AppSettings["MailFrom"];
				Global.MailTo = ConfigurationManager.AppSettings["MailTo"];
				Global.MailCc = ConfigurationManager.AppSettings["MailCc"];

				// An empty stored password leaves ServerPassword unchanged, which is empty after
				// InitParams.
				if (ConfigurationManager.AppSettings["ServerPassword"] != string.Empty)
				{
					// Must choose the same branch as EcrireConfigLocal, because the two formats
					// are not interchangeable: base64 text decrypted with Decrypt, or ciphertext
					// decoded with DecryptPassword, throws or yields other text.
					if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
						Global.ServerPassword = DecryptPassword(ConfigurationManager.AppSettings["ServerPassword"]);
					else
						Global.ServerPassword = Decrypt(ConfigurationManager.AppSettings["ServerPassword"], Global.Key);
				}

				Global.SavePassword = Convert.ToBoolean(ConfigurationManager.AppSettings["SavePassword"]);
				Global.ForzaConOreFrigo = Convert.ToBoolean(ConfigurationManager.AppSettings["ForzaConOreFrigo"]);
			}
			catch (Exception xmlEx)
			{
				// The method still returns normally, so callers must inspect strMsg to detect a
				// failed read.
				strMsg += xmlEx.Message + "\r\n";		//! For debug
			}
		}

		//! <summary>
		//! Ecrire fichier config local
		//! </summary>
		public static void EcrireConfigLocal(ref string strMsg)
		{
			// Edits the existing add elements of appSettings in place. Keys that are absent from
			// the file are never added, so their values are lost on save.
			try
			{
				XmlDocument doc = new XmlDocument();
				// Loads the configuration file of the current application domain, the same file
				// ConfigurationManager reads.
				doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				foreach (XmlElement element in doc.DocumentElement.SelectNodes("*"))
				{
					if (element.Name.Equals("appSettings"))
					{
						foreach (XmlNode node in element.SelectNodes("add"))
						{
							// Assumes the first attribute is the key and the second is the value.
							// An add element with its attributes in a different order is matched
							// or updated wrongly.
							if (node.Attributes[0].Value.Equals("Langue"))
								node.Attributes[1].Value = Global.Langue.ToString();

							if (node.Attributes[0].Value.Equals("NoteMaxLenght"))
								node.Attributes[1].Value = Global.NoteMaxLenght.ToString();

							if (node.Attributes[0].Value.Equals("RicetteDir"))
								node.Attributes[1].Value = Global.RicetteDir;

							if (node.Attributes[0].Value.Equals("CoeffCalcolo"))
								node.Attributes[1].Value = Global.CoeffCalcolo.ToString();

							if (node.Attributes[0].Value.Equals("MailServer"))
								node.Attributes[1].Value = Global.MailServer;

							if (node.Attributes[0].Value.Equals("MailPort"))
								node.Attributes[1].Value = Global.MailPort.ToString();

							if (node.Attributes[0].Value.Equals("EnableSsl"))
								node.Attributes[1].Value = Global.EnableSsl.ToString();

							if (node.Attributes[0].Value.Equals("MailUser"))
								node.Attributes[1].Value = Global.MailUser;

							//! Crptage du password avant de le sauvegarder
							if (node.Attributes[0].Value.Equals("ServerPassword"))
							{
								// When saving is off, the stored value is blanked, so the next
								// LireConfigLocal leaves ServerPassword at its empty default.
								if (Global.SavePassword)
								{
									if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
										node.Attributes[1].Value = EncryptPassword(Global.ServerPassword);
									else
										node.Attributes[1].Value = Encrypt(Global.ServerPassword, Global.Key);
								}
								else
									node.Attributes[1].Value = string.Empty;
							}

							if (node.Attributes[0].Value.Equals("MailFrom"))
								node.Attributes[1].Value = Global.MailFrom;

							if (node.Attributes[0].Value.Equals("MailTo"))
								node.Attributes[1].Value = Global.MailTo;

							if (node.Attributes[0].Value.Equals("MailCc"))
								node.Attributes[1].Value = Global.MailCc;

							if (node.Attributes[0].Value.Equals("SavePassword"))
								node.Attributes[1].Value = Global.SavePassword.ToString();

							if (node.Attributes[0].Value.Equals("ForzaConOreFrigo"))
								node.Attributes[1].Value = Global.ForzaConOreFrigo.ToString();
						}
					}
				}
				// Saves first, then refreshes the cached section, so later AppSettings reads in
				// this process see the new values instead of the ones loaded at startup.
				doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				ConfigurationManager.RefreshSection("appSettings");
			}
			catch (Exception xmlEx)
			{
				strMsg += xmlEx.Message + "\r\n";		//! For debug
			}
		}

		//! <summary>
		//! Crypte le password dans le fichier config local
		//! </summary>
		private static string EncryptPassword(string textPassword)
		{
			// Turns the UTF-16 bytes into base64, with no key involved; DecryptPassword reverses
			// it. For example, "ab" gives bytes 61 00 62 00, which encode as YQBiAA==.
			byte[] bytPassword = System.Text.Encoding.Unicode.GetBytes(textPassword);
			string crypted64Password = System.Convert.ToBase64String(bytPassword);
			return crypted64Password;
		}

		//!<summary>
		//! Décrypte le password dans le fichier config local
		//!</summary>
		private static string DecryptPassword(string encryptedPassword)
		{
			// Text that is not valid base64 throws FormatException, which LireConfigLocal's catch
			// turns into a message.
			byte[] bytPassword = System.Convert.FromBase64String(encryptedPassword);
			string decrypted64Password = System.Text.Encoding.Unicode.GetString(bytPassword);
			return decrypted64Password;
		}

		/// <summary>
		/// Encrypts the UTF-8 bytes of plainText with TripleDES and returns the result as base64.
		/// Decrypt reverses this only when given the same pass.
		/// </summary>
		private static string Encrypt(string plainText, string pass)
		{
			string encryptedString = string.Empty;

			TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

			// The IV is fixed, so equal inputs always give equal output, and Decrypt must set the
			// identical IV.
			des.IV = new byte[8];

			PasswordDeriveBytes pdb = new PasswordDeriveBytes(pass, new byte[0]);

			// Derives a 128-bit, 16-byte key from pass with an empty salt, which TripleDES accepts
			// as a two-part key. Decrypt repeats the same derivation to obtain the same key.
			des.Key = pdb.CryptDeriveKey("RC2", "SHA1", 128, new byte[8]);

			// The size given is only an initial capacity; the stream grows as the ciphertext is
			// written.
			using (MemoryStream stmInput = new MemoryStream(plainText.Length * 2))
			{
				using (CryptoStream stmCryptoStream = new CryptoStream(stmInput, des.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] byteCryptoText = System.Text.Encoding.UTF8.GetBytes(plainText);
					stmCryptoStream.Write(byteCryptoText, 0, byteCryptoText.Length);
					// Writes the final padded block, without which the last partial block would be
					// missing. The ciphertext length is always a multiple of 8, so 5 UTF-8 bytes
					// become 8 bytes and then 12 base64 characters.
					stmCryptoStream.FlushFinalBlock();

					Byte[] result = new Byte[stmInput.Length];
					stmInput.Position = 0;
					// Rewinds and copies the whole buffer, because the stream position sits at its
					// end after writing.
					stmInput.Read(result, 0, (int)stmInput.Length);
					stmCryptoStream.Close();
					stmInput.Close();
					encryptedString = Convert.ToBase64String(result);
				}
			}

			return encryptedString;
		}

		/// <summary>
		/// Mirrors Encrypt: it decodes the base64 and decrypts with the same IV and key derivation.
		/// It then reads the plaintext back as UTF-8.
		/// </summary>
		private static string Decrypt(string base64String, string pass)
		{
			string decryptedString = string.Empty;

			TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

			des.IV = new byte[8];

			PasswordDeriveBytes pdb = new PasswordDeriveBytes(pass, new byte[0]);

			des.Key = pdb.CryptDeriveKey("RC2", "SHA1", 128, new byte[8]);

			byte[] byt = Convert.FromBase64String(base64String);
			using (MemoryStream stmInput = new MemoryStream(base64String.Length))
			{
				using (CryptoStream stmCryptoStream = new CryptoStream(stmInput, des.CreateDecryptor(), CryptoStreamMode.Write))
				{
					stmCryptoStream.Write(byt, 0, byt.Length);
					// Strips the padding. A wrong pass or damaged data usually throws here, and
					// LireConfigLocal's catch reports it.
					stmCryptoStream.FlushFinalBlock();
					byte[] result = new byte[stmInput.Length];
					stmInput.Position = 0;
					stmInput.Read(result, 0, (int)stmInput.Length);
					decryptedString = System.Text.Encoding.UTF8.GetString(result);
				}
			}

			return decryptedString;
		}
		#endregion
	}
}
