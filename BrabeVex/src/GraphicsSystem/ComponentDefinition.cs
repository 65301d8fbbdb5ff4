#region Namespaces

using System.Collections;
using System.Collections.Generic;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.Primitives;

#endregion

namespace BrabeVex.GraphicsSystem
{
    /// <summary>
    /// 	This represents abstract chunk of graphics, made up of primitives.
    /// </summary>
    public class ComponentDefinition
    {
        /// <summary>
        /// The name of this component definition.
        /// </summary>
        public string Name;

        /// <summary>
        /// Storage container for the overall bounds.
        /// </summary>
        private Extents3dF _boundingBox = Extents3dF.CreateEmpty();

        /// <summary>
        /// Property to access the cached or calculated overall bounds.
        /// </summary>
        public Extents3dF BoundingBox
        {
            get
            {
                // An empty box doubles as "not yet computed", so a definition with no lines or
                // meshes is rescanned on every read.
                if (_boundingBox.IsEmpty)
                {
                    foreach (Line line in Lines)
                    {
                        _boundingBox.Add(line.Start);
                        _boundingBox.Add(line.End);
                    }

                    // Both plain faces and smooth faces contribute, so a mesh's bounds cover every
                    // triangle it holds.
                    foreach (Mesh mesh in Meshes)
                    {
                        foreach (Face face in mesh.Faces)
                        {
                            _boundingBox.Add(face.P1);
                            _boundingBox.Add(face.P2);
                            _boundingBox.Add(face.P3);
                        }

                        foreach (SmoothFace smoothFace in mesh.SmoothFaces)
                        {
                            _boundingBox.Add(smoothFace.V1.Position);
                            _boundingBox.Add(smoothFace.V2.Position);
                            _boundingBox.Add(smoothFace.V3.Position);
                        }
                    }
                }
                return _boundingBox;
            }
            // A box assigned here is returned as is unless it is empty; it stays until
            // InvalidateBoundingBox is called.
            set { _boundingBox = value; }
        }

        /// <summary>
        /// Invalidates the current calculation of the bounds, which will be
        /// recalculated the next time it is requested.
        /// </summary>
        public void InvalidateBoundingBox()
        {
            // Call this after changing Lines or Meshes, otherwise the old bounds keep being
            // returned.
            _boundingBox = Extents3dF.CreateEmpty();
        }

        /// <summary>
        /// The line primitives of this component definition.
        /// </summary>
        public ICollection Lines = new List<Line>();

        /// <summary>
        /// The mesh primitives of this component definition.
        /// </summary>
        public ICollection Meshes = new List<Mesh>();

        /// <summary>
        /// 	This is a list containing all the instances of this <see cref = "ComponentDefinition" /> and where they will
        /// 	relatively be found in the 3 dimensional space
        /// </summary>
        public ICollection Occurrences = new List<ComponentOccurrence>();
    }
}
