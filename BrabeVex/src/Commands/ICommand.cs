#region Using directives

#endregion

namespace BrabeVex.Commands
{
    /// <summary>
    /// A command of the program, run by Editor.ExecuteCommand.
    /// </summary>
    internal interface ICommand
    {
        #region Public methods

        void Execute();

        #endregion
    }
}
