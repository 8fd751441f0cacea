// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.FidGetter: hands out FIDs that no
// feature of the document has yet (the next past the highest FID of every class).
using System;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.DAL
{
    public class FidGetter : IDisposable
    {
        private long last;

        private FidGetter(TBConnection connection)
        {
            foreach (var featureClass in connection.FeatureClasses)
            {
                if (!featureClass.Attributes.Names.Contains(Feature.FidColumn))
                {
                    continue;
                }
                using (var command = new SqliteCommand($"SELECT MAX({FeatureClass.Quote(Feature.FidColumn)}) FROM {FeatureClass.Quote(featureClass.Name)}", connection.Database))
                {
                    var max = command.ExecuteScalar();
                    if (max != null && !(max is DBNull))
                    {
                        last = System.Math.Max(last, Convert.ToInt64(max));
                    }
                }
            }
        }

        public static FidGetter Create(TBConnection connection) => new FidGetter(connection);

        /// <summary>Takes that many FIDs ahead; they are handed out by <see cref="NextFid"/>.</summary>
        public virtual void ReserveFids(int count)
        {
        }

        public virtual long NextFid => ++last;

        /// <summary>For a derived FID getter of its own.</summary>
        protected FidGetter()
        {
        }

        /// <summary>How many FIDs are taken ahead when those reserved run out (the stand-in takes them one by one).</summary>
        public virtual int AutoReserveAmount { get; set; }

        /// <summary>Whether the FIDs handed out exist only in memory (not in the document).</summary>
        public virtual bool FidsInMemory => false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
