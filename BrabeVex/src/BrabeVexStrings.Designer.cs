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
    internal class BrabeVexStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BrabeVexStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrabeVex.BrabeVexStrings", typeof(BrabeVexStrings).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Le carnet d'adresses n'a pas pu être lu..
        /// </summary>
        internal static string AddressBookReadError {
            get {
                return ResourceManager.GetString("AddressBookReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue.
        /// </summary>
        internal static string AnErrorOccured {
            get {
                return ResourceManager.GetString("AnErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Proposition commerciale.
        /// </summary>
        internal static string BusinessProposal {
            get {
                return ResourceManager.GetString("BusinessProposal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Descente de charges.
        /// </summary>
        internal static string CalculationsLoadsPageTitle {
            get {
                return ResourceManager.GetString("CalculationsLoadsPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression impossible.
        /// </summary>
        internal static string CanBeDeleted {
            get {
                return ResourceManager.GetString("CanBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette maille ne peut pas être supprimée..
        /// </summary>
        internal static string CanNotRemoveCell {
            get {
                return ResourceManager.GetString("CanNotRemoveCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longueur de maille trop grande.
        /// </summary>
        internal static string CellLengthTooHigh {
            get {
                return ResourceManager.GetString("CellLengthTooHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Class.
        /// </summary>
        internal static string Class {
            get {
                return ResourceManager.GetString("Class", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Argument de ligne de commande non valide.
        /// </summary>
        internal static string CmdLineArgInvalid {
            get {
                return ResourceManager.GetString("CmdLineArgInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La commande ne peut pas être exécutée car aucun projet n'est ouvert..
        /// </summary>
        internal static string CommandCanNotBeExecutedBecauseNoActiveProject {
            get {
                return ResourceManager.GetString("CommandCanNotBeExecutedBecauseNoActiveProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions générales de vente et de location.
        /// </summary>
        internal static string ConditionOfSaleAndRental {
            get {
                return ResourceManager.GetString("ConditionOfSaleAndRental", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Des travées vont être supprimées. Voulez-vous continuer ?.
        /// </summary>
        internal static string ConfirmBaysDelete {
            get {
                return ResourceManager.GetString("ConfirmBaysDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de travées.
        /// </summary>
        internal static string ConfirmBaysDeleteTitle {
            get {
                return ResourceManager.GetString("ConfirmBaysDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Des niveaux vont être supprimés. Voulez-vous continuer ?.
        /// </summary>
        internal static string ConfirmLevelsDelete {
            get {
                return ResourceManager.GetString("ConfirmLevelsDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de niveaux.
        /// </summary>
        internal static string ConfirmLevelsDeleteTitle {
            get {
                return ResourceManager.GetString("ConfirmLevelsDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier CSV a été enregistré mais ne peut pas être affiché..
        /// </summary>
        internal static string CsvFileCanNotBeDisplayed {
            get {
                return ResourceManager.GetString("CsvFileCanNotBeDisplayed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers CSV (*.csv)|*.csv.
        /// </summary>
        internal static string CsvFilter {
            get {
                return ResourceManager.GetString("CsvFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue.
        /// </summary>
        internal static string ErrorOccured {
            get {
                return ResourceManager.GetString("ErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue pendant la mise à jour..
        /// </summary>
        internal static string ErrorOccuredDuringUpdate {
            get {
                return ResourceManager.GetString("ErrorOccuredDuringUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue pendant l'affichage de la descente de charges..
        /// </summary>
        internal static string ErrorOccuredWhenDisplayingLoads {
            get {
                return ResourceManager.GetString("ErrorOccuredWhenDisplayingLoads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue pendant l'affichage du modèle 3D..
        /// </summary>
        internal static string ErrorOccuredWhenDisplayingModel {
            get {
                return ResourceManager.GetString("ErrorOccuredWhenDisplayingModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue pendant l'affichage de la liste de matériel..
        /// </summary>
        internal static string ErrorOccuredWhenDisplayingPartsList {
            get {
                return ResourceManager.GetString("ErrorOccuredWhenDisplayingPartsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classeurs Excel (*.xlsx)|*.xlsx.
        /// </summary>
        internal static string ExcelWorkbookFilter {
            get {
                return ResourceManager.GetString("ExcelWorkbookFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter en PDF.
        /// </summary>
        internal static string ExportToPDF {
            get {
                return ResourceManager.GetString("ExportToPDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter en RTF.
        /// </summary>
        internal static string ExportToRTF {
            get {
                return ResourceManager.GetString("ExportToRTF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier ne peut pas être affiché..
        /// </summary>
        internal static string FileCanNotBeDisplayed {
            get {
                return ResourceManager.GetString("FileCanNotBeDisplayed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez le dossier où exporter les documents {0}..
        /// </summary>
        internal static string FolderToExport {
            get {
                return ResourceManager.GetString("FolderToExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Face.
        /// </summary>
        internal static string Front {
            get {
                return ResourceManager.GetString("Front", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Façade.
        /// </summary>
        internal static string Frontage {
            get {
                return ResourceManager.GetString("Frontage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acier galvanisé.
        /// </summary>
        internal static string GalvanizedSteel {
            get {
                return ResourceManager.GetString("GalvanizedSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L'importation est terminée..
        /// </summary>
        internal static string ImportEnded {
            get {
                return ResourceManager.GetString("ImportEnded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez votre adresse e-mail..
        /// </summary>
        internal static string InputYourEMail {
            get {
                return ResourceManager.GetString("InputYourEMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez votre nom..
        /// </summary>
        internal static string InputYourName {
            get {
                return ResourceManager.GetString("InputYourName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entreprise de montage.
        /// </summary>
        internal static string InstallationCompagny {
            get {
                return ResourceManager.GetString("InstallationCompagny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L'adresse e-mail {0} n'est pas valide..
        /// </summary>
        internal static string InvalidEMailAddress {
            get {
                return ResourceManager.GetString("InvalidEMailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le numéro de port doit être un nombre entier compris entre 1 et 65535..
        /// </summary>
        internal static string InvalidPortNumber {
            get {
                return ResourceManager.GetString("InvalidPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de port non valide.
        /// </summary>
        internal static string InvalidPortNumberTitle {
            get {
                return ResourceManager.GetString("InvalidPortNumberTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gauche.
        /// </summary>
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les longueurs de travées saisies seront perdues. Voulez-vous continuer ?.
        /// </summary>
        internal static string LengthsWillBeLosed {
            get {
                return ResourceManager.GetString("LengthsWillBeLosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec accès par trappe-échelle.
        /// </summary>
        internal static string LetterAccess {
            get {
                return ResourceManager.GetString("LetterAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acompte à la commande : {0} €.
        /// </summary>
        internal static string LetterAdvance {
            get {
                return ResourceManager.GetString("LetterAdvance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - 1 travée contreventée par une diagonale de {0}.
        /// </summary>
        internal static string LetterBaysOneBrace {
            get {
                return ResourceManager.GetString("LetterBaysOneBrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - {0} travées contreventées par des diagonales de {1}.
        /// </summary>
        internal static string LetterBaysWithBraces {
            get {
                return ResourceManager.GetString("LetterBaysWithBraces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - des consoles de 40 cm.
        /// </summary>
        internal static string LetterConsole40 {
            get {
                return ResourceManager.GetString("LetterConsole40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - des consoles de 70 cm.
        /// </summary>
        internal static string LetterConsole70 {
            get {
                return ResourceManager.GetString("LetterConsole70", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre interlocuteur : {0}.
        /// </summary>
        internal static string LetterCorrespondent {
            get {
                return ResourceManager.GetString("LetterCorrespondent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérins de pied réglables de {0} cm..
        /// </summary>
        internal static string LetterCylinder {
            get {
                return ResourceManager.GetString("LetterCylinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Délai : {0}.
        /// </summary>
        internal static string LetterDelay {
            get {
                return ResourceManager.GetString("LetterDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remise : {0} € HT.
        /// </summary>
        internal static string LetterDiscount {
            get {
                return ResourceManager.GetString("LetterDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le matériel reste sous la garde du client jusqu'à son démontage. Tout élément manquant ou détérioré au démontage sera facturé..
        /// </summary>
        internal static string LetterDismountingMaterial {
            get {
                return ResourceManager.GetString("LetterDismountingMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous restons à votre disposition pour tout renseignement complémentaire et vous prions d'agréer, Madame, Monsieur, l'expression de nos salutations distinguées..
        /// </summary>
        internal static string LetterEndingPageOne {
            get {
                return ResourceManager.GetString("LetterEndingPageOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validité de l'offre : {0}.
        /// </summary>
        internal static string LetterEstimateValidity {
            get {
                return ResourceManager.GetString("LetterEstimateValidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forfait transport et manutention : {0} € HT.
        /// </summary>
        internal static string LetterFixedCost {
            get {
                return ResourceManager.GetString("LetterFixedCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour le client (date, cachet et signature) :.
        /// </summary>
        internal static string LetterForCustomer {
            get {
                return ResourceManager.GetString("LetterForCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suite à votre demande, nous avons le plaisir de vous adresser notre proposition pour l'échafaudage décrit ci-dessous..
        /// </summary>
        internal static string LetterInsertionPageOne {
            get {
                return ResourceManager.GetString("LetterInsertionPageOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le matériel proposé est détaillé dans la liste ci-dessous..
        /// </summary>
        internal static string LetterInsertionPageTwo {
            get {
                return ResourceManager.GetString("LetterInsertionPageTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il est prévu :.
        /// </summary>
        internal static string LetterIsExpected {
            get {
                return ResourceManager.GetString("LetterIsExpected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de matériel.
        /// </summary>
        internal static string LetterMaterialList {
            get {
                return ResourceManager.GetString("LetterMaterialList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Madame, Monsieur,.
        /// </summary>
        internal static string LetterMisters {
            get {
                return ResourceManager.GetString("LetterMisters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montage et démontage non compris..
        /// </summary>
        internal static string LetterNoAssembly {
            get {
                return ResourceManager.GetString("LetterNoAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à sans accès.
        /// </summary>
        internal static string LetterNoLadder {
            get {
                return ResourceManager.GetString("LetterNoLadder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transport non compris..
        /// </summary>
        internal static string LetterNoTransport {
            get {
                return ResourceManager.GetString("LetterNoTransport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - {0} travées de {2} {1}.
        /// </summary>
        internal static string LetterNumberOfBayWidth {
            get {
                return ResourceManager.GetString("LetterNumberOfBayWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - 1 travée de {1} {0}.
        /// </summary>
        internal static string LetterOneBayWidth {
            get {
                return ResourceManager.GetString("LetterOneBayWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon pour accord, à nous retourner signé par fax au {0}..
        /// </summary>
        internal static string LetterOrderOK {
            get {
                return ResourceManager.GetString("LetterOrderOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour l'entreprise :.
        /// </summary>
        internal static string LetterOrderOkForVellavo {
            get {
                return ResourceManager.GetString("LetterOrderOkForVellavo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au-delà de cette durée : {0} € HT par semaine.
        /// </summary>
        internal static string LetterOverRentalPrice {
            get {
                return ResourceManager.GetString("LetterOverRentalPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de matériel.
        /// </summary>
        internal static string LetterPartList {
            get {
                return ResourceManager.GetString("LetterPartList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous trouverez ci-dessous notre offre de prix pour le matériel listé, à prendre dans notre dépôt de {0}..
        /// </summary>
        internal static string LetterPartsListPrice {
            get {
                return ResourceManager.GetString("LetterPartsListPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paiement : {0}.
        /// </summary>
        internal static string LetterPayment {
            get {
                return ResourceManager.GetString("LetterPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créé le {0}.
        /// </summary>
        internal static string LetterProjectCreatedOn {
            get {
                return ResourceManager.GetString("LetterProjectCreatedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Projet : {0}.
        /// </summary>
        internal static string LetterProjectName {
            get {
                return ResourceManager.GetString("LetterProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N° : {0}.
        /// </summary>
        internal static string LetterProjectNumber {
            get {
                return ResourceManager.GetString("LetterProjectNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Objet : {0}.
        /// </summary>
        internal static string LetterProjectRef {
            get {
                return ResourceManager.GetString("LetterProjectRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À l'attention de {0}.
        /// </summary>
        internal static string LetterReceiver {
            get {
                return ResourceManager.GetString("LetterReceiver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Location.
        /// </summary>
        internal static string LetterRent {
            get {
                return ResourceManager.GetString("LetterRent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix de location : {0} € HT.
        /// </summary>
        internal static string LetterRentalPrice {
            get {
                return ResourceManager.GetString("LetterRentalPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix de location : {0} € HT pour {1}.
        /// </summary>
        internal static string LetterRentPrice {
            get {
                return ResourceManager.GetString("LetterRentPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échafaudage {0}.
        /// </summary>
        internal static string LetterScaffolding {
            get {
                return ResourceManager.GetString("LetterScaffolding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échafaudage {1} en {0}, largeur {2}, dernier plancher à {3:0.##} m, hauteur de travail {4:0.##} m, longueur {5}, soit une surface de {6:0.##} m²..
        /// </summary>
        internal static string LetterScaffoldingDescription {
            get {
                return ResourceManager.GetString("LetterScaffoldingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vente.
        /// </summary>
        internal static string LetterSell {
            get {
                return ResourceManager.GetString("LetterSell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix de vente : {0} € HT.
        /// </summary>
        internal static string LetterSellingPrice {
            get {
                return ResourceManager.GetString("LetterSellingPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature.
        /// </summary>
        internal static string LetterSignature {
            get {
                return ResourceManager.GetString("LetterSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Étude n° {0}.
        /// </summary>
        internal static string LetterStudyNumber {
            get {
                return ResourceManager.GetString("LetterStudyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à - des amarrages en façade.
        /// </summary>
        internal static string LetterTies {
            get {
                return ResourceManager.GetString("LetterTies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transport : {0}.
        /// </summary>
        internal static string LetterTransport {
            get {
                return ResourceManager.GetString("LetterTransport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dépôt de garantie : {0} €.
        /// </summary>
        internal static string LetterWarrantyDeposit {
            get {
                return ResourceManager.GetString("LetterWarrantyDeposit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Niveau {0}.
        /// </summary>
        internal static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le message n'a pas pu être envoyé. .
        /// </summary>
        internal static string MessageCanNotBeSend {
            get {
                return ResourceManager.GetString("MessageCanNotBeSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3D.
        /// </summary>
        internal static string Model3dPageTitle {
            get {
                return ResourceManager.GetString("Model3dPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez le nom {0}..
        /// </summary>
        internal static string NeedName {
            get {
                return ResourceManager.GetString("NeedName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La quantité doit être un nombre positif..
        /// </summary>
        internal static string NeedPositiveInteger {
            get {
                return ResourceManager.GetString("NeedPositiveInteger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez au moins un document..
        /// </summary>
        internal static string NeedToSelectOne {
            get {
                return ResourceManager.GetString("NeedToSelectOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version du catalogue est disponible. Voulez-vous l'installer ?.
        /// </summary>
        internal static string NewCatalogVersionAvailable {
            get {
                return ResourceManager.GetString("NewCatalogVersionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle version disponible.
        /// </summary>
        internal static string NewVersionAvailable {
            get {
                return ResourceManager.GetString("NewVersionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun projet ouvert..
        /// </summary>
        internal static string NoActiveProject {
            get {
                return ResourceManager.GetString("NoActiveProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette maille n'a ni plancher ni garde-corps à supprimer..
        /// </summary>
        internal static string NoBoardsAndNoGuardRailsToDelete {
            get {
                return ResourceManager.GetString("NoBoardsAndNoGuardRailsToDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le matériel {1} n'est proposé qu'en classe 6 ; la classe choisie est {0}..
        /// </summary>
        internal static string NoMetrix100WithoutClass6 {
            get {
                return ResourceManager.GetString("NoMetrix100WithoutClass6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rien à supprimer.
        /// </summary>
        internal static string NothingToDelete {
            get {
                return ResourceManager.GetString("NothingToDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le projet {0} a été créé avec un autre catalogue. Il est ouvert en lecture seule..
        /// </summary>
        internal static string NotSameCatalog {
            get {
                return ResourceManager.GetString("NotSameCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de matériel en double.
        /// </summary>
        internal static string PartsListCloned {
            get {
                return ResourceManager.GetString("PartsListCloned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La proposition commerciale contient déjà la liste de matériel. Décochez la liste de matériel..
        /// </summary>
        internal static string PartsListInside {
            get {
                return ResourceManager.GetString("PartsListInside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de matériel.
        /// </summary>
        internal static string PartsListPageTitle {
            get {
                return ResourceManager.GetString("PartsListPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers PDF (*.pdf)|*.pdf.
        /// </summary>
        internal static string PdfFilter {
            get {
                return ResourceManager.GetString("PdfFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aperçu non disponible.
        /// </summary>
        internal static string PreviewNotAvailable {
            get {
                return ResourceManager.GetString("PreviewNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imprimer.
        /// </summary>
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Projet.
        /// </summary>
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création du projet....
        /// </summary>
        internal static string ProjectCreation {
            get {
                return ResourceManager.GetString("ProjectCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom du projet ne doit pas dépasser {0} caractères..
        /// </summary>
        internal static string ProjectNameLength {
            get {
                return ResourceManager.GetString("ProjectNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le numéro du projet ne doit pas dépasser {0} caractères..
        /// </summary>
        internal static string ProjectNumberLength {
            get {
                return ResourceManager.GetString("ProjectNumberLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer le projet.
        /// </summary>
        internal static string ProjectSave {
            get {
                return ResourceManager.GetString("ProjectSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La quantité doit être plus grande que zéro.
        /// </summary>
        internal static string QtyMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("QtyMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture seule.
        /// </summary>
        internal static string ReadOnly {
            get {
                return ResourceManager.GetString("ReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre demande a été envoyée. Le code d'autorisation vous sera adressé à {0}..
        /// </summary>
        internal static string RequestSent {
            get {
                return ResourceManager.GetString("RequestSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champ obligatoire.
        /// </summary>
        internal static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Droite.
        /// </summary>
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L'échafaudage est plus long que la façade. Réduisez le nombre ou la longueur des travées..
        /// </summary>
        internal static string ScaffoldingTooLong {
            get {
                return ResourceManager.GetString("ScaffoldingTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échafaudage trop long.
        /// </summary>
        internal static string ScaffoldingTooLongTitle {
            get {
                return ResourceManager.GetString("ScaffoldingTooLongTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Travée {0}.
        /// </summary>
        internal static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue pendant l'envoi du message..
        /// </summary>
        internal static string SendMailError {
            get {
                return ResourceManager.GetString("SendMailError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Side doit valoir Frontage ou Street.
        /// </summary>
        internal static string SideMustBeFrontageOrStreet {
            get {
                return ResourceManager.GetString("SideMustBeFrontageOrStreet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Side doit valoir Left ou Right.
        /// </summary>
        internal static string SideMustBeLeftOrRight {
            get {
                return ResourceManager.GetString("SideMustBeLeftOrRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Side doit valoir Frontage ou Street.
        /// </summary>
        internal static string SideMustBeStreetOrFrontage {
            get {
                return ResourceManager.GetString("SideMustBeStreetOrFrontage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse du chantier.
        /// </summary>
        internal static string SiteAdress {
            get {
                return ResourceManager.GetString("SiteAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SlimDX (DirectX) est introuvable : le modèle 3D ne peut pas être affiché..
        /// </summary>
        internal static string SlimDXNotFound {
            get {
                return ResourceManager.GetString("SlimDXNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La connexion au serveur SMTP a réussi..
        /// </summary>
        internal static string SmtpConnectionTestSuccess {
            get {
                return ResourceManager.GetString("SmtpConnectionTestSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test de connexion SMTP.
        /// </summary>
        internal static string SmtpConnectionTestTitle {
            get {
                return ResourceManager.GetString("SmtpConnectionTestTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur SMTP a renvoyé une erreur..
        /// </summary>
        internal static string SmtpServerError {
            get {
                return ResourceManager.GetString("SmtpServerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Platine.
        /// </summary>
        internal static string SoleBoard {
            get {
                return ResourceManager.GetString("SoleBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Platines non fournies.
        /// </summary>
        internal static string SoleBoardNotSupplied {
            get {
                return ResourceManager.GetString("SoleBoardNotSupplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SW Isométrique.
        /// </summary>
        internal static string SwIsometric {
            get {
                return ResourceManager.GetString("SwIsometric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers texte (*.txt)|*.txt.
        /// </summary>
        internal static string TextFileFilter {
            get {
                return ResourceManager.GetString("TextFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à du projet.
        /// </summary>
        internal static string TheProject {
            get {
                return ResourceManager.GetString("TheProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dessus.
        /// </summary>
        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Poids total : {0}.
        /// </summary>
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour.
        /// </summary>
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour du projet....
        /// </summary>
        internal static string UpdatingProject {
            get {
                return ResourceManager.GetString("UpdatingProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entreprise utilisatrice.
        /// </summary>
        internal static string UserCompany {
            get {
                return ResourceManager.GetString("UserCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classe {0}.
        /// </summary>
        internal static string WorkClass {
            get {
                return ResourceManager.GetString("WorkClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classe 1 : travaux d'inspection, sans stockage de matériaux sur les planchers (75 daN/m²)..
        /// </summary>
        internal static string WorkClass1Info {
            get {
                return ResourceManager.GetString("WorkClass1Info", resourceCulture);
            }
        }
    }
}
