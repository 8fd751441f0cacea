// Stand-in for the Industry Model's IMException: the base of the host's exceptions.
namespace Autodesk.Map.IM.Exception
{
    public class IMException : System.Exception
    {
        public IMException()
        {
        }

        public IMException(string message) : base(message)
        {
        }

        public IMException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>The third argument names the help topic of the message.</summary>
        public IMException(string message, System.Exception innerException, string helpTopic) : base(message, innerException)
        {
            HelpLink = helpTopic;
        }

        protected IMException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
