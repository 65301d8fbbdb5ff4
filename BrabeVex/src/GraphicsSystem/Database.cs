#region Namespaces

using System.Collections.Generic;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.Primitives;

#endregion

namespace BrabeVex.GraphicsSystem
{
    /// <summary>
    /// This represents a database of graphics system entities.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Database"/> class.
        /// </summary>
        public Database()
        {
        }

        /// <summary>
        /// Reference container for all available component definitions.
        /// </summary>
        protected Dictionary<string, ComponentDefinition> _componentsDefinitions = new Dictionary<string, ComponentDefinition>();


    }
}
