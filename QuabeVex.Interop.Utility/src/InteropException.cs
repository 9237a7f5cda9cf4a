using System;

namespace QuabeVex.Interop.Utility
{
    /// <summary>
    /// Signals that an error has occurred in QuabeVex.Interop
    /// </summary>
    public class InteropException : System.ApplicationException
    {
        /// <summary>
        /// Protected field that stores the error code
        /// </summary>
        protected INTEROP_ERROR_CODE m_error = INTEROP_ERROR_CODE.MFINT_E_OK;
        /// <summary>
        /// Creates an InteropException with the specifed message and error code. It allows the caller to specifiy an exception that is the cause for this exception. If no such exception exists, then pass null.
        /// </summary>
        /// <param name="message">An explaination of the exception</param>
        /// <param name="error">A QuabeVex.Interop.INTEROP_ERROR_CODE</param>
        /// <param name="e">The exception that caused this exception. If none exits, then pass null.</param>
        public InteropException(string message, INTEROP_ERROR_CODE error, Exception e)
            : base(message, e)
        {
            // The code is kept alongside the message so callers can act on the code; the
            // two-argument constructor sends a null inner exception through here.
            m_error = error;
        }

        /// <summary>
        /// Creates an InteropException with the specifed message and error code.
        /// </summary>
        /// <param name="message">An explaination of the exception</param>
        /// <param name="error">A QuabeVex.Interop.INTEROP_ERROR_CODE</param>
        public InteropException(string message, INTEROP_ERROR_CODE error)
            : this(message, error, null)
        {
        }
    }
}
