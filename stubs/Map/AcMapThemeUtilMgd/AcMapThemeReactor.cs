// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapThemeReactor: tells the subscribed controls when the
// host's theme changes.
using System.Collections.Generic;

namespace AcMapThemeUtilMgd
{
    public class AcMapThemeReactor
    {
        /// <summary>The host's one reactor.</summary>
        public static AcMapThemeReactor Instance => AcMapThemeSingleton<AcMapThemeReactor>.Instance;

        private readonly List<IThemeChange> subscribers = new List<IThemeChange>();

        public void AddSubscriber(IThemeChange subscriber)
        {
            if (!subscribers.Contains(subscriber))
            {
                subscribers.Add(subscriber);
            }
        }

        public void RemoveSubscriber(IThemeChange subscriber) => subscribers.Remove(subscriber);
    }
}
