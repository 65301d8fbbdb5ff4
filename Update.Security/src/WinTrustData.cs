/*
 * Defines uint-backed option codes for which object a trust check covers, revocation checking,
 * state handling and UI display, so the values keep a fixed 32-bit size.
 */
namespace Update.Security {
    internal enum WinTrustDataChoice : uint {
        File = 1U,
        /// <summary>
        /// Members without explicit values count up from File, so Catalog is 2 and Certificate is
        /// 5.
        /// </summary>
        Catalog,
        Blob,
        Signer,
        Certificate
    }

    internal enum WinTrustDataRevocationChecks : uint {
        None = 0U,
        WholeChain = 1U
    }

    internal enum WinTrustDataStateAction : uint {
        Ignore = 0U,
        Verify = 1U,
        Close = 2U,
        AutoCache = 3U,
        AutoCacheFlush = 4U
    }

    internal enum WinTrustDataUIChoice : uint {
        All = 1U,
        None = 2U,
        NoBad = 3U,
        NoGood = 4U
    }

    internal enum WinTrustDataUIContext : uint {
        Execute = 0U,
        Install = 1U
    }
}
