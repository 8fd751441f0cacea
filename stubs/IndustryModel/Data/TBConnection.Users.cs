// Stand-in for the Industry Model's TBConnection: the signed-in user's kind.
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>Whether the user signed in to the system database is the guest (or none is).</summary>
        public bool IsGuestUser => TBSysConnection == null || TBSysConnection.IsGuestUser;
    }
}
