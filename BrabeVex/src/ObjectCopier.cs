using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrabeVex
{
    /// <summary>
    /// Deep copies through a binary serialization round trip, so every object reachable from the
    /// source must be serializable.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary> 
        /// Perform a deep Copy of an object. 
        /// The Type must be serializable. 
        /// </summary> 
        /// <typeparam name="T">The type of the object to copy.</typeparam> 
        /// <param name="source">Object to copy.</param> 
        /// <returns>The copied object.</returns> 
        public static T Clone<T>(T source)
        {
            // The check is on the static type T, not on the runtime type of source; a
            // non-serializable member still fails inside Serialize.
            if (!typeof (T).IsSerializable)
                throw new ArgumentException("The type must be serializable.", "source");

            // Don't serialize a null object 
            if (ReferenceEquals(source, null))
                return default(T);

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                // Rewind to the start, because Deserialize reads from the current stream position.
                stream.Seek(0, SeekOrigin.Begin);
                return (T) formatter.Deserialize(stream);
            }
        }
    }
}
