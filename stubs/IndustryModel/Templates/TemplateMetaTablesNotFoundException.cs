// Stand-in for the Industry Model's TemplateMetaTablesNotFoundException: the document keeps no templates.
namespace Autodesk.Map.IM.Templates
{
    public class TemplateMetaTablesNotFoundException : System.Exception
    {
        public TemplateMetaTablesNotFoundException(string message)
            : base(message)
        {
        }
    }
}
