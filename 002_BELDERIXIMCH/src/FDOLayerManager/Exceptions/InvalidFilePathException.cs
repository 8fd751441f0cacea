/*
 * Exception type that carries only a message, with no extra fields.
 */
using System;

namespace BELDERIX.IM.CH.FDOLayerManager.Exceptions
{
    public class InvalidFilePathException : Exception
    {
        public InvalidFilePathException(string message)
            : base(message)
        {
        }
    }

}
