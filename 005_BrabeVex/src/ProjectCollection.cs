using System.Security;
using BrabeVex.ModeControl;
using BrabeVex.Properties;
using BrabeVex.UndoOperations;
using PVLib;

namespace BrabeVex
{
	/// <summary>
	/// Holds only the project being edited; it is null until one is assigned.
	/// </summary>
	public class ProjectCollection
	{
		public Project ActiveProject { get; set; }
	}
}
