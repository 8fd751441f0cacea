namespace BELDERIX.IM.CH.FDOLayerManager.Model
{
    /// <summary>
    /// One map layer of a display model map (*.tbdmmap) with the flags it starts with.
    /// </summary>
    public class TbdmmapItem
    {
        public string Name { get; set; }

        public bool Selectable { get; set; }

        public bool Visible { get; set; }
    }
}
