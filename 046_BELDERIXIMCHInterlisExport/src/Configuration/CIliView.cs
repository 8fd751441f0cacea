/*
 * Pairs a feature class name with a view definition text and an IsView flag. The two-argument
 * constructor sets IsView to true; the parameterless one leaves all three fields at their
 * defaults.
 */
namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliView
    {
        public CIliView()
        { }

        public CIliView(string fClassName, string viewDefinition)
        {
            this.FClassName = fClassName;
            this.ViewDefinition = viewDefinition;
            this.IsView = true;
        }
        public CIliView(string fClassName, string viewDefinition, bool isView)
        {
            this.FClassName = fClassName;
            this.ViewDefinition = viewDefinition;
            this.IsView = isView;
        }


        public string FClassName;

        public string ViewDefinition;

        public bool IsView;
    }

}
