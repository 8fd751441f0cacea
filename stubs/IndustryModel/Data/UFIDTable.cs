// Stand-in for the Industry Model's table of unique feature ids of a document (TBConnection.UFID),
// which says which class holds each FID. The stand-in finds the class of a FID in the class tables
// themselves (FeatureClassCollection.GetFeatureClassWithFID), so it keeps no table to clean up or
// fill again.
namespace Autodesk.Map.IM.Data
{
    public class UFIDTable
    {
        private readonly TBConnection connection;

        internal UFIDTable(TBConnection connection)
        {
            this.connection = connection;
        }

        public void Cleanup()
        {
        }

        public void Restore(FeatureClass featureClass)
        {
        }
    }
}
