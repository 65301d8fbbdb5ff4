/*
 * Exception that carries the name of the failing command along with its message; the commands pass
 * tags such as ADDBAY or EDITPARTSLIST.
 */
#region Using directives

using System;

#endregion

namespace BrabeVex.Commands
{
    internal class CommandException : Exception
    {
        #region Public properties, indexers, events

        public string CommandName { get; private set; }

        #endregion

        #region Constructors / declaracion del constructor

        public CommandException( string message, string commandName )
            : base( message )
        {
            CommandName = commandName;
        }

        #endregion
    }
}
