// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.SysConnection: the connection to the
// system database of an installation. Signing in is played: the selected user is taken as given.
using System;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data.Sys
{
    public class SysConnection : Connection
    {
        private string selectedUser;

        public SysConnection(ConnectionIdentifier identifier)
            : base(identifier)
        {
        }

        public void SetSelectedUser(string user, string password)
        {
            if (Database == null)
            {
                throw new InvalidOperationException("The system connection is not open.");
            }
            selectedUser = user;
        }

        /// <summary>The system connection of a document opened by the host, signed in as the user.</summary>
        internal static SysConnection SignedIn(string user) => new SysConnection(null) { selectedUser = user };

        /// <summary>The industry models of the system database.</summary>
        public Documents Documents => new Documents(Database);

        /// <summary>The signed-in user; null until one is selected.</summary>
        public string SelectedUser => selectedUser;

        public void LoadMetaTables()
        {
            if (selectedUser == null)
            {
                throw new InvalidOperationException("No user is selected.");
            }
        }
    }
}
