using System;
using System.Security.Cryptography;
using System.Text;

namespace BrabeVex.CopyProtectionServices {
  /// <summary>
  /// Computer code: a fingerprint of this computer, made from what the framework tells of it, the
  /// same from one start to the next.
  /// </summary>
  public class ComputerCode {
    /// <summary>
    /// Number of bytes of the fingerprint: 10 bytes give 16 Base32 characters.
    /// </summary>
    const int CODE_BYTES = 10;

    /// <summary>
    /// Code sent to the registration server and signed in the authorization code.
    /// </summary>
    public string RawCode { get; }

    /// <summary>
    /// The same code in groups of four characters, for reading aloud or copying.
    /// </summary>
    public string FormattedCode {
      get {
        var sb = new StringBuilder();
        for (int i = 0; i < RawCode.Length; i += 4) {
          if (sb.Length > 0)
            sb.Append('-');
          sb.Append(RawCode, i, Math.Min(4, RawCode.Length - i));
        }
        return sb.ToString();
      }
    }

    public ComputerCode() {
      var machine = String.Join("|",
        Environment.MachineName,
        Environment.UserDomainName,
        Environment.OSVersion.Platform,
        Environment.ProcessorCount,
        Environment.Is64BitOperatingSystem,
        Environment.GetFolderPath(Environment.SpecialFolder.System));
      byte[] hash;
      using (var sha = SHA256.Create()) {
        hash = sha.ComputeHash(Encoding.UTF8.GetBytes(machine.ToUpperInvariant()));
      }
      var bytes = new byte[CODE_BYTES];
      Array.Copy(hash, bytes, CODE_BYTES);
      RawCode = Base32.CustomEncode(bytes);
    }
  }
}
