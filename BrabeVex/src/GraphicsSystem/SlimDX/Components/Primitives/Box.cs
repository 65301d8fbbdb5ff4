using System;
using System.Drawing;

using SlimDX;

namespace BrabeVex.GraphicsSystem.SlimDX.Components.Primitives
{
    /// <summary>
    /// A box centred on its origin, as a component definition whose occurrences place it.
    /// </summary>
    public class Box : IComponent
    {
        private readonly float sizeX;
        private readonly float sizeY;
        private readonly float sizeZ;
        private readonly Color color;

        public Box(string name, float sizeX, float sizeY, float sizeZ, Color color)
        {
            this.sizeX = sizeX;
            this.sizeY = sizeY;
            this.sizeZ = sizeZ;
            this.color = color;
            Vector3 half = new Vector3(sizeX / 2, sizeY / 2, sizeZ / 2);
            var boundingBox = new global::SlimDX.BoundingBox(-half, half);
            ComponentDefinition = new ComponentDefinition
            {
                Name = name,
                BoundingBox = boundingBox,
                BoundingSphere = BoundingSphere.FromBox(boundingBox)
            };
        }

        /// <summary>
        /// The definition of the box; add occurrences to it to place copies.
        /// </summary>
        public ComponentDefinition ComponentDefinition { get; }

        /// <summary>
        /// Makes the mesh of the box on the device of the display list and registers the definition.
        /// </summary>
        public ComponentDefinition AddTo(DisplayList displayList)
        {
            ComponentDefinition.Meshes.Add(MeshFactory.CreateBox(displayList.Device.D3dDevice, sizeX, sizeY, sizeZ, color));
            displayList.AddComponentDefinition(ComponentDefinition);
            return ComponentDefinition;
        }
    }
}
