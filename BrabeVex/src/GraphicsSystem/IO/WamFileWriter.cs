/*
 * Writes a file of named component definitions instead of the loose primitives gathered by the
 * base Add methods. Callers get or create definitions by name through AddComponentDefinition and
 * fill them. Write computes the bounding box from every occurrence, registers every line and mesh
 * colour, writes the colour table, then each definition as its name followed by its body and an
 * End byte.
 */
using System.Collections.Generic;
using BrabeVex.Geometry.Float;

namespace BrabeVex.GraphicsSystem.IO
{
    public class WamFileWriter : W3DFileWriter
    {
        /// <summary>
        /// Keyed by name, so each name maps to exactly one definition.
        /// </summary>
        protected Dictionary<string, ComponentDefinition> componentsDefinitions
            = new Dictionary<string, ComponentDefinition>();

        #region Méthodes de création
        /// <summary>
        /// A duplicate name returns the existing definition rather than creating a second one.
        /// </summary>
        public ComponentDefinition AddComponentDefinition(string name)
        {
            if (!componentsDefinitions.ContainsKey(name))
            {
                ComponentDefinition componentDefinition = new ComponentDefinition();
                componentDefinition.Name = name;
                componentsDefinitions.Add(name, componentDefinition);
            }
            return componentsDefinitions[name];
        }
        #endregion
        private void ComputeBoundingBox()
        {
            // Starts empty, discarding whatever the base Add methods accumulated, so only
            // occurrence boxes count.
            boundingBox = Extents3dF.CreateEmpty();
            foreach (ComponentDefinition compDef in componentsDefinitions.Values)
            {
                foreach (ComponentOccurrence occurrence in compDef.Occurrences)
                {
                    boundingBox.Add(occurrence.BoundingBox);
                }
            }
        }

        #region Méthodes de sauvegarde
        public override void Write(string fileName)
        {
            fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            bw = new System.IO.BinaryWriter(fs);
            try
            {
                ComputeBoundingBox();
                WriteBoundingBox();

                // All colours must be registered before WriteColorTable, since lines and meshes
                // are later written as indexes into that table.
                foreach (ComponentDefinition compDef in componentsDefinitions.Values)
                {
                    foreach (Primitives.Line l in compDef.Lines)
                    {
                        AddColor(l.Color);
                    }
                    foreach (Primitives.Mesh m in compDef.Meshes)
                    {
                        AddColor(m.Color);
                    }
                }
                WriteColorTable();
                foreach (ComponentDefinition compDef in componentsDefinitions.Values)
                {
                    bw.Write(compDef.Name);
                    WriteComponentDefinition(compDef);
                }
            }
            finally
            {
                bw.Close();
                fs.Close();
            }
        }
        #endregion
    }
}
