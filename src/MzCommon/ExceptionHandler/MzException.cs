using System;

namespace MzCommon.ExceptionHandler
{
    /// <summary>
    /// Raised by the business layer with a text from MessageGetter.
    /// </summary>
    public class MzException : Exception
    {
        public MzException(string message) : base(message)
        {
        }
    }
}
