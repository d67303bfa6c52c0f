/*
 * An exception for binder errors that keeps a BinderExceptionType with the message. The
 * parameterless constructor leaves type at its default.
 */
using System;
using strange.framework.api;

namespace strange.framework.impl
{
    public class BinderException : Exception
    {
        //Constructors just call Exception and don't set any exception...
        public BinderException() {}

        //Unless we pass in a type
        public BinderException(string message, BinderExceptionType exceptionType) : base(message)
        {
            type = exceptionType;
        }

        public BinderExceptionType type { get; set; }
    }
}
