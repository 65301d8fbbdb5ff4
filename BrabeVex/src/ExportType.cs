using System;

namespace BrabeVex
{
    /// <summary>
    /// Formats of the documents sent or exported (saved as a flag set in Settings.ExportType).
    /// </summary>
    [Flags]
    public enum ExportType
    {
        PartList_FullColor = 1,
        PartList_Color = 2,
        PartList_BlackWhite = 4,
        Offer = 8,
        Label = 16
    }
}
