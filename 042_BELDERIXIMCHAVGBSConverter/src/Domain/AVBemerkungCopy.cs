/*
 * Copies the identifiers, operation, art index, other-kind value and remark text from one remark
 * record into another in place, then returns the destination. The art index goes through one of
 * two helpers, chosen by the source's IsPropertyDescription flag.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    public sealed class AVBemerkungCopy
    {
        public static IAVBemerkung Copy(IAVBemerkung source, IAVBemerkung destination)
        {
            // If either side is null, nothing is copied and the destination comes back as it was,
            // possibly null.
            if (source == null || destination == null)
            {
                return destination;
            }

            destination.BID = source.BID;
            destination.TID = source.TID;
            destination.OPERATION = source.OPERATION;

            // Both helpers return their argument unchanged, so either branch copies the index as
            // is.
            if (source.IsPropertyDescription) {
               destination.SetArtIndex(CopyArtPropertyToMuttable(source.GetArtIndex()));
            } else {
               destination.SetArtIndex(CopyArtMuttableToProperty(source.GetArtIndex()));
            }
             
            destination.AndereArt = source.AndereArt;
            destination.Bemerkung = source.Bemerkung;

            return destination;

        }

        private static int CopyArtPropertyToMuttable(int artIndex)
        {
            return artIndex;
        }

        private static int CopyArtMuttableToProperty(int artIndex)
        {
            return artIndex;
        }
    }
}
