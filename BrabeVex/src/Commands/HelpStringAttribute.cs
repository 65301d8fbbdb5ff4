/*
 * Attaches a help text to a command class; Inherited = true lets a subclass without its own
 * attribute report the base class's text through Command.HelpString.
 */
#region Using directives

using System;

#endregion

namespace BrabeVex.Commands
{
    [AttributeUsage( AttributeTargets.Class, Inherited = true )]
    internal class HelpStringAttribute : Attribute
    {
        #region Public properties, indexers, events

        public string HelpString { get; set; }

        #endregion

        #region Constructors / declaracion del constructor

        public HelpStringAttribute( string helpString )
        {
            HelpString = helpString;
        }

        #endregion
    }
}
