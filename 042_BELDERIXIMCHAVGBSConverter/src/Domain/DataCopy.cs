/*
 * Routes a copy of untyped objects to the type-specific copier for each interface the source
 * implements, then returns the destination object.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System;

    public static class DataCopy
    {

        public static object Copy(Object source, Object destination)
        {
            
            // The checks are separate ifs, not else-if, so a source with several interfaces is
            // copied by each matching copier in turn. A destination without that interface becomes
            // null through "as", and AVBemerkungCopy and DataContentCopy then copy nothing.
            if (source is ILiegenschaft)
            {
                LiegenschaftCopy.Copy(source as ILiegenschaft, destination as ILiegenschaft);
            }

            if (source is IIdentification)
            {
                IdentificationCopy.Copy(source as IIdentification, destination as IIdentification);
            }

            if (source is IAVBemerkung)
            {
                AVBemerkungCopy.Copy(source as IAVBemerkung, destination as IAVBemerkung);
            }

            if (source is IDataContent)
            {
                DataContentCopy.Copy(source as IDataContent, destination as IDataContent);
            }

            return destination;
        }
    }
}
