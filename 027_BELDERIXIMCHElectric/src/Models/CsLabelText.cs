/*
 * One label line, a position prefix plus duct and conductor text; CsLabel sorts these by
 * PositionTextLength, then PositionText, before joining their Text values.
 */
namespace BELDERIX.IM.CH.Electric.Models
{
	internal class CsLabelText
	{
		internal string PositionText { get; }

		internal int PositionTextLength => PositionText.Length;

		internal string DuctsAndConductorsText { get; }

		internal string Text => PositionText + DuctsAndConductorsText;


		internal CsLabelText(string positionText, string ductsAndConductorsText)
		{
			PositionText = positionText;
			DuctsAndConductorsText = ductsAndConductorsText;
		}
	}
}
