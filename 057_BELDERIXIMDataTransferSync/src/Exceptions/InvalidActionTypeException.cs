/*
 * Defines an exception with the four usual constructors: empty, message, message with inner
 * exception, and serialization. Each passes its arguments straight to the base Exception without
 * adding state.
 */
using System;
using System.Runtime.Serialization;

namespace BELDERIX.IM.Data.Transfer.Sync.Exceptions
{
    [Serializable]
    internal class InvalidActionTypeException : Exception
    {
        public InvalidActionTypeException()
        {
        }

        public InvalidActionTypeException(string message) : base(message)
        {
        }

        public InvalidActionTypeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidActionTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
