/*
 * Holds one colour and two separate triangle lists, flat and smooth; the lists are created once
 * and returned directly, so callers fill them in place.
 */
using System.Collections.Generic;

namespace BrabeVex.GraphicsSystem.Primitives
{
    public class Mesh
    {
        private List<Face> _faces = new List<Face>();

        private List<SmoothFace> _smoothFaces = new List<SmoothFace>();

        public List<Face> Faces
        {
            get { return _faces; }
        }

        public List<SmoothFace> SmoothFaces
        {
            get { return _smoothFaces; }
        }
    
        public System.Drawing.Color Color;
    }
}
