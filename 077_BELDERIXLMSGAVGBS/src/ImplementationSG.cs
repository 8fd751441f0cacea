/*
 * Registers an implementation with the identifier "SG", whose display name and description come
 * from the project's resource strings.
 */
using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.SG.AVGBS
{
    class ImplementationSG : Implementation
    {
        public override string Identificator { get { return "SG"; } }

        public override string Name { get { return Properties.Resources.ImplementationName; } }

        public override string Description { get { return Properties.Resources.ImplementationDescription; } }
    }
}
