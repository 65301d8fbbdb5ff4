/*
 * Orders smooth vertices by the X coordinate of their position only, ignoring Y, Z and normal.
 */
using System;
using System.Collections.Generic;
using BrabeVex.GraphicsSystem.Primitives;

namespace BrabeVex.GraphicsSystem.IO
{
    class SmoothVertexComparer : IComparer<SmoothVertex>
    {
        #region IComparer<SmoothVertex> Membres

        public int Compare(SmoothVertex v1, SmoothVertex v2)
        {
            return v1.Position.X.CompareTo(v2.Position.X);
        }

        #endregion
    }
}
