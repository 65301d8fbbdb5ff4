#region Namespaces

using BrabeVex.GraphicsSystem.SlimDX;
using BrabeVex.Geometry.Float;

#endregion

namespace BrabeVex.GraphicsSystem
{
    /// <summary>
    /// This class represent a single layer with a visibility setting and the display list
    /// that renders the graphics associated with it.
    /// </summary>
    public class Layer
    {
        /// <summary>
        /// Public accessible instance of the DisplayList that displays the
        /// graphics that are associated with this layer.
        /// </summary>
        public DisplayList DisplayList { get; set; }

        /// <summary>
        /// Storage variable for visibility state of this layer.
        /// </summary>
        private bool isOff;

        /// <summary>
        /// Flag for the visibility of the graphics within this layer.
        /// </summary>
        public bool IsOff
        {
            get
            {
                return isOff;
            }
            set
            {
                // Assigning the same value does nothing, so the display list is rebuilt only when
                // visibility actually changes.
                if (isOff != value)
                {
                    isOff = value;
                    // A layer with no display list yet only records the flag; there is nothing to
                    // rebuild.
                    if (DisplayList != null)
                        DisplayList.InvalidateBuffers();
                }
            }
        }
    }
}
