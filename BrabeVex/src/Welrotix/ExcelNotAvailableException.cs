using System;

namespace Welrotix {
    /// <summary>
    /// The exception that is thrown when Excel is not available.
    /// </summary>
    public class ExcelNotAvailableException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the ExcelNotAvailableException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ExcelNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
