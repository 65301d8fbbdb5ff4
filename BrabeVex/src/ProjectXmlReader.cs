/*
 * Loads a Project from an XML file with XmlSerializer, and the reader is disposed even if
 * deserialization throws.
 */
#region

using System.IO;
using System.Xml.Serialization;

#endregion

namespace BrabeVex
{
	public static class ProjectXmlReader
	{
		public static Project Read(string fileName)
		{
			using (TextReader reader = new StreamReader(fileName))
			{
				var xmlSerializer = new XmlSerializer(typeof (Project));
				return (Project)xmlSerializer.Deserialize(reader);
			}
		}
	}
}
