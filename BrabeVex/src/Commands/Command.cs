/*
 * Abstract base for commands whose help text is read at run time from the HelpString attribute.
 */
#region Using directives

using System;
using System.Reflection;

#endregion

namespace BrabeVex.Commands
{
    [HelpString( null )]
    internal abstract class Command : ICommand
    {
        #region Public methods

        public abstract void Execute();

        public string HelpString
        {
            // GetType() gives the concrete subclass, and lookup walks up to Command's own
            // attribute, whose text is null.
            get { return ( ( HelpStringAttribute )Attribute.GetCustomAttribute( GetType(), typeof( HelpStringAttribute ) ) ).HelpString; }
        }

        #endregion
    }
}
