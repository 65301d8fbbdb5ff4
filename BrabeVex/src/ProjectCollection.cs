/*
 * Holds the currently active project, which stays null until something assigns it.
 */
using System.Security;
using BrabeVex.Properties;

namespace BrabeVex
{
	public class ProjectCollection
	{
		public Project ActiveProject { get; set; }
	}
}
