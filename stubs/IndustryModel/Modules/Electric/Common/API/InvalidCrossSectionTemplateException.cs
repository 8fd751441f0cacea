// Stand-in for the Industry Model Electric module's InvalidCrossSectionTemplateException.
namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public class InvalidCrossSectionTemplateException : System.Exception
    {
        public InvalidCrossSectionTemplateException(string message)
            : base(message)
        {
        }
    }
}
