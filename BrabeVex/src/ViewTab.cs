/*
 * Base dockable tab whose ViewType is None unless a subclass overrides it.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace BrabeVex
{
	public class ViewTab : DockContent
	{
		public virtual ViewType ViewType
		{
			get { return ViewType.None; }
		}
	}
}
