// Stand-in for the Industry Model's register of unique feature ids (TBConnection.UFID): which class
// holds the feature of an FID. The stand-in finds the class of an FID by looking through the
// document's tables (FeatureClassCollection.GetFeatureClassWithFID), so it keeps no register of its
// own that could fall behind the rows: there is nothing to clean up or restore.
namespace Autodesk.Map.IM.Data.Providers
{
    public class UFID
    {
        private readonly TBConnection connection;

        internal UFID(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Drops the entries of FIDs no longer in use.</summary>
        public void Cleanup()
        {
        }

        /// <summary>Registers the FIDs of the class's features.</summary>
        public void Restore(FeatureClass featureClass)
        {
        }
    }
}
