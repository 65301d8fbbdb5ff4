namespace BrabeVex {
    /// <summary>
    /// One problem found when the scaffold is checked.
    /// </summary>
    public class CheckReport {
        /// <summary>
        /// Obtient ou définit le message décrivant l'erreur.
        /// </summary>
        /// <value>Le message décrivant l'erreur.</value>
        public string Message { get; set; }
        /// <summary>
        /// Obtient ou définit la cellule étant à l'origine de l'erreur.
        /// </summary>
        /// <value>La cellule étant à l'origine de l'erreur.</value>
        public Cell Cell { get; set; }
        /// <summary>
        /// Obtient ou définit si l'erreur peut être corrigée automatiquement.
        /// </summary>
        /// <value>L'erreur peut être corrigée automatiquement.</value>
        public bool CanFix { get; set; }
    }
}
