// Stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking): the enums BrabeVex uses.
using System;

namespace WeifenLuo.WinFormsUI.Docking
{
	public enum DockState
	{
		Unknown,
		Float,
		DockTopAutoHide,
		DockLeftAutoHide,
		DockBottomAutoHide,
		DockRightAutoHide,
		Document,
		DockTop,
		DockLeft,
		DockBottom,
		DockRight,
		Hidden
	}

	[Flags]
	public enum DockAreas
	{
		Float = 1,
		DockLeft = 2,
		DockRight = 4,
		DockTop = 8,
		DockBottom = 16,
		Document = 32
	}

	public enum DocumentStyle
	{
		DockingMdi,
		DockingWindow,
		DockingSdi,
		SystemMdi
	}

	/// <summary>
	/// A content that a DockPanel can hold (DockContent is the only one here).
	/// </summary>
	public interface IDockContent
	{
	}
}
