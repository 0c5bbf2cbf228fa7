/*
 * Exposes each string of the embedded resource set named VelsaRix.Strings as a static read-only
 * property, so callers get text by member name instead of by string key. Every property forwards
 * to one lazily created ResourceManager, passing its own name as the key and the shared Culture
 * value as the culture. Culture starts as null, which makes GetString resolve against the calling
 * thread's current UI culture. Setting Culture pins every later lookup, from every thread, to that
 * culture. No property caches its text, so each read performs a fresh lookup.
 */
namespace VelsaRix {
    /// <summary>
    /// Marks the class as non-user code, so the debugger steps over these accessors rather than
    /// into them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        /// <summary>
        /// Holds the single manager once ResourceManager has first been read; null until then.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Shared by all properties; while null, each lookup uses the current UI culture of the
        /// calling thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so no instance is needed to read a string; the attribute only
        /// silences the analyzer rule about uncalled private code for this constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        /// Advanced browsability hides the property from ordinary editor completion lists, but it
        /// stays callable, so code can read entries directly by key through it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on first use rather than in a static initializer, so the
                // assembly's resources are not touched until some string is needed; with no lock,
                // two threads arriving together can each construct a manager before one assignment
                // wins.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // resources in this assembly; if the resource file or namespace is renamed
                    // without updating it, the first GetString call throws
                    // MissingManifestResourceException instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VelsaRix.Strings", typeof(Strings).Assembly);
                    // Building into a local first means resourceMan is only ever seen as null or
                    // as a fully constructed manager.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Because the field is static, assigning here changes the culture for every property
            // read afterwards on all threads; assigning null restores lookup by each thread's own
            // current UI culture.
            set {
                resourceCulture = value;
            }
        }
        
        internal static string HtmlAppretto {
            get {
                // Each accessor passes a literal key equal to its property name; renaming the
                // property alone keeps the old key, so the resource entry and the literal must
                // change together. GetString falls back from the requested culture toward the
                // neutral resources and returns null if the key exists in none of them.
                return ResourceManager.GetString("HtmlAppretto", resourceCulture);
            }
        }
        
        /// <summary>
        /// HtmlDurataTotale and ResDurataTotale are distinct keys, so changing the text under one
        /// leaves the other unchanged.
        /// </summary>
        internal static string HtmlDurataTotale {
            get {
                return ResourceManager.GetString("HtmlDurataTotale", resourceCulture);
            }
        }
        
        internal static string HtmlImpastamento {
            get {
                return ResourceManager.GetString("HtmlImpastamento", resourceCulture);
            }
        }
        
        internal static string HtmlMixFarine {
            get {
                return ResourceManager.GetString("HtmlMixFarine", resourceCulture);
            }
        }
        
        internal static string HtmlResNumPanielli {
            get {
                return ResourceManager.GetString("HtmlResNumPanielli", resourceCulture);
            }
        }
        
        internal static string HtmlResPesoPaniello {
            get {
                return ResourceManager.GetString("HtmlResPesoPaniello", resourceCulture);
            }
        }
        
        internal static string HtmlTemperatura {
            get {
                return ResourceManager.GetString("HtmlTemperatura", resourceCulture);
            }
        }
        
        internal static string HtmlTempistiche {
            get {
                return ResourceManager.GetString("HtmlTempistiche", resourceCulture);
            }
        }
        
        internal static string HtmlTitoloIngredienti {
            get {
                return ResourceManager.GetString("HtmlTitoloIngredienti", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each Msg-prefixed read returns the stored text as is, so any placeholders in it are
        /// filled in by the caller, not here.
        /// </summary>
        internal static string MsgDonneesCopieesClipboard {
            get {
                return ResourceManager.GetString("MsgDonneesCopieesClipboard", resourceCulture);
            }
        }
        
        internal static string MsgDonneesHorairesPerdues {
            get {
                return ResourceManager.GetString("MsgDonneesHorairesPerdues", resourceCulture);
            }
        }
        
        internal static string MsgEnvoiMail {
            get {
                return ResourceManager.GetString("MsgEnvoiMail", resourceCulture);
            }
        }
        
        internal static string MsgErrAffichageGrille {
            get {
                return ResourceManager.GetString("MsgErrAffichageGrille", resourceCulture);
            }
        }
        
        internal static string MsgErrCalculNotDone {
            get {
                return ResourceManager.GetString("MsgErrCalculNotDone", resourceCulture);
            }
        }
        
        internal static string MsgErrCoeffCalcul {
            get {
                return ResourceManager.GetString("MsgErrCoeffCalcul", resourceCulture);
            }
        }
        
        internal static string MsgErrDefinirEau {
            get {
                return ResourceManager.GetString("MsgErrDefinirEau", resourceCulture);
            }
        }
        
        internal static string MsgErrDefinirFarine {
            get {
                return ResourceManager.GetString("MsgErrDefinirFarine", resourceCulture);
            }
        }
        
        internal static string MsgErrDefinirNbPatonsPositif {
            get {
                return ResourceManager.GetString("MsgErrDefinirNbPatonsPositif", resourceCulture);
            }
        }
        
        internal static string MsgErrDefinirPoidsPatons {
            get {
                return ResourceManager.GetString("MsgErrDefinirPoidsPatons", resourceCulture);
            }
        }
        
        internal static string MsgErrDureePetrissage {
            get {
                return ResourceManager.GetString("MsgErrDureePetrissage", resourceCulture);
            }
        }
        
        internal static string MsgErrDureeTotaleMatur {
            get {
                return ResourceManager.GetString("MsgErrDureeTotaleMatur", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookups happen on every read, so a change to Culture between two reads of the same
        /// property can return the text in two different cultures.
        /// </summary>
        internal static string MsgErrFormatNonOk {
            get {
                return ResourceManager.GetString("MsgErrFormatNonOk", resourceCulture);
            }
        }
        
        internal static string MsgErrHeureFrigoTropGrand {
            get {
                return ResourceManager.GetString("MsgErrHeureFrigoTropGrand", resourceCulture);
            }
        }
        
        internal static string MsgErrHeureTempisAppret {
            get {
                return ResourceManager.GetString("MsgErrHeureTempisAppret", resourceCulture);
            }
        }
        
        internal static string MsgErrHeureTempisFrigo {
            get {
                return ResourceManager.GetString("MsgErrHeureTempisFrigo", resourceCulture);
            }
        }
        
        internal static string MsgErrHeureTempisPointage {
            get {
                return ResourceManager.GetString("MsgErrHeureTempisPointage", resourceCulture);
            }
        }
        
        internal static string MsgErrImportXml {
            get {
                return ResourceManager.GetString("MsgErrImportXml", resourceCulture);
            }
        }
        
        internal static string MsgErrParamSmtpNonOk {
            get {
                return ResourceManager.GetString("MsgErrParamSmtpNonOk", resourceCulture);
            }
        }
        
        internal static string MsgErrPourcentHydrat {
            get {
                return ResourceManager.GetString("MsgErrPourcentHydrat", resourceCulture);
            }
        }
        
        internal static string MsgErrProtFarine {
            get {
                return ResourceManager.GetString("MsgErrProtFarine", resourceCulture);
            }
        }
        
        internal static string MsgErrTauxHuileLitre {
            get {
                return ResourceManager.GetString("MsgErrTauxHuileLitre", resourceCulture);
            }
        }
        
        internal static string MsgErrTauxSelLitre {
            get {
                return ResourceManager.GetString("MsgErrTauxSelLitre", resourceCulture);
            }
        }
        
        internal static string MsgErrTemperature {
            get {
                return ResourceManager.GetString("MsgErrTemperature", resourceCulture);
            }
        }
        
        internal static string MsgErrTempisTotal {
            get {
                return ResourceManager.GetString("MsgErrTempisTotal", resourceCulture);
            }
        }
        
        internal static string MsgErrTropHeureFrigo {
            get {
                return ResourceManager.GetString("MsgErrTropHeureFrigo", resourceCulture);
            }
        }
        
        internal static string MsgErrValeursPositivesRequis {
            get {
                return ResourceManager.GetString("MsgErrValeursPositivesRequis", resourceCulture);
            }
        }
        
        internal static string MsgErrWfarine {
            get {
                return ResourceManager.GetString("MsgErrWfarine", resourceCulture);
            }
        }
        
        internal static string MsgErrWMixFarine {
            get {
                return ResourceManager.GetString("MsgErrWMixFarine", resourceCulture);
            }
        }
        
        internal static string MsgMailAnnule {
            get {
                return ResourceManager.GetString("MsgMailAnnule", resourceCulture);
            }
        }
        
        /// <summary>
        /// MsgNbParamEcrits and MsgNbParamLus are separate entries; a missing translation of one
        /// falls back to that key's neutral resource, never to the other key.
        /// </summary>
        internal static string MsgNbParamEcrits {
            get {
                return ResourceManager.GetString("MsgNbParamEcrits", resourceCulture);
            }
        }
        
        internal static string MsgNbParamLus {
            get {
                return ResourceManager.GetString("MsgNbParamLus", resourceCulture);
            }
        }
        
        internal static string MsgOsNonSupporte {
            get {
                return ResourceManager.GetString("MsgOsNonSupporte", resourceCulture);
            }
        }
        
        /// <summary>
        /// MsgTempisAppretto1 and MsgTempisAppretto2 are independent entries; this class does not
        /// join them, so how they combine is decided by the code that reads them.
        /// </summary>
        internal static string MsgTempisAppretto1 {
            get {
                return ResourceManager.GetString("MsgTempisAppretto1", resourceCulture);
            }
        }
        
        internal static string MsgTempisAppretto2 {
            get {
                return ResourceManager.GetString("MsgTempisAppretto2", resourceCulture);
            }
        }
        
        internal static string MsgTempisPuntata1 {
            get {
                return ResourceManager.GetString("MsgTempisPuntata1", resourceCulture);
            }
        }
        
        internal static string MsgTempisPuntata2 {
            get {
                return ResourceManager.GetString("MsgTempisPuntata2", resourceCulture);
            }
        }
        
        internal static string MsgToutesDonneesPerdues {
            get {
                return ResourceManager.GetString("MsgToutesDonneesPerdues", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Res-prefixed group follows the same pattern; a property whose key is absent from
        /// every culture's resources returns null, so callers that concatenate or format this text
        /// should expect that case.
        /// </summary>
        internal static string ResAcqua {
            get {
                return ResourceManager.GetString("ResAcqua", resourceCulture);
            }
        }
        
        internal static string ResAppretto {
            get {
                return ResourceManager.GetString("ResAppretto", resourceCulture);
            }
        }
        
        internal static string ResCottura {
            get {
                return ResourceManager.GetString("ResCottura", resourceCulture);
            }
        }
        
        internal static string ResDurataTotale {
            get {
                return ResourceManager.GetString("ResDurataTotale", resourceCulture);
            }
        }
        
        internal static string ResFarina {
            get {
                return ResourceManager.GetString("ResFarina", resourceCulture);
            }
        }
        
        internal static string ResGrassi {
            get {
                return ResourceManager.GetString("ResGrassi", resourceCulture);
            }
        }
        
        internal static string ResImpastamento {
            get {
                return ResourceManager.GetString("ResImpastamento", resourceCulture);
            }
        }
        
        internal static string ResLievito {
            get {
                return ResourceManager.GetString("ResLievito", resourceCulture);
            }
        }
        
        internal static string ResNumPanielli {
            get {
                return ResourceManager.GetString("ResNumPanielli", resourceCulture);
            }
        }
        
        internal static string ResPesoPaniello {
            get {
                return ResourceManager.GetString("ResPesoPaniello", resourceCulture);
            }
        }
        
        internal static string ResPuntata {
            get {
                return ResourceManager.GetString("ResPuntata", resourceCulture);
            }
        }
        
        internal static string ResSale {
            get {
                return ResourceManager.GetString("ResSale", resourceCulture);
            }
        }
        
        internal static string ResTemperatura {
            get {
                return ResourceManager.GetString("ResTemperatura", resourceCulture);
            }
        }
        
        internal static string ResTitoloIngredienti {
            get {
                return ResourceManager.GetString("ResTitoloIngredienti", resourceCulture);
            }
        }
        
        /// <summary>
        /// A new entry added to the resource file becomes reachable by name only once a matching
        /// property like this one exists, though ResourceManager.GetString can still fetch it by
        /// key in the meantime.
        /// </summary>
        internal static string ResWConsigliata {
            get {
                return ResourceManager.GetString("ResWConsigliata", resourceCulture);
            }
        }
    }
}
