// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: its label regeneration entries.
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        public RegenerateLabelList RegenerateLabelList => new RegenerateLabelList(this);
    }
}
