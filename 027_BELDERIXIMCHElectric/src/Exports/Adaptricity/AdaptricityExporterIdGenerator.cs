/*
 * Derives an export id from a feature FID by zero-padding it to eight digits, prefixing a side
 * digit of 1 or 2, and parsing the text back to a long.
 */
namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity
{
    internal static class AdaptricityExporterIdGenerator
    {
        // NODE1 IDS

        public static long GenerateNode1Id(long fid)
        {
            return GenerateNewId(fid, "1");
        }

        // NODE2 IDS

        public static long GenerateNode2Id(long fid)
        {
            return GenerateNewId(fid, "2");
        }


        public static long GenerateNewId(long fid, string prefix)
        {
            var numericFormat = "00000000";
            var formatId = fid.ToString(numericFormat);
            long generatedId = fid;
            // Example: FID 42 with prefix "1" gives "100000042", parsed to 100000042.
            long.TryParse(prefix + formatId, out generatedId);

            return generatedId;
        }
    }
}
