/*
 * A Dictionary that serializes to XML under a "Dictionnary" element, handing reading and writing
 * to the Xml.Serialization helpers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
namespace BrabeVex {
	[Serializable][XmlRoot("Dictionnary")]
	public class XmlSerializableDictionnary<K, V> : Dictionary<K, V>, IXmlSerializable {
		public XmlSchema GetSchema() { return null; }
		public void ReadXml(System.Xml.XmlReader reader) { Xml.Serialization.ReadDictionnary(this, reader); }
		public void WriteXml(System.Xml.XmlWriter writer) { Xml.Serialization.WriteDictionnary(this, writer); }
	}
}
