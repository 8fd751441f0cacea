/*
 * Copies data content by calling the destination's own Copy. This happens only when both sides
 * exist and the source's Items is non-null; otherwise the destination is returned unchanged.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    public sealed class DataContentCopy
    {
        public static IDataContent Copy(IDataContent source, IDataContent destination) {

            if (source == null || destination == null)
            {
                return destination;
            }

            if (source.Items != null)
            {
               destination.Copy(source);
            }

            return destination;

        }
    }
}
