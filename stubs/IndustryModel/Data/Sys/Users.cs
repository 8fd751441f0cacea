// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Users: the users of the installation's
// system database, by id. An installation without a user table holds its administrator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Sys
{
    public class Users : IEnumerable<User>
    {
        /// <summary>The id of the installation's administrator.</summary>
        public static readonly Guid AdministratorId = new Guid("4c251b33-6181-4162-ad00-dd3a29f349b4");

        private readonly Dictionary<Guid, User> users = new Dictionary<Guid, User>();

        public Users()
        {
            Add(new User(AdministratorId, "Administrator"));
        }

        /// <summary>The user with that id, or null.</summary>
        internal Users(SysConnection connection)
        {
            foreach (var row in connection.Read("TB_USER", "SELECT ID, NAME, ISADMIN FROM TB_USER"))
            {
                Add(new User(new Guid(Convert.ToString(row[0])), Convert.ToString(row[1])) { IsAdmin = Convert.ToInt64(row[2] is DBNull ? 0 : row[2]) == 1 });
            }
        }

        public User this[Guid id] => users.TryGetValue(id, out var user) ? user : null;

        /// <summary>The user of that name, or null.</summary>
        public User this[string name] => users.Values.FirstOrDefault(u => u.Name == name);

        public bool Contains(Guid id) => users.ContainsKey(id);

        public void Add(User user) => users[user.ID] = user;

        public IEnumerator<User> GetEnumerator() => users.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
