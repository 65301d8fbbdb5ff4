namespace BrabeVex {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Translate {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Translate() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrabeVex.Translate", typeof(Translate).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le catalogue n'a pas pu être lu..
        /// </summary>
        internal static string CatalogReadError {
            get {
                return ResourceManager.GetString("CatalogReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation.
        /// </summary>
        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous supprimer la ligne sélectionnée ?.
        /// </summary>
        internal static string ConfirmRowDelete {
            get {
                return ResourceManager.GetString("ConfirmRowDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Platine non fournie.
        /// </summary>
        internal static string CustomSoleBoard {
            get {
                return ResourceManager.GetString("CustomSoleBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Première lisse.
        /// </summary>
        internal static string FirstLedger {
            get {
                return ResourceManager.GetString("FirstLedger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Garde-corps par lisses.
        /// </summary>
        internal static string LedgerGuardRail {
            get {
                return ResourceManager.GetString("LedgerGuardRail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Garde-corps faits de lisses et de plinthes, posés niveau par niveau..
        /// </summary>
        internal static string LedgersGuardRailsInfo {
            get {
                return ResourceManager.GetString("LedgersGuardRailsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans garde-corps.
        /// </summary>
        internal static string NoGuardRail {
            get {
                return ResourceManager.GetString("NoGuardRail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Garde-corps permanent.
        /// </summary>
        internal static string PermanentGuardRail {
            get {
                return ResourceManager.GetString("PermanentGuardRail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Garde-corps montés avant le plancher et laissés en place : l'opérateur est protégé pendant le montage..
        /// </summary>
        internal static string PermanentGuardRailsInfo {
            get {
                return ResourceManager.GetString("PermanentGuardRailsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le projet a été modifié. Voulez-vous l'enregistrer ?.
        /// </summary>
        internal static string ProjectNotSaved {
            get {
                return ResourceManager.GetString("ProjectNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L'échafaudage n'a pas pu être créé..
        /// </summary>
        internal static string ScaffoldingCreationError {
            get {
                return ResourceManager.GetString("ScaffoldingCreationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inconnu.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classes 2 et 3 : travaux d'entretien et de peinture, stockage léger (150 à 200 daN/m²)..
        /// </summary>
        internal static string WorkClass23Info {
            get {
                return ResourceManager.GetString("WorkClass23Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classes 4 et 5 : travaux de maçonnerie, stockage de matériaux (300 à 450 daN/m²)..
        /// </summary>
        internal static string WorkClass45Info {
            get {
                return ResourceManager.GetString("WorkClass45Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classe 6 : travaux lourds, stockage important de matériaux (600 daN/m²)..
        /// </summary>
        internal static string WorkClass6Info {
            get {
                return ResourceManager.GetString("WorkClass6Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charge d'exploitation : {0} daN/m².
        /// </summary>
        internal static string WorkClassUseLoad {
            get {
                return ResourceManager.GetString("WorkClassUseLoad", resourceCulture);
            }
        }
    }
}
