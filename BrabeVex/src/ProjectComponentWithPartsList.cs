using System.Xml.Serialization;
using BrabeVex.PartsListServices;

namespace BrabeVex
{
	public abstract class ProjectComponentWithPartsList
	{
		protected BrabeVex.PartsListServices.PartsList partsList;
		protected int partsListRevision;

		[XmlIgnore]
		public abstract BrabeVex.PartsListServices.PartsList PartsList { get; }

		/// <summary>
		/// Destroy the current parts list, offering the possibility to recompute it later.
		/// </summary>
		public virtual void InvalidatePartsList()
		{
			// Nothing to invalidate when no list has been built yet, so the saved revision stays
			// unchanged.
			if(partsList == null)
				return;
			
			// Keeps the revision of the dropped list so a later rebuild can pick it up.
			partsListRevision = partsList.Revision; // Keep the same revision value, and recompute it if necessary. (This assumes that the revision counter is correctly managed for all the parts in the list.)
			partsList = null;
		}
	}
}
