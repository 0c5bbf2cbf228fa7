using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Xml;

namespace VelsaRix
{
	/// <summary>
	/// Calcolatore dell'impasto : quantités, levure, horaires, farines, recette XML, exports et e-mail.
	/// MainForm lit et écrit directement les champs m_… (certains passés par ref), d'où des champs publics.
	/// </summary>
	public class Calc
	{
		#region Constante privée

		//! Éléments XML de la recette
		private const string XML_RICETTA = "Ricetta";
		private const string XML_NOME = "NomeRicetta";
		private const string XML_NOTE = "Note";
		private const string XML_COTTURA = "CotturaDataOra";
		private const string XML_TEMPIS_PUNTATA = "TempisPuntata";
		private const string XML_TEMPIS_APPRETTO = "TempisAppretto";
		private const string XML_TEMPIS = "Tempis";
		private const string XML_LIBELLE = "Libelle";
		private const string XML_VALEUR = "Valeur";

		//! Champs numériques de la recette : l'élément XML porte le nom du champ sans le préfixe m_dbl
		private static readonly string[] s_strCampiNumerici = {
			"NumeroPanielli", "PesoPaniello", "Idro", "SaleLitro", "GrassiLitro",
			"Farina", "Acqua", "Sale", "Grassi", "Impastamento",
			"PuntataOre", "ApprettoOre", "FrigoOre", "Temperatura", "PuntataTemp", "ApprettoTemp", "CoefCalcolo",
			"Farina2Pc", "Farina3Pc", "Farina1W", "Farina2W", "Farina3W" };

		//! Formats des heures dans les résultats : début avec le jour, fin seule (la durée lève le doute), cuisson avec la date.
		//! Les lignes restent dans les ~40 caractères de la zone de résultat, sinon le retour à la ligne décale la mise en forme.
		private const string FORMAT_INIZIO = "ddd HH:mm";
		private const string FORMAT_FINE = "HH:mm";
		private const string FORMAT_COTTURA = "ddd dd/MM HH:mm";

		//! Fin de ligne des résultats (la RichTextBox de Mono découpe sur \n)
		private const string NL = "\n";

		#endregion

		#region Variable public

		public string m_strNomeRicetta;
		public string m_strNote;
		//! Date et heure de la cuisson
		public DateTime m_dtCotturaDataOra;

		public double m_dblNumeroPanielli;
		//! g par pâton
		public double m_dblPesoPaniello;
		//! % eau / farine
		public double m_dblIdro;
		//! g par litre d'eau
		public double m_dblSaleLitro;
		public double m_dblGrassiLitro;

		//! Quantités en g (option 2)
		public double m_dblFarina;
		public double m_dblAcqua;
		public double m_dblSale;
		public double m_dblGrassi;

		//! Pétrissage en minutes
		public double m_dblImpastamento;
		//! Pointage et apprêt en heures, dont m_dblFrigoOre au frigo
		public double m_dblPuntataOre;
		public double m_dblApprettoOre;
		public double m_dblFrigoOre;

		//! Températures en °C
		public double m_dblTemperatura;
		public double m_dblPuntataTemp;
		public double m_dblApprettoTemp;

		public double m_dblCoefCalcolo;

		//! Mix de farines : % des farines 2 et 3, W des trois
		public double m_dblFarina2Pc;
		public double m_dblFarina3Pc;
		public double m_dblFarina1W;
		public double m_dblFarina2W;
		public double m_dblFarina3W;

		//! Horaires détaillés (Type = Global.eTypeTempis, Libelle "TA" ou "Frigo", Valeur en heures)
		public DataTable m_dtblTempisPuntata;
		public DataTable m_dtblTempisAppretto;

		//! Résultats pour ResultBox et l'e-mail (Libelle, Valeur, Titre)
		public DataTable m_dtblResult;

		#endregion

		#region Variable privée

		//! Résultats du dernier calcul, en g
		private double m_dblFarinaCalc;
		private double m_dblAcquaCalc;
		private double m_dblSaleCalc;
		private double m_dblGrassiCalc;
		private double m_dblLievitoCalc;
		private double m_dblPesoPanielloCalc;

		//! Heures du dernier calcul retenues pour la force W conseillée
		private double m_dblOreW;

		#endregion

		#region Constructeur

		public Calc()
		{
			Init();
		}

		#endregion

		#region Méthode public : calcul

		/// <summary>
		/// Valeurs par défaut, tables d'horaires vides et résultats effacés
		/// </summary>
		public void Init()
		{
			m_strNomeRicetta = string.Empty;
			m_strNote = string.Empty;
			m_dblNumeroPanielli = 4;
			m_dblPesoPaniello = 250;
			m_dblIdro = 65;
			m_dblSaleLitro = 50;
			m_dblGrassiLitro = 0;
			m_dblFarina = 0;
			m_dblAcqua = 0;
			m_dblSale = 0;
			m_dblGrassi = 0;
			m_dblImpastamento = 20;
			m_dblPuntataOre = 2;
			m_dblApprettoOre = 6;
			m_dblFrigoOre = 0;
			m_dblTemperatura = 20;
			m_dblPuntataTemp = 20;
			m_dblApprettoTemp = 20;
			m_dblCoefCalcolo = Global.CoeffCalcolo;
			m_dtCotturaDataOra = DateTime.Today.AddHours(20);
			m_dblFarina2Pc = 0;
			m_dblFarina3Pc = 0;
			m_dblFarina1W = 0;
			m_dblFarina2W = 0;
			m_dblFarina3W = 0;

			m_dtblTempisPuntata = CreerTableTempis();
			m_dtblTempisAppretto = CreerTableTempis();

			m_dtblResult = new DataTable("Result");
			m_dtblResult.Columns.Add("Libelle", typeof(string));
			m_dtblResult.Columns.Add("Valeur", typeof(string));
			m_dtblResult.Columns.Add("Titre", typeof(bool));

			m_dblFarinaCalc = 0;
			m_dblAcquaCalc = 0;
			m_dblSaleCalc = 0;
			m_dblGrassiCalc = 0;
			m_dblLievitoCalc = 0;
			m_dblPesoPanielloCalc = 0;
			m_dblOreW = 0;
		}

		/// <summary>
		/// Calcule l'impasto. strResult1 : titre + 5 ingrédients ; strResult2 : pâtons, température et horaires.
		/// </summary>
		public bool Calcola(out string strResult1, out string strResult2, out string strErrMsg)
		{
			strResult1 = string.Empty;
			strResult2 = string.Empty;
			strErrMsg = string.Empty;

			bool bChoix1 = (Global.ChoixQuantites == Global.eQuantites.Choix1);
			double dblIdro = m_dblIdro;
			double dblSaleLitro = m_dblSaleLitro;
			double dblGrassiLitro = m_dblGrassiLitro;
			double dblOreTotali = m_dblPuntataOre + m_dblApprettoOre;

			if (m_dblNumeroPanielli < 0 || m_dblPesoPaniello < 0 || m_dblIdro < 0 || m_dblSaleLitro < 0 || m_dblGrassiLitro < 0 ||
			    m_dblFarina < 0 || m_dblAcqua < 0 || m_dblSale < 0 || m_dblGrassi < 0 || m_dblImpastamento < 0 ||
			    m_dblPuntataOre < 0 || m_dblApprettoOre < 0 || m_dblFrigoOre < 0 || m_dblTemperatura < 0 || m_dblCoefCalcolo < 0)
			{
				strErrMsg = Res("MsgErrValeursPositivesRequis");
				return false;
			}

			if (bChoix1)
			{
				if (m_dblNumeroPanielli <= 0)
				{
					strErrMsg = Res("MsgErrDefinirNbPatonsPositif");
					return false;
				}
				if (m_dblPesoPaniello <= 0)
				{
					strErrMsg = Res("MsgErrDefinirPoidsPatons");
					return false;
				}
			}
			else
			{
				if (m_dblFarina <= 0)
				{
					strErrMsg = Res("MsgErrDefinirFarine");
					return false;
				}
				if (m_dblAcqua <= 0)
				{
					strErrMsg = Res("MsgErrDefinirEau");
					return false;
				}
				//! Option 2 : les % sont tirés des quantités
				dblIdro = m_dblAcqua / m_dblFarina * 100;
				dblSaleLitro = m_dblSale / m_dblAcqua * 1000;
				dblGrassiLitro = m_dblGrassi / m_dblAcqua * 1000;
			}

			if (!CheckPercentuali(dblIdro, dblSaleLitro, dblGrassiLitro, out strErrMsg))
				return false;
			if (m_dblImpastamento > 120)
			{
				strErrMsg = Res("MsgErrDureePetrissage");
				return false;
			}
			if (dblOreTotali <= 0 || dblOreTotali > 120)
			{
				strErrMsg = Res("MsgErrDureeTotaleMatur");
				return false;
			}
			if (m_dblFrigoOre > dblOreTotali)
			{
				strErrMsg = Res("MsgErrHeureFrigoTropGrand");
				return false;
			}
			if (m_dblTemperatura < 15 || m_dblTemperatura > 35)
			{
				strErrMsg = Res("MsgErrTemperature");
				return false;
			}
			if (m_dblCoefCalcolo <= 0)
			{
				strErrMsg = Res("MsgErrCoeffCalcul");
				return false;
			}

			//! Une heure au frigo compte pour un dixième d'heure à TA
			double dblOreEquivalenti = (dblOreTotali - m_dblFrigoOre) + m_dblFrigoOre / 10;
			//! Levure fraîche en g par litre d'eau
			double dblLievitoLitro = 2250000 * (1 + dblSaleLitro / 200) * (1 + dblGrassiLitro / 300) /
				((4.2 * dblIdro - 80 - 0.0305 * dblIdro * dblIdro) * Math.Pow(m_dblTemperatura, 2.5) * Math.Pow(dblOreEquivalenti, 1.2));

			double dblImpasto;
			if (bChoix1)
			{
				dblImpasto = m_dblNumeroPanielli * m_dblPesoPaniello;
				m_dblFarinaCalc = dblImpasto / (1 + dblIdro / 100 * (1 + (dblSaleLitro + dblGrassiLitro + dblLievitoLitro) / 1000));
				m_dblAcquaCalc = m_dblFarinaCalc * dblIdro / 100;
			}
			else
			{
				m_dblFarinaCalc = m_dblFarina;
				m_dblAcquaCalc = m_dblAcqua;
			}
			m_dblSaleCalc = m_dblAcquaCalc * dblSaleLitro / 1000;
			m_dblGrassiCalc = m_dblAcquaCalc * dblGrassiLitro / 1000;
			m_dblLievitoCalc = m_dblAcquaCalc * dblLievitoLitro / 1000;
			dblImpasto = m_dblFarinaCalc + m_dblAcquaCalc + m_dblSaleCalc + m_dblGrassiCalc + m_dblLievitoCalc;
			m_dblPesoPanielloCalc = (m_dblNumeroPanielli > 0) ? dblImpasto / m_dblNumeroPanielli : 0;

			m_dblOreW = Global.ForzaConOreFrigo ? dblOreTotali : dblOreTotali - m_dblFrigoOre;

			strResult1 = GetResult1();
			strResult2 = GetResult2();
			return true;
		}

		/// <summary>
		/// Option 2 : eau, sel et matière grasse tirés de la farine et des %
		/// </summary>
		public bool UsaPercentuale(out double dblAcqua, out double dblSale, out double dblGrassi, out string strErrMsg)
		{
			dblAcqua = 0;
			dblSale = 0;
			dblGrassi = 0;

			if (m_dblFarina <= 0)
			{
				strErrMsg = Res("MsgErrDefinirFarine");
				return false;
			}
			if (!CheckPercentuali(m_dblIdro, m_dblSaleLitro, m_dblGrassiLitro, out strErrMsg))
				return false;

			dblAcqua = m_dblFarina * m_dblIdro / 100;
			dblSale = dblAcqua * m_dblSaleLitro / 1000;
			dblGrassi = dblAcqua * m_dblGrassiLitro / 1000;
			return true;
		}

		#endregion

		#region Méthode public : force, farines, température

		/// <summary>
		/// Force W conseillée pour les heures du dernier calcul : W = C × h^0.6
		/// </summary>
		public string GetWConsigliata()
		{
			double dblW = m_dblCoefCalcolo * Math.Pow(Math.Max(m_dblOreW, 0), 0.6);
			return Res("ResWConsigliata") + " " + Arrondi(dblW).ToString();
		}

		/// <summary>
		/// Heures minimales de maturation pour une force W : h = (W / C)^(1/0.6)
		/// </summary>
		public string GetOreConsigliate(double dblW)
		{
			if (m_dblCoefCalcolo <= 0 || dblW < 0)
				return string.Empty;
			double dblOre = Math.Pow(dblW / m_dblCoefCalcolo, 1 / 0.6);
			return Arrondi(dblOre).ToString() + " h";
		}

		/// <summary>
		/// % de la farine dans le mix (farine 1 = le reste) et son poids pour la farine du dernier calcul
		/// </summary>
		public double GetMixFarineValue(Global.eFarina eFarina, out double dblPeso)
		{
			double dblPc;
			switch (eFarina)
			{
				case Global.eFarina.Farina2:
					dblPc = m_dblFarina2Pc;
					break;
				case Global.eFarina.Farina3:
					dblPc = m_dblFarina3Pc;
					break;
				default:
					dblPc = Math.Max(0, 100 - m_dblFarina2Pc - m_dblFarina3Pc);
					break;
			}
			dblPeso = Arrondi(m_dblFarinaCalc * dblPc / 100);
			return dblPc;
		}

		/// <summary>
		/// Force W moyenne du mix de farines
		/// </summary>
		public double GetWMixFarine()
		{
			double dblPeso;
			double dblW = GetMixFarineValue(Global.eFarina.Farina1, out dblPeso) * m_dblFarina1W
				+ m_dblFarina2Pc * m_dblFarina2W + m_dblFarina3Pc * m_dblFarina3W;
			return Arrondi(dblW / 100);
		}

		/// <summary>
		/// Température moyenne pointage / apprêt pondérée par leurs heures
		/// </summary>
		public double GetTemperaturaMedia()
		{
			double dblOre = m_dblPuntataOre + m_dblApprettoOre;
			if (dblOre <= 0)
				return Math.Round((m_dblPuntataTemp + m_dblApprettoTemp) / 2, 1);
			return Math.Round((m_dblPuntataTemp * m_dblPuntataOre + m_dblApprettoTemp * m_dblApprettoOre) / dblOre, 1);
		}

		#endregion

		#region Méthode public : horaires

		/// <summary>
		/// Heures de frigo encore libres pour une phase : frigo moins ce que l'autre phase en a pris, borné à la phase
		/// </summary>
		public double GetOreFrigoDisponibile(bool bPuntata)
		{
			double dblOre = m_dblFrigoOre - GetOreTable(bPuntata ? m_dtblTempisAppretto : m_dtblTempisPuntata, true);
			dblOre = Math.Min(dblOre, bPuntata ? m_dblPuntataOre : m_dblApprettoOre);
			return Math.Max(dblOre, 0);
		}

		/// <summary>
		/// Les tables d'horaires correspondent-elles encore aux heures de pointage, d'apprêt et de frigo ?
		/// </summary>
		public bool CheckValueTempistiche(out string strErrMsg)
		{
			strErrMsg = string.Empty;
			if (ContaRighe(m_dtblTempisPuntata) > 0 && !Uguale(GetOreTable(m_dtblTempisPuntata, false), m_dblPuntataOre))
			{
				strErrMsg = Res("MsgErrHeureTempisPointage");
				return false;
			}
			if (ContaRighe(m_dtblTempisAppretto) > 0 && !Uguale(GetOreTable(m_dtblTempisAppretto, false), m_dblApprettoOre))
			{
				strErrMsg = Res("MsgErrHeureTempisAppret");
				return false;
			}
			if (GetOreTable(m_dtblTempisPuntata, true) + GetOreTable(m_dtblTempisAppretto, true) > m_dblFrigoOre + 1e-6)
			{
				strErrMsg = Res("MsgErrHeureTempisFrigo");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Horaire détaillé, de la cuisson en arrière : pétrissage, pointage et apprêt avec leurs périodes TA/Frigo, cuisson
		/// </summary>
		public bool GenererTempistiche(out string strResult, out string strErrMsg)
		{
			strResult = string.Empty;
			if (!CheckValueTempistiche(out strErrMsg))
				return false;
			strResult = ComponiRighe(GetRigheTempistiche(true, false), false);
			return true;
		}

		/// <summary>
		/// Les tables d'horaires ont-elles changé depuis Init, le dernier chargement ou la dernière sauvegarde ?
		/// </summary>
		public bool IsTempisModified()
		{
			return m_dtblTempisPuntata.GetChanges() != null || m_dtblTempisAppretto.GetChanges() != null;
		}

		/// <summary>
		/// Somme de (Type + 1) × Valeur des deux tables : change avec un type ou une valeur
		/// </summary>
		public double GetValueTempis()
		{
			double dblTotal = 0;
			foreach (DataTable dtbl in new DataTable[] { m_dtblTempisPuntata, m_dtblTempisAppretto })
			{
				foreach (DataRow row in dtbl.Rows)
				{
					if (row.RowState == DataRowState.Deleted || row["Valeur"] == DBNull.Value)
						continue;
					dblTotal += ((IsFrigo(row) ? (int)Global.eTypeTempis.Frigo : (int)Global.eTypeTempis.TA) + 1) * Convert.ToDouble(row["Valeur"]);
				}
			}
			return dblTotal;
		}

		#endregion

		#region Méthode public : recette XML

		/// <summary>
		/// Écrit toute la recette dans wtr ; rend le nombre de valeurs écrites
		/// </summary>
		public short ExporterDonneesXml(ref XmlWriter wtr, out string strErrMsg)
		{
			short nNbValeurs = 0;
			strErrMsg = string.Empty;
			try
			{
				wtr.WriteStartDocument();
				wtr.WriteStartElement(XML_RICETTA);

				wtr.WriteStartElement(XML_NOME);
				EcrireTexte(wtr, m_strNomeRicetta);
				wtr.WriteEndElement();
				nNbValeurs++;

				foreach (string strCampo in s_strCampiNumerici)
				{
					wtr.WriteElementString(strCampo, XmlConvert.ToString((double)GetCampo(strCampo).GetValue(this)));
					nNbValeurs++;
				}

				wtr.WriteElementString(XML_COTTURA, XmlConvert.ToString(m_dtCotturaDataOra, XmlDateTimeSerializationMode.Unspecified));
				nNbValeurs++;

				wtr.WriteStartElement(XML_NOTE);
				EcrireTexte(wtr, m_strNote);
				wtr.WriteEndElement();
				nNbValeurs++;

				nNbValeurs += EcrireTempis(wtr, XML_TEMPIS_PUNTATA, m_dtblTempisPuntata);
				nNbValeurs += EcrireTempis(wtr, XML_TEMPIS_APPRETTO, m_dtblTempisAppretto);

				wtr.WriteEndElement();
				wtr.WriteEndDocument();
				wtr.Flush();
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return 0;
			}
			return nNbValeurs;
		}

		/// <summary>
		/// Enregistre la recette dans un fichier XML
		/// </summary>
		public short EnregistrerDonnees(string strFilePath, out string strErrMsg)
		{
			short nNbValeurs = 0;
			XmlWriter wtr = null;
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.Encoding = new UTF8Encoding(false);
			try
			{
				wtr = XmlWriter.Create(strFilePath, settings);
				nNbValeurs = ExporterDonneesXml(ref wtr, out strErrMsg);
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return 0;
			}
			finally
			{
				if (wtr != null)
					wtr.Close();
			}
			if (nNbValeurs > 0)
			{
				m_dtblTempisPuntata.AcceptChanges();
				m_dtblTempisAppretto.AcceptChanges();
			}
			return nNbValeurs;
		}

		/// <summary>
		/// Lit une recette XML donnée en texte ; rend le nombre de valeurs lues (0 et le message si ce n'en est pas une)
		/// </summary>
		public short ImportaRicetta(string strXml, out string strErrMsg)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(strXml);
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return 0;
			}
			return LireRicetta(doc, out strErrMsg);
		}

		/// <summary>
		/// Lit une recette dans un fichier XML, par ImportaRicetta
		/// </summary>
		public short ChargerDonnees(string strFilePath, out string strErrMsg)
		{
			try
			{
				return ImportaRicetta(System.IO.File.ReadAllText(strFilePath), out strErrMsg);
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return 0;
			}
		}

		#endregion

		#region Méthode public : exports et e-mail

		/// <summary>
		/// Résultats en texte : nom, ingrédients, pâtons et horaires (détaillés si une table d'horaires est remplie)
		/// </summary>
		public void GenererExportTexte(out string strResultat)
		{
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(m_strNomeRicetta))
				sb.Append(m_strNomeRicetta + NL + NL);
			sb.Append(GetResult1() + NL + NL + GetResult2());
			if (HasTempis())
				sb.Append(NL + NL + ComponiRighe(GetRigheTempistiche(true, false), false));
			strResultat = sb.ToString().Replace(NL, Environment.NewLine) + Environment.NewLine;
		}

		/// <summary>
		/// Résultats en tableau HTML
		/// </summary>
		public void GenererHtmlResult(out string strResultat)
		{
			GenererTableResult();
			strResultat = GetHtmlTable();
		}

		/// <summary>
		/// Remplit m_dtblResult : ligne 0 titre, 1 nom de la recette, 2 cuisson, puis les sections
		/// </summary>
		public void GenererTableResult()
		{
			m_dtblResult.Clear();
			AjouterRiga("VelsaRix", Global.Version, true);
			AjouterRiga(m_strNomeRicetta, string.Empty, false);
			AjouterRiga(Res("ResCottura"), m_dtCotturaDataOra.ToString(FORMAT_COTTURA), false);

			AjouterRiga(Res("HtmlTitoloIngredienti"), string.Empty, true);
			foreach (string[] riga in GetRigheIngredienti())
				AjouterRiga(riga[0], riga[1], false);
			AjouterRiga(Res("HtmlResNumPanielli"), m_dblNumeroPanielli.ToString("0.##"), false);
			AjouterRiga(Res("HtmlResPesoPaniello"), m_dblPesoPanielloCalc.ToString("0") + " g", false);

			AjouterRiga(Res("HtmlTempistiche"), string.Empty, true);
			AjouterRiga(Res("HtmlTemperatura"), m_dblTemperatura.ToString("0.#") + " °C", false);
			List<string[]> lstTempis = GetRigheTempistiche(HasTempis(), true);
			//! la cuisson est déjà en ligne 2
			lstTempis.RemoveAt(lstTempis.Count - 1);
			foreach (string[] riga in lstTempis)
				AjouterRiga(riga[0].Trim(), riga[1], false);
			AjouterRiga(Res("HtmlDurataTotale"), GetDurataTotale(), false);

			if (m_dblFarina2Pc > 0 || m_dblFarina3Pc > 0)
			{
				AjouterRiga(Res("HtmlMixFarine"), string.Empty, true);
				double[] dblW = { m_dblFarina1W, m_dblFarina2W, m_dblFarina3W };
				for (int i = 0; i < 3; i++)
				{
					double dblPeso;
					double dblPc = GetMixFarineValue((Global.eFarina)i, out dblPeso);
					AjouterRiga(Res("ResFarina") + " " + (i + 1), dblPc.ToString("0.#") + " % - W " + dblW[i].ToString("0") + " - " + dblPeso.ToString("0") + " g", false);
				}
				AjouterRiga("W", GetWMixFarine().ToString("0"), false);
			}
		}

		/// <summary>
		/// Envoie m_dtblResult en HTML par e-mail avec les paramètres SMTP de Global
		/// </summary>
		public bool EnvoyerMessage(out string strErrMsg)
		{
			strErrMsg = string.Empty;
			if (string.IsNullOrWhiteSpace(Global.MailServer) || string.IsNullOrWhiteSpace(Global.MailFrom) || string.IsNullOrWhiteSpace(Global.MailTo))
			{
				strErrMsg = Res("MsgErrParamSmtpNonOk");
				return false;
			}
			if (m_dtblResult.Rows.Count == 0)
				GenererTableResult();

			try
			{
				using (MailMessage msg = new MailMessage())
				{
					msg.From = new MailAddress(Global.MailFrom.Trim());
					AjouterIndirizzi(msg.To, Global.MailTo);
					AjouterIndirizzi(msg.CC, Global.MailCc);
					msg.Subject = string.IsNullOrEmpty(m_strNomeRicetta) ? "VelsaRix" : "VelsaRix - " + m_strNomeRicetta;
					msg.SubjectEncoding = Encoding.UTF8;
					msg.BodyEncoding = Encoding.UTF8;
					msg.IsBodyHtml = true;
					msg.Body = "<html><head><meta charset=\"utf-8\"></head><body>\n" + GetHtmlTable() + "\n</body></html>";

					using (SmtpClient smtp = new SmtpClient(Global.MailServer.Trim(), Global.MailPort))
					{
						smtp.EnableSsl = Global.EnableSsl;
						if (!string.IsNullOrEmpty(Global.MailUser))
							smtp.Credentials = new NetworkCredential(Global.MailUser, Global.ServerPassword);
						smtp.Send(msg);
					}
				}
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				if (ex.InnerException != null)
					strErrMsg += " " + ex.InnerException.Message;
				return false;
			}
			return true;
		}

		#endregion

		#region Méthode privée

		private static string Res(string strKey)
		{
			return Global.RmStrings.GetString(strKey) ?? strKey;
		}

		//! Arrondi à l'entier, les demis vers le haut
		private static double Arrondi(double dblValeur)
		{
			return Math.Round(dblValeur, MidpointRounding.AwayFromZero);
		}

		private static bool Uguale(double dbl1, double dbl2)
		{
			return Math.Abs(dbl1 - dbl2) < 1e-6;
		}

		/// <summary>
		/// Hydratation 50–100 %, sel et matière grasse 0–100 g/l
		/// </summary>
		private static bool CheckPercentuali(double dblIdro, double dblSaleLitro, double dblGrassiLitro, out string strErrMsg)
		{
			strErrMsg = string.Empty;
			if (dblIdro < 50 || dblIdro > 100)
				strErrMsg = Res("MsgErrPourcentHydrat");
			else if (dblSaleLitro < 0 || dblSaleLitro > 100)
				strErrMsg = Res("MsgErrTauxSelLitre");
			else if (dblGrassiLitro < 0 || dblGrassiLitro > 100)
				strErrMsg = Res("MsgErrTauxHuileLitre");
			return strErrMsg == string.Empty;
		}

		private static DataTable CreerTableTempis()
		{
			DataTable dtbl = new DataTable("Tempis");
			dtbl.Columns.Add("Type", typeof(short));
			dtbl.Columns.Add("Libelle", typeof(string));
			dtbl.Columns.Add("Valeur", typeof(double));
			dtbl.AcceptChanges();
			return dtbl;
		}

		private static bool IsFrigo(DataRow row)
		{
			if (row["Type"] != DBNull.Value)
				return Convert.ToInt16(row["Type"]) == (short)Global.eTypeTempis.Frigo;
			return row["Libelle"] != DBNull.Value && row["Libelle"].ToString() == Global.eTypeTempis.Frigo.ToString();
		}

		//! Lignes non supprimées d'une table d'horaires
		private static int ContaRighe(DataTable dtbl)
		{
			int nNb = 0;
			foreach (DataRow row in dtbl.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
					nNb++;
			}
			return nNb;
		}

		//! Heures d'une table d'horaires, toutes ou seulement celles au frigo
		private static double GetOreTable(DataTable dtbl, bool bFrigoSolo)
		{
			double dblOre = 0;
			foreach (DataRow row in dtbl.Rows)
			{
				if (row.RowState == DataRowState.Deleted || row["Valeur"] == DBNull.Value)
					continue;
				if (!bFrigoSolo || IsFrigo(row))
					dblOre += Convert.ToDouble(row["Valeur"]);
			}
			return dblOre;
		}

		private bool HasTempis()
		{
			return ContaRighe(m_dtblTempisPuntata) > 0 || ContaRighe(m_dtblTempisAppretto) > 0;
		}

		/// <summary>
		/// Lignes "libellé : valeur" alignées ; bAllineaValori aligne aussi les valeurs à droite
		/// </summary>
		private static string ComponiRighe(List<string[]> lstRighe, bool bAllineaValori)
		{
			int nLargLib = 0;
			int nLargVal = 0;
			foreach (string[] riga in lstRighe)
			{
				nLargLib = Math.Max(nLargLib, riga[0].Length);
				nLargVal = Math.Max(nLargVal, riga[1].Length);
			}
			List<string> lstLignes = new List<string>();
			foreach (string[] riga in lstRighe)
				lstLignes.Add(riga[0].PadRight(nLargLib) + " : " + (bAllineaValori ? riga[1].PadLeft(nLargVal) : riga[1]));
			return string.Join(NL, lstLignes.ToArray());
		}

		private List<string[]> GetRigheIngredienti()
		{
			List<string[]> lstRighe = new List<string[]>();
			lstRighe.Add(new string[] { Res("ResFarina"), m_dblFarinaCalc.ToString("0") + " g" });
			lstRighe.Add(new string[] { Res("ResAcqua"), m_dblAcquaCalc.ToString("0") + " g" });
			lstRighe.Add(new string[] { Res("ResLievito"), m_dblLievitoCalc.ToString("0.00") + " g" });
			lstRighe.Add(new string[] { Res("ResSale"), m_dblSaleCalc.ToString("0") + " g" });
			lstRighe.Add(new string[] { Res("ResGrassi"), m_dblGrassiCalc.ToString("0") + " g" });
			return lstRighe;
		}

		//! Titre puis les 5 ingrédients : exactement 6 lignes
		private string GetResult1()
		{
			return Res("ResTitoloIngredienti") + NL + ComponiRighe(GetRigheIngredienti(), true);
		}

		//! Pâtons, température, horaires (début et heures) et durée totale : 8 lignes
		private string GetResult2()
		{
			List<string[]> lstRighe = new List<string[]>();
			lstRighe.Add(new string[] { Res("ResNumPanielli"), m_dblNumeroPanielli.ToString("0.##") });
			lstRighe.Add(new string[] { Res("ResPesoPaniello"), m_dblPesoPanielloCalc.ToString("0") + " g" });
			lstRighe.Add(new string[] { Res("ResTemperatura"), m_dblTemperatura.ToString("0.#") + " °C" });
			lstRighe.AddRange(GetRigheTempistiche(false, false));
			lstRighe.Add(new string[] { Res("ResDurataTotale"), GetDurataTotale() });
			return ComponiRighe(lstRighe, false);
		}

		private string GetDurataTotale()
		{
			string strDurata = (m_dblPuntataOre + m_dblApprettoOre).ToString("0.##") + " h";
			if (m_dblFrigoOre > 0)
				strDurata += " (" + Global.eTypeTempis.Frigo.ToString() + " " + m_dblFrigoOre.ToString("0.##") + " h)";
			return strDurata;
		}

		/// <summary>
		/// Horaires comptés en arrière depuis la cuisson. bDettaglio : périodes début → fin et lignes TA/Frigo de chaque phase
		/// (une ligne TA pour toute la phase si sa table est vide) ; sinon début et heures. Dernière ligne : la cuisson.
		/// </summary>
		private List<string[]> GetRigheTempistiche(bool bDettaglio, bool bHtml)
		{
			List<string[]> lstRighe = new List<string[]>();
			DateTime dtAppretto = m_dtCotturaDataOra.AddHours(-m_dblApprettoOre);
			DateTime dtPuntata = dtAppretto.AddHours(-m_dblPuntataOre);
			DateTime dtImpasto = dtPuntata.AddMinutes(-m_dblImpastamento);

			lstRighe.Add(new string[] { Res(bHtml ? "HtmlImpastamento" : "ResImpastamento"), dtImpasto.ToString(FORMAT_INIZIO) + " (" + m_dblImpastamento.ToString("0") + " min)" });
			lstRighe.Add(new string[] { Res("ResPuntata"), Periodo(dtPuntata, m_dblPuntataOre, bDettaglio) });
			if (bDettaglio)
				AjouterRigheFase(lstRighe, m_dtblTempisPuntata, dtPuntata, m_dblPuntataOre);
			lstRighe.Add(new string[] { Res(bHtml ? "HtmlAppretto" : "ResAppretto"), Periodo(dtAppretto, m_dblApprettoOre, bDettaglio) });
			if (bDettaglio)
				AjouterRigheFase(lstRighe, m_dtblTempisAppretto, dtAppretto, m_dblApprettoOre);
			lstRighe.Add(new string[] { Res("ResCottura"), m_dtCotturaDataOra.ToString(FORMAT_COTTURA) });
			return lstRighe;
		}

		private static string Periodo(DateTime dtInizio, double dblOre, bool bFine)
		{
			string strPeriodo = dtInizio.ToString(FORMAT_INIZIO);
			if (bFine)
				strPeriodo += " → " + dtInizio.AddHours(dblOre).ToString(FORMAT_FINE);
			return strPeriodo + " (" + dblOre.ToString("0.##") + " h)";
		}

		private static void AjouterRigheFase(List<string[]> lstRighe, DataTable dtbl, DateTime dtInizio, double dblOreFase)
		{
			const string INDENT = "   ";
			if (ContaRighe(dtbl) == 0)
			{
				lstRighe.Add(new string[] { INDENT + Global.eTypeTempis.TA.ToString(), Periodo(dtInizio, dblOreFase, true) });
				return;
			}
			foreach (DataRow row in dtbl.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				double dblOre = (row["Valeur"] == DBNull.Value) ? 0 : Convert.ToDouble(row["Valeur"]);
				Global.eTypeTempis eType = IsFrigo(row) ? Global.eTypeTempis.Frigo : Global.eTypeTempis.TA;
				lstRighe.Add(new string[] { INDENT + eType.ToString(), Periodo(dtInizio, dblOre, true) });
				dtInizio = dtInizio.AddHours(dblOre);
			}
		}

		private void AjouterRiga(string strLibelle, string strValeur, bool bTitre)
		{
			m_dtblResult.Rows.Add(new object[] { strLibelle, strValeur, bTitre });
		}

		//! m_dtblResult en tableau HTML, mis en forme comme ResultBox (titres, lignes 1 et 2)
		private string GetHtmlTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<table border=\"1\" cellpadding=\"4\" cellspacing=\"0\" style=\"border-collapse:collapse;font-family:Arial,sans-serif;font-size:10pt\">\n");
			for (int i = 0; i < m_dtblResult.Rows.Count; i++)
			{
				DataRow row = m_dtblResult.Rows[i];
				string strStyle = string.Empty;
				if (row["Titre"] != DBNull.Value && (bool)row["Titre"])
					strStyle = " style=\"background-color:#FFFFE0;font-weight:bold\"";
				else if (i == 1 || i == 2)
					strStyle = " style=\"background-color:#D3D3D3\"";
				sb.Append("<tr" + strStyle + "><td>" + WebUtility.HtmlEncode(row["Libelle"].ToString()) + "</td><td>" +
				          WebUtility.HtmlEncode(row["Valeur"].ToString()) + "</td></tr>\n");
			}
			sb.Append("</table>");
			return sb.ToString();
		}

		//! Adresses séparées par ',' ou ';'
		private static void AjouterIndirizzi(MailAddressCollection mac, string strIndirizzi)
		{
			if (string.IsNullOrEmpty(strIndirizzi))
				return;
			foreach (string strIndirizzo in strIndirizzi.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (strIndirizzo.Trim() != string.Empty)
					mac.Add(new MailAddress(strIndirizzo.Trim()));
			}
		}

		private static FieldInfo GetCampo(string strCampo)
		{
			return typeof(Calc).GetField("m_dbl" + strCampo);
		}

		//! Texte avec \r et \n en entités, pour que nom et notes se relisent à l'identique quel que soit le writer
		private static void EcrireTexte(XmlWriter wtr, string strTexte)
		{
			if (string.IsNullOrEmpty(strTexte))
				return;
			int nDebut = 0;
			for (int i = 0; i < strTexte.Length; i++)
			{
				if (strTexte[i] == '\r' || strTexte[i] == '\n')
				{
					wtr.WriteString(strTexte.Substring(nDebut, i - nDebut));
					wtr.WriteCharEntity(strTexte[i]);
					nDebut = i + 1;
				}
			}
			wtr.WriteString(strTexte.Substring(nDebut));
		}

		private static short EcrireTempis(XmlWriter wtr, string strElement, DataTable dtbl)
		{
			short nNb = 0;
			wtr.WriteStartElement(strElement);
			foreach (DataRow row in dtbl.Rows)
			{
				if (row.RowState == DataRowState.Deleted || row["Valeur"] == DBNull.Value)
					continue;
				wtr.WriteStartElement(XML_TEMPIS);
				wtr.WriteAttributeString(XML_LIBELLE, (IsFrigo(row) ? Global.eTypeTempis.Frigo : Global.eTypeTempis.TA).ToString());
				wtr.WriteAttributeString(XML_VALEUR, XmlConvert.ToString(Convert.ToDouble(row["Valeur"])));
				wtr.WriteEndElement();
				nNb++;
			}
			wtr.WriteEndElement();
			return nNb;
		}

		private static short LireTempis(XmlNode node, DataTable dtbl)
		{
			short nNb = 0;
			dtbl.Clear();
			foreach (XmlNode nodeTempis in node.SelectNodes(XML_TEMPIS))
			{
				XmlAttribute attrValeur = nodeTempis.Attributes[XML_VALEUR];
				if (attrValeur == null)
					continue;
				bool bFrigo = nodeTempis.Attributes[XML_LIBELLE] != null && nodeTempis.Attributes[XML_LIBELLE].Value == Global.eTypeTempis.Frigo.ToString();
				Global.eTypeTempis eType = bFrigo ? Global.eTypeTempis.Frigo : Global.eTypeTempis.TA;
				dtbl.Rows.Add(new object[] { (short)eType, eType.ToString(), XmlConvert.ToDouble(attrValeur.Value) });
				nNb++;
			}
			return nNb;
		}

		/// <summary>
		/// Reprend chaque champ présent dans la recette ; rend le nombre de valeurs lues
		/// </summary>
		private short LireRicetta(XmlDocument doc, out string strErrMsg)
		{
			short nNbValeurs = 0;
			strErrMsg = string.Empty;

			if (doc.DocumentElement == null || doc.DocumentElement.Name != XML_RICETTA)
			{
				strErrMsg = Res("MsgErrImportXml");
				return 0;
			}

			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;
				try
				{
					if (node.Name == XML_NOME)
						m_strNomeRicetta = node.InnerText;
					else if (node.Name == XML_NOTE)
						m_strNote = node.InnerText;
					else if (node.Name == XML_COTTURA)
						m_dtCotturaDataOra = XmlConvert.ToDateTime(node.InnerText.Trim(), XmlDateTimeSerializationMode.Unspecified);
					else if (node.Name == XML_TEMPIS_PUNTATA)
					{
						nNbValeurs += LireTempis(node, m_dtblTempisPuntata);
						continue;
					}
					else if (node.Name == XML_TEMPIS_APPRETTO)
					{
						nNbValeurs += LireTempis(node, m_dtblTempisAppretto);
						continue;
					}
					else if (Array.IndexOf(s_strCampiNumerici, node.Name) >= 0)
						GetCampo(node.Name).SetValue(this, XmlConvert.ToDouble(node.InnerText.Trim()));
					else
						continue;
					nNbValeurs++;
				}
				catch (Exception ex)
				{
					strErrMsg += node.Name + ": " + ex.Message + "\r\n";
				}
			}

			m_dtblTempisPuntata.AcceptChanges();
			m_dtblTempisAppretto.AcceptChanges();

			if (nNbValeurs == 0 && strErrMsg == string.Empty)
				strErrMsg = Res("MsgErrImportXml");
			return nNbValeurs;
		}

		#endregion
	}
}
