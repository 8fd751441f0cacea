namespace BELDERIX.IM.CH.LandCH.Egrid
{
	/// <summary>
	/// Implementiert ein einzelnes EGRIS EGRID
	/// </summary>
	public class EgrisEgrid
	{
		/// <summary>
		/// Kompletter EGRID
		/// </summary>
		public string Egrid { get; set; }
		/// <summary>
		/// Prefix im EGRID (4Ziffer)
		/// </summary>
		public string Prefix { get; set; }
		/// <summary>
		/// Counter im EGRID (max 6Ziffer)
		/// </summary>
		public int Counter { get; set; }
		
	}
}
