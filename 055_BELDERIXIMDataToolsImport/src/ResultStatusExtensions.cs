namespace BELDERIX.IM.Data.Tools.Import
{
	internal static class ResultStatusExtensions
	{
		#region Methods

		/// <summary>
		/// Vergleicht das übergebene ResultStatus mit sich selbst
		/// und gibt den schlechteren Wert zurück.
		/// </summary>
		/// <param name="thisResultStatus"></param>
		/// <param name="resultStatus"></param>
		/// <returns></returns>
		internal static ResultStatus Merge(this ResultStatus thisResultStatus, ResultStatus resultStatus)
		{
			// Any value other than Abortion, Error or Warning, including Success itself, ends in
			// Success. So a new enum value must be added to this order or it will be lost.
			if (thisResultStatus == ResultStatus.Abortion || resultStatus == ResultStatus.Abortion)
				return ResultStatus.Abortion;
			else if (thisResultStatus == ResultStatus.Error || resultStatus == ResultStatus.Error)
				return ResultStatus.Error;
			else if (thisResultStatus == ResultStatus.Warning || resultStatus == ResultStatus.Warning)
				return ResultStatus.Warning;

			// Reached only when neither side is Abortion, Error or Warning. For example, Warning
			// merged with Success gives Warning, and Error merged with Abortion gives Abortion.
			return ResultStatus.Success;
		}

		#endregion Methods
	}
}
