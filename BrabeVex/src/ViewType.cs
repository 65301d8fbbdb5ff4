namespace BrabeVex
{
	/// <summary>
	/// The kind of a view tab (see ViewTab.ViewType).
	/// </summary>
	public enum ViewType
	{
		None,
		Model3d,
		PartsList,
		CalculationsLoads,
		Drawing,
		EstimateLetter
	}
}
