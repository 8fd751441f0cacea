/*
 * Settable option bag for CsLabel's second constructor; WithPosition defaults to true, as in the
 * first constructor.
 */
namespace BELDERIX.IM.CH.Electric.Models
{
	internal class CsLabelParameters
	{
		internal string SqlLabelTextDuct { get; set; }

		internal string SqlLabelTextConductor { get; set; }

		internal bool UseColor { get; set; }

		internal int Style { get; set; }

		internal bool WithPosition { get; set; } = true;
	}
}
