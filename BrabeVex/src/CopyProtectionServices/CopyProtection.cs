using System;
using System.Globalization;
using System.Security;
using Microsoft.Win32;

namespace BrabeVex.CopyProtectionServices {
  /// <summary>
  /// Checks the authorization codes. The maker's signing secret and code format are not part of
  /// this code, so no code is accepted.
  /// </summary>
  public class CopyProtection {
    const string LAST_CHECK = "LastCheck";
    const string OLD_COMPANY_NAME = "Belvoza Vellavo";

    /// <summary>
    /// Checks a code of the current format. Never throws.
    /// </summary>
    public static CheckAuthorizationCodeResult CheckAuthorizationCode(string companyName, string productName, string authCode, SecureString key) {
      return Check(companyName, productName);
    }

    /// <summary>
    /// Checks a code of the old format. Never throws.
    /// </summary>
    public CheckAuthorizationCodeResult CheckOldAuthorizationCode(string productName, string authCode, SecureString key) {
      return Check(OLD_COMPANY_NAME, productName);
    }

    static CheckAuthorizationCodeResult Check(string companyName, string productName) {
      if (SystemDateHasBeenPostponed(companyName, productName, DateTime.Today))
        return CheckAuthorizationCodeResult.SystemDateHasBeenPostponed;
      return CheckAuthorizationCodeResult.Invalid;
    }

    /// <summary>
    /// Compares today with the last date a check saw, kept under the product's registry key, and
    /// records today when it is later.
    /// </summary>
    static bool SystemDateHasBeenPostponed(string companyName, string productName, DateTime today) {
      try {
        using (var regKey = Registry.CurrentUser.CreateSubKey("Software\\" + companyName + "\\" + productName)) {
          if (regKey == null)
            return false;
          if (regKey.GetValue(LAST_CHECK) is string text &&
              DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var lastCheck)) {
            if (today < lastCheck)
              return true;
            if (today == lastCheck)
              return false;
          }
          regKey.SetValue(LAST_CHECK, today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }
      }
      catch (Exception) {
        // no registry access: the date cannot be compared
      }
      return false;
    }
  }
}
