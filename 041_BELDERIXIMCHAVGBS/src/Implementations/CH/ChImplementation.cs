/*
 * Built-in Implementation registered under "CH". Its name and description come from resources, and
 * the reflection scan finds it in the executing assembly.
 */
namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
    internal class ChImplementation : Implementation
    {
        public override string Identificator
        {
            get { return "CH"; }
        }

        public override string Name
        {
            get { return Properties.Resources.ImplementationCHName; }
        }

        public override string Description
        {
            get { return Properties.Resources.ImplementationCHDescription; }
        }
    }
}
