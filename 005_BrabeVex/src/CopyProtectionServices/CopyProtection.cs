using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace BrabeVex.CopyProtectionServices {
  /// <summary>
  /// Vérification des codes d'autorisation.
  /// A code is written with the Base32 alphabet of the project: 24 characters (dashes and spaces
  /// are ignored) holding 15 bytes, the expiry date (days since 2000-01-01, 2 bytes, big-endian)
  /// followed by the first 13 bytes of an HMAC-SHA256, made with the given key, over the company
  /// (current format only), the product, the computer code and that date.
  /// </summary>
  public class CopyProtection {
    const int CODE_LENGTH = 24;
    const int DATE_BYTES = 2;
    const int SIGNATURE_BYTES = 13;
    const string LAST_CHECK = "LastCheck";
    const string OLD_COMPANY_NAME = "Belvoza Vellavo";
    static readonly DateTime Epoch = new DateTime(2000, 1, 1);

    /// <summary>
    /// Checks a code of the current format. Never throws.
    /// </summary>
    public static CheckAuthorizationCodeResult CheckAuthorizationCode(string companyName, string productName, string authCode, SecureString key) {
      return Check(companyName, productName, authCode, key, companyName + "|" + productName);
    }

    /// <summary>
    /// Checks a code of the old format, whose signature does not cover the company. Never throws.
    /// </summary>
    public CheckAuthorizationCodeResult CheckOldAuthorizationCode(string productName, string authCode, SecureString key) {
      return Check(OLD_COMPANY_NAME, productName, authCode, key, productName);
    }

    static CheckAuthorizationCodeResult Check(string companyName, string productName, string authCode, SecureString key, string signed) {
      var today = DateTime.Today;
      if (SystemDateHasBeenPostponed(companyName, productName, today))
        return CheckAuthorizationCodeResult.SystemDateHasBeenPostponed;

      byte[] data = Decode(authCode);
      if (data == null || key == null)
        return CheckAuthorizationCodeResult.Invalid;

      int days = (data[0] << 8) | data[1];
      var expiry = Epoch.AddDays(days);
      var message = signed + "|" + new ComputerCode().RawCode + "|" + expiry.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
      byte[] expected;
      using (var hmac = new HMACSHA256(KeyBytes(key))) {
        expected = hmac.ComputeHash(Encoding.UTF8.GetBytes(message));
      }
      int diff = 0;
      for (int i = 0; i < SIGNATURE_BYTES; i++)
        diff |= expected[i] ^ data[DATE_BYTES + i];
      if (diff != 0)
        return CheckAuthorizationCodeResult.Invalid;

      return expiry < today ? CheckAuthorizationCodeResult.Expired : CheckAuthorizationCodeResult.Ok;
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

    /// <summary>
    /// The 15 bytes of a code, or null when it is not 24 characters of the alphabet.
    /// </summary>
    static byte[] Decode(string authCode) {
      if (String.IsNullOrEmpty(authCode))
        return null;
      var text = authCode.Replace("-", "").Replace(" ", "").Trim().ToUpperInvariant();
      if (text.Length != CODE_LENGTH)
        return null;
      var alphabet = Alphabet();
      var data = new byte[DATE_BYTES + SIGNATURE_BYTES];
      int buffer = 0, bits = 0, index = 0;
      foreach (char c in text) {
        int value = alphabet.IndexOf(c);
        if (value < 0)
          return null;
        buffer = (buffer << 5) | value;
        bits += 5;
        if (bits >= 8) {
          bits -= 8;
          data[index++] = (byte)(buffer >> bits);
          buffer &= (1 << bits) - 1;
        }
      }
      return data;
    }

    /// <summary>
    /// The 32 characters of Base32's alphabet, in order: the first character of the encoding of a
    /// byte whose top five bits are i is the i-th character.
    /// </summary>
    static string Alphabet() {
      var sb = new StringBuilder();
      for (int i = 0; i < 32; i++)
        sb.Append(Base32.CustomEncode(new[] { (byte)(i << 3) })[0]);
      return sb.ToString();
    }

    static byte[] KeyBytes(SecureString key) {
      IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(key);
      try {
        return Encoding.UTF8.GetBytes(Marshal.PtrToStringUni(ptr, key.Length));
      }
      finally {
        Marshal.ZeroFreeGlobalAllocUnicode(ptr);
      }
    }
  }
}
