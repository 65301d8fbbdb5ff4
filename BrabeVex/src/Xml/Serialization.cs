/*
 * Reads and writes a generic dictionary as a run of Item elements. Keys and values whose type is
 * listed in _attributableTypes go into Key and Value attributes; any other key is nested in a Key
 * element, and any other value becomes its own XmlSerializer element. Both directions run under
 * the invariant culture and restore the thread's culture afterwards. Reader and writer rely on the
 * same layout, so a change to one needs the same change in the other.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace BrabeVex.Xml
{
    public static class Serialization
    {
        private const string ItemName = "Item";
        private const string KeyName = "Key";
        private const string ValueName = "Value";

        public static bool IsAttributable(Type t)
        {
            // The type must match exactly: a specific enum type is not typeof(Enum), so it is not
            // attributable, nor is a nullable or derived type.
            return _attributableTypes.Contains(t);
        }

        public static void ReadDictionnary<K, V>(IDictionary<K, V> dictionnary, XmlReader reader)
        {
            // The culture is switched so numbers and dates parse the same way whatever the user's
            // regional settings are; it is restored on every exit, an exception included.
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var kSerializer = new XmlSerializer(typeof(K));
                var vSerializer = new XmlSerializer(typeof(V));
                // An empty wrapper such as <SortedList/> has no end tag, so once it is consumed
                // the method returns and the dictionary is left unchanged.
                bool wasEmpty = reader.IsEmptyElement;
                reader.Read();
                if (wasEmpty)
                {
                    return;
                }
                // Skips whitespace before the first item, as after each one below.
                reader.MoveToContent();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    K key;
                    // Read while the reader still sits on the Item element, before any Read moves
                    // past it.
                    string valueAttribute = reader.GetAttribute(ValueName);
                    if (IsAttributable(typeof(K)))
                    {
                        // With the key in an attribute, the Item start tag is consumed here only
                        // when the value is nested; when both are attributes, the Item stays
                        // current until the read below passes it.
                        key = FromAttribute<K>(reader.GetAttribute(KeyName));
                        if (!IsAttributable(typeof(V)))
                            reader.Read();
                    }
                    else
                    {
                        // Expects <Item><Key>…</Key>…</Item>, the layout WriteDictionnary produces
                        // for a non-attributable key.
                        reader.ReadStartElement(ItemName);
                        reader.ReadStartElement(KeyName);
                        key = (K)kSerializer.Deserialize(reader);
                        reader.ReadEndElement();
                    }
                    V value;
                    if (IsAttributable(typeof(V)))
                    {
                        value = FromAttribute<V>(valueAttribute);
                        // An Item holding a nested key closes with its own end tag.
                        if (IsAttributable(typeof(K)))
                            reader.Read();
                        else
                            reader.ReadEndElement();
                    }
                    else
                    {
                        value = (V)vSerializer.Deserialize(reader);
                        reader.ReadEndElement();
                    }
                    // Add throws on a key already present, whether from a repeated Item or from an
                    // entry the dictionary held before reading.
                    dictionnary.Add(key, value);
                    reader.MoveToContent();
                }
                // Consumes the wrapper's end tag, so the caller's reader ends up after the whole
                // collection.
                reader.ReadEndElement();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }

        public static void WriteDictionnary<K, V>(IDictionary<K, V> dictionnary, XmlWriter writer)
        {
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var kSerializer = new XmlSerializer(typeof(K));
                var vSerializer = new XmlSerializer(typeof(V));
                // Items are written in the order the dictionary yields its keys, which for a
                // SortedList is sorted order.
                foreach (K k in dictionnary.Keys)
                {
                    writer.WriteStartElement(ItemName);
                    V value = dictionnary[k];
                    if (IsAttributable(typeof(V)))
                        writer.WriteAttributeString(ValueName, ToAttribute(value));
                    if (IsAttributable(typeof(K)))
                        writer.WriteAttributeString(KeyName, ToAttribute(k));
                    else
                    {
                        writer.WriteStartElement(KeyName);
                        kSerializer.Serialize(writer, k);
                        writer.WriteEndElement();
                    }
                    if (!IsAttributable(typeof(V)))
                        vSerializer.Serialize(writer, value);
                    writer.WriteEndElement();
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }

        /// <summary>
        /// A date keeps its fractions of a second and its kind (round-trip form); other values take
        /// the invariant text they always had.
        /// </summary>
        private static string ToAttribute(object o)
        {
            return o is DateTime ? XmlConvert.ToString((DateTime)o, XmlDateTimeSerializationMode.RoundtripKind) : System.Convert.ToString(o);
        }

        /// <summary>
        /// Reads the round-trip form of a date as well as the invariant text older files hold.
        /// </summary>
        private static T FromAttribute<T>(string s)
        {
            if (typeof(T) == typeof(DateTime))
                return (T)(object)DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            // Also runs under the invariant culture set by ReadDictionnary; a missing attribute
            // gives null, which ChangeType cannot turn into a value type.
            return (T)System.Convert.ChangeType(s, typeof(T));
        }

        // Source : http://msdn.microsoft.com/en-us/library/system.convert.tostring%28v=vs.110%29.aspx
        private static readonly List<Type> _attributableTypes = new List<Type>
        {
            typeof(Boolean), typeof(Byte), typeof(Char), typeof(DateTime), 
            typeof(Decimal), typeof(double), typeof(Enum), typeof(Guid),
            typeof(short), typeof(int), typeof(long), typeof(sbyte),
            typeof(float), typeof(string), typeof(TimeSpan), typeof(ushort),
            typeof(uint), typeof(ulong)
        };
    }
}
