namespace BrabeVex
{
  /// <summary>
  /// Raised by ModelWindow on every pick; the cell is null when nothing was hit.
  /// </summary>
  public delegate void SelectCellEventHandler(Cell cell);
}
