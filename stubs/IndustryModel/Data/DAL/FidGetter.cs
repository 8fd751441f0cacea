// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.FidGetter: hands out FIDs that no
// feature of the document has yet, from the document's one sequence (TBConnection.NextFid).
using System;

namespace Autodesk.Map.IM.Data.DAL
{
    public class FidGetter : IDisposable
    {
        private readonly TBConnection connection;

        private FidGetter(TBConnection connection)
        {
            this.connection = connection;
        }

        public static FidGetter Create(TBConnection connection) => new FidGetter(connection);

        /// <summary>Takes that many FIDs ahead; they are handed out by <see cref="NextFid"/>.</summary>
        public virtual void ReserveFids(int count)
        {
        }

        public virtual long NextFid => connection.NextFid();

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
