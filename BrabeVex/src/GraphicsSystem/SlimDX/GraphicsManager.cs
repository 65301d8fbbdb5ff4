using BrabeVex.GraphicsSystem.SlimDX;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    public class GraphicsManager
    {
        /// <summary>
        /// The single GraphicsManager, created lazily and shared by all callers.
        /// </summary>
        private static GraphicsManager _instance = null;

        private GraphicsManager() { }

        public static GraphicsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GraphicsManager();
                }

                return _instance;
            }
        }
    }
}
