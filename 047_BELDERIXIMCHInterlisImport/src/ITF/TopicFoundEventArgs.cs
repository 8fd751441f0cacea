/*
 * Carries a found topic's name to handlers, who may set the inherited Cancel flag in response.
 */
using BELDERIX.IM.CH.InterlisImport.ILI;
using System.ComponentModel;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class TopicFoundEventArgs : CancelEventArgs {
        private string topic;

        internal TopicFoundEventArgs(string topic) {
            this.topic = topic;
        }

        public string Topic {
            get { return topic; }
        }
    }
}
