/*
 * An exception for signal errors that carries a SignalExceptionType along with the message. The
 * parameterless constructor leaves type at its default.
 */
using System;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    public class SignalException : Exception
    {
        //Constructors just call Exception and don't set any exception...
        public SignalException() {}

        //Unless we pass in a type
        public SignalException(string message, SignalExceptionType exceptionType) : base(message)
        {
            type = exceptionType;
        }

        public SignalExceptionType type { get; set; }
    }
}
