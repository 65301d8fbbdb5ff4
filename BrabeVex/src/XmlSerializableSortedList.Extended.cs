/*
 * SortedList that takes part in XmlSerializer through IXmlSerializable under a SortedList root
 * element, handing reading and writing to the shared Serialization helpers; GetSchema supplies no
 * schema.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BrabeVex
{
    [Serializable]
    [XmlRoot("SortedList")]
    public class XmlSerializableSortedList<K, V> : SortedList<K, V>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Xml.Serialization.ReadDictionnary<K, V>(this, reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            Xml.Serialization.WriteDictionnary<K, V>(this, writer);
        }
    }
}
