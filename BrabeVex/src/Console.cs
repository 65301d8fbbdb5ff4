/*
 * Plain data for a console: guard rail flags for three sides, and a 40 or 70 cm width.
 */
namespace BrabeVex {
public class Console {
public bool GuardRail;
public bool LeftGuardRail;
public bool RightGuardRail;
public Widths Width;
public enum Widths { /// <summary>Outil 40 cm</summary>
Width40,/// <summary>Outil 70 cm</summary>
Width70,}
}
}
