/*
 * Groups three SmoothVertex values into one triangle, with no separate face colour.
 */
namespace BrabeVex.GraphicsSystem.Primitives
{
    public struct SmoothFace
    {
        public SmoothVertex V1;
        public SmoothVertex V2;
        public SmoothVertex V3;
    }
}
