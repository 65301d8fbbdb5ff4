#region Namespaces

using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.Primitives;

#endregion

namespace BrabeVex.GraphicsSystem
{
    /// <summary>
    /// Once you have created a geometry descriptor for part, you will normally want to be
    /// able to locate it in a drawing and reference it in future work. 
    /// </summary>
    public class ComponentOccurrence
    {
        /// <summary>
        /// 	The <see cref="ComponentOccurrence.Definition"/> property returns the <see cref = "ComponentDefinition" /> that is associated
        /// 	with this <see cref = "ComponentOccurrence" />
        /// </summary>
        public readonly ComponentDefinition Definition;

        /// <summary>
        /// Storage container for the 4*4 transformation matrix needed to convert from the
        /// primitives' world space to the placed object's space.
        /// </summary>
        private Matrix3dF _transformation = Matrix3dF.Identity;

        /// <summary>
        /// Object to contain the overall bounds of the instance.
        /// </summary>
        private Extents3dF _boundingBox = Extents3dF.CreateEmpty();

        /// <summary>
        /// 	This creates a new <see cref = "ComponentOccurrence" /> given the <see cref = "ComponentDefinition" />
        /// </summary>
        public ComponentOccurrence(ComponentDefinition compDef)
        {
            Definition = compDef;
        }

        /// <summary>
        /// Property to access the overall bounds of the instance. If the Transformation matrix
        /// has a rotation, the bounds are calculated from all transformed primitives, otherwise
        /// from the bounds of the definition. The result is cached. If you make any changes to
        /// the components, this cached value will be invalid. You will need to call
        /// InvalidateBoundingBox to ensure that the bounds are recalculated the next time they
        /// are requested.
        /// </summary>
        public Extents3dF BoundingBox
        {
            get
            {
                // An empty box means "not yet computed", so an occurrence of an empty definition
                // is recomputed on every read.
                if (_boundingBox.IsEmpty)
                {
                    // Once rotated, the two transformed corners of the definition box no longer
                    // bound the shape, so every primitive point is transformed instead.
                    if (_transformation.HasRotation)
                    {
                        // This starts from a fresh box so that every point added belongs to the
                        // current transformation.
                        _boundingBox = Extents3dF.CreateEmpty();
                        foreach (Line line in Definition.Lines)
                        {
                            _boundingBox.Add(line.Start.Transform(_transformation));
                            _boundingBox.Add(line.End.Transform(_transformation));
                        }

                        foreach (Mesh mesh in Definition.Meshes)
                        {
                            foreach (Face face in mesh.Faces)
                            {
                                _boundingBox.Add(face.P1.Transform(_transformation));
                                _boundingBox.Add(face.P2.Transform(_transformation));
                                _boundingBox.Add(face.P3.Transform(_transformation));
                            }

                            foreach (SmoothFace smoothFace in mesh.SmoothFaces)
                            {
                                _boundingBox.Add(smoothFace.V1.Position.Transform(_transformation));
                                _boundingBox.Add(smoothFace.V2.Position.Transform(_transformation));
                                _boundingBox.Add(smoothFace.V3.Position.Transform(_transformation));
                            }
                        }
                    }
                    else
                    {
                        // Without rotation the transform only moves or scales, so the two corners
                        // of the definition box still bound the placed copy.
                        _boundingBox.Add(Definition.BoundingBox.MinPoint.Transform(_transformation));
                        // This also fills the definition's own cached bounds if they have not been
                        // computed yet.
                        _boundingBox.Add(Definition.BoundingBox.MaxPoint.Transform(_transformation));
                    }
                }
                // Changing the definition's primitives does not clear this cache;
                // InvalidateBoundingBox must be called on each occurrence as well.
                return _boundingBox;
            }
        }

        /// <summary>
        /// Invalidates the cached bounding box.
        /// </summary>
        public void InvalidateBoundingBox()
        {
            _boundingBox = Extents3dF.CreateEmpty();
        }

        /// <summary>
        /// Property to access the 4*4 transformation matrix needed to convert from the
        /// primitives' world space to the placed object's space. On the set, the cached
        /// bounding box is invalidated.
        /// </summary>
        public Matrix3dF Transformation
        {
            get { return _transformation; }
            set
            {
                _transformation = value;
                // Every assignment clears the cache, even with an equal matrix, so the next read
                // recomputes against the new transform.
                InvalidateBoundingBox();
            }
        }
    }
}
