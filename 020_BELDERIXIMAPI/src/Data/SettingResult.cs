/*
 * Immutable holder for one setting value, together with its Dependency, thema and key, all set
 * once in the constructor.
 */
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.API.Data
{
	public sealed class SettingResult
	{
		public SettingResult(Dependency dependency, string thema, string key, string value)
		{
			Dependency = dependency;
			Thema      = thema;
			Key        = key;
			Value      = value;
		}

		public Dependency Dependency { get; }

		public string Thema { get; }

		public string Key { get; }

		public string Value { get; }
	}
}
