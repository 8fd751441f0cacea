/*
 * Exception that carries only a message and adds nothing beyond System.Exception.
 */
using System;

namespace BELDERIX.IM.CH.FDOLayerManager.Exceptions
{
    public class FileWasCreatedWithNewerVersionException : Exception
    {
        public FileWasCreatedWithNewerVersionException(string message)
            : base(message)
        {
        }
    }
}
