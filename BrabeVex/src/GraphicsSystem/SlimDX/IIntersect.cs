/*
 * Ray hit-test contract: the bool reports a hit, and distance must be assigned even on a miss.
 */
using SlimDX;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    #region Nested type: IIntersect

    public interface IIntersect
    {
        bool Intersect(Ray ray, out float distance);
    }

    #endregion
}
