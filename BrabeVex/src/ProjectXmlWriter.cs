/*
 * Saves a Project as XML at the given path, creating or overwriting the file, and disposing the
 * writer flushes and closes it.
 */
#region

using System.IO;
using System.Xml.Serialization;

#endregion

namespace BrabeVex
{
	public static class ProjectXmlWriter
	{
		public static void Write(Project project, string path)
		{
			var xmlSerializer = new XmlSerializer(typeof (Project));
			using (TextWriter writer = new StreamWriter(path))
				xmlSerializer.Serialize(writer, project);
		}
	}
}
