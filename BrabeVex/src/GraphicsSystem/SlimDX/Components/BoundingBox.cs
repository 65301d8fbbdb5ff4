/*
 * Turns a SlimDX box into a wireframe component definition. AddTo builds the definition with the
 * box and the sphere around it, adds one line per edge, gives it a single occurrence, registers it
 * with the display list and returns it. Color and ComponentDefinitionName are read inside AddTo,
 * so they must be set before it is called.
 */
using System;
using System.Drawing;

using SlimDX;

using Line = BrabeVex.GraphicsSystem.SlimDX.Primitives.Line;

namespace BrabeVex.GraphicsSystem.SlimDX.Components
{
    /// <summary>
    /// The twelve edges of a box, as a wireframe component definition with one occurrence.
    /// </summary>
    public class BoundingBox : IComponent
    {
        private readonly global::SlimDX.BoundingBox box;

        public BoundingBox(global::SlimDX.BoundingBox box)
        {
            this.box = box;
        }

        public string ComponentDefinitionName { get; set; }

        public Color Color { get; set; } = Color.Red;

        public ComponentDefinition AddTo(DisplayList displayList)
        {
            var definition = new ComponentDefinition
            {
                Name = ComponentDefinitionName,
                BoundingBox = box,
                BoundingSphere = global::SlimDX.BoundingSphere.FromBox(box)
            };

            Vector3[] corners = new Vector3[8];
            for (int i = 0; i < 8; i++)
            {
                // Bit 0 of i picks max X, bit 1 max Y and bit 2 max Z, so corner 5 (binary 101) is
                // (max X, min Y, max Z).
                corners[i] = new Vector3(
                    (i & 1) == 0 ? box.Minimum.X : box.Maximum.X,
                    (i & 2) == 0 ? box.Minimum.Y : box.Maximum.Y,
                    (i & 4) == 0 ? box.Minimum.Z : box.Maximum.Z);
            }
            // Two corners make an edge when their indices differ by one bit.
            for (int i = 0; i < 8; i++)
            {
                // bit takes 1, 2 and 4, and a corner adds an edge only towards the corner with
                // that bit set. Each of the 12 edges is therefore added once: corner 0 adds 3 and
                // corner 7 adds none.
                for (int bit = 1; bit < 8; bit <<= 1)
                {
                    if ((i & bit) == 0)
                        definition.Lines.Add(new Line { color = Color, start = corners[i], end = corners[i | bit] });
                }
            }

            definition.Occurrences.Add(new ComponentOccurrence(definition));
            displayList.AddComponentDefinition(definition);
            return definition;
        }
    }
}
