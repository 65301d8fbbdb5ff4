using BrabeVex.GraphicsSystem.SlimDX;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    public class GraphicsManager
    {
        /// <summary>
        /// The field is per instance, so each instance keeps its own lazily created
        /// GraphicsManager.
        /// </summary>
        private GraphicsManager _instance = null;

        private GraphicsManager() { }

        public GraphicsManager Instance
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
