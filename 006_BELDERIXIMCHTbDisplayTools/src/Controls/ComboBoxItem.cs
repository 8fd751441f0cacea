/*
 * Pairs display text with a typed value; list controls show ToString, so Text appears while
 * callers read Value.
 */
namespace BELDERIX.IM.CH.TbDisplayTools.Controls
{
    public sealed class ComboBoxItem<T>
    {
        #region Properties

        public string Text { get; set; }

        public T Value { get; set; }

        #endregion

        #region Override

        public override string ToString()
        {
            return this.Text;
        }
        
        #endregion
    }
}
