/*
 * Custom exception adding no fields or behavior of its own; each constructor forwards its
 * arguments to the matching Exception constructor.
 */
using System;

namespace BELDERIX.IM.API.Data
{
    public class DuplicateOidException : Exception
    {
        public DuplicateOidException()
        {

        }

        public DuplicateOidException(string message)
            : base(message)
        {

        }

        public DuplicateOidException(string message, Exception inner)
            : base(message, inner)
        {

        }
    }
}
