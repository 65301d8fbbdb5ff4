using System;

namespace Welrotix.Wizard
{
    /// <summary>
    /// Arguments of the page events raised when the wizard leaves a page.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
    }

    public delegate void PageEventHandler(object sender, PageEventArgs e);
}
