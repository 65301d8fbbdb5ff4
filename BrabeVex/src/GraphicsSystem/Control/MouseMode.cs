/*
 * Declares a delegate type that receives a View, and the navigation modes a mouse can select,
 * where None comes first and is the default.
 */
using System.Windows.Forms;
using BrabeVex.GraphicsSystem.Control;
using SlimDX.Direct3D9;
using Panel = System.Windows.Forms.Panel;

namespace BrabeVex.GraphicsSystem.Control
{
    #region Nested type: CreateDeviceEventHandler

    public delegate void CreateDeviceEventHandler(View view);

    #endregion

    #region Nested type: MouseMode

    public enum MouseMode
    {
        None, 
        Pan, 
        Orbit, 
        Zoom
    }

    #endregion
}
