/*
 * Declares option enumerations for scaffold setup, sides, paper and projects, plus a
 * count-and-length record, part-name constants and a generic parent-link interface.
 */
namespace BrabeVex
{
    #region Nested type: AcceptCrossBraceEnum

    /// <summary>
    /// Values are set explicitly, so reordering members keeps stored numbers; None is 0 and
    /// therefore the default.
    /// </summary>
    public enum AcceptCrossBraceEnum
    {
        None = 0, 
        Kdv = 1,
        Uc=2
    }

    #endregion

    /// <summary>
    /// Members take implicit values from 0, so None is the default and inserting a member shifts
    /// every later number.
    /// </summary>
    public enum BoardType
    {
        None, 
        Standard, 
        LadderLeft, 
        LadderRight
    }

    public enum ConsoleType
    {
        None, 
        Width40, 
        Width70
    }

    public enum CrossBraceType
    {
        None, 
        LeftBottomToRightTop, 
        LeftTopToRightBottom
    }

    #region Nested type: EquipmentTypeEnum

    public enum EquipmentTypeEnum
    {
        None = 0, 
        MetrixH = 1, 
        Metrix70 = 2, 
        Metrix100 = 3
    }

    #endregion

    #region Nested type: FootNoteSymbol

    public enum FootNoteSymbol
    {
        /// <summary>
        /// There is no None member, so an unset field of this type reads as BlackStar.
        /// </summary>
        BlackStar, 
        Pencil
    }

    #endregion

    #region Nested type: FsSide

    /// <summary>
    /// Frontage 1 and Street 2 match Side, so a cast to Side gives the member of the same name.
    /// </summary>
    public enum FsSide
    {
        Frontage = 1, 
        Street = 2
    }

    #endregion

    #region Nested type: GuardRailTypeEnum

    public enum GuardRailTypeEnum
    {
        None = 0, 
        Permanent = 1, 
        Ledgers = 2
    }

    #endregion

    #region Nested type: LrSide

    /// <summary>
    /// Left 3 and Right 4 also match Side and follow FsSide's 1 and 2, so the two never overlap.
    /// </summary>
    internal enum LrSide
    {
        Left = 3, 
        Right = 4
    }

    #endregion

    public enum PaperSizes
    {
        A4,
        A3
    }

    /// <summary>
    /// A default instance has found false, nb 0 and length 0.
    /// </summary>
    public struct BaysWidthsCount
    {
        public int nb;
        public decimal length;
        public bool found;
    }

    public static class PartNames
    {
        /// <summary>
        /// Const strings are copied into callers when they compile, so a change needs them rebuilt
        /// too.
        /// </summary>
        public const string KPA3 = "KPA3",
                            KPA4 = "KPA4",
                            KPE2 = "KPE2",
                            KECH = "KECH",
                            KLC1 = "KLC1"; 
    }

    public enum ProjectFunding
    {
        Sell = 0, 
        Rent = 1
    }

    public enum ProjectType
    {
        Scaffolding = 0,
        PartsList = 1
    }

    #region Nested type: Side

    public enum Side
    {
        Frontage = 1, 
        Street = 2, 
        Left = 3, 
        Right = 4
    }

    #endregion

    #region Nested type: Tie

    public enum Tie
    {
        None = 0, 
        Tube = 1
    }

    #endregion

    #region Nested type: TypeOfRailings

    public enum TypeOfRailings
    {
        SmoothMetricDivisible = 0
    }

    #endregion

    #region Nested type: WorkClassEnum

    public enum WorkClassEnum
    {
        None = 0, 
        Class1 = 1, 
        Class2 = 2, 
        Class3 = 3, 
        Class4 = 4, 
        Class5 = 5, 
        Class6 = 6
    }

    #endregion

    /// <summary>
    /// The class constraint lets Parent hold null.
    /// </summary>
    public interface IChildItem<TP> where TP : class
    {
        TP Parent { get; set; }
    }
}
