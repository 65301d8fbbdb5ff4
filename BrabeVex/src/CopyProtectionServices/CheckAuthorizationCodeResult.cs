namespace BrabeVex.CopyProtectionServices {
  /// <summary>
  /// Résultat de la vérification d'un code d'autorisation.
  /// </summary>
  public enum CheckAuthorizationCodeResult {
    None,
    Ok,
    Expired,
    Invalid,
    SystemDateHasBeenPostponed
  }
}
