using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.LandCH.Egrid
{
	/// <summary>
	/// Steuerungselement für EGRIS EGRID Funktion.
	/// </summary>
	public sealed class EgrisEgridController
	{
		private Document document;
		private EgrisSettings _settings;
		/// <summary>
		/// Ctor 
		/// </summary>
		/// <param name="doc"></param>
		public EgrisEgridController(Document doc)
		{
			this.document = doc;
			this._settings = new EgrisSettings(this.document);
		}
		/// <summary>
		/// Aktuelle Verwendung der EGRIS Settings (Lesen, Schreiben)
		/// </summary>
		public EgrisSettings Settings
        {
            get { return this._settings; }
        }
		/// <summary>
		/// Berechnet das korrekte EGRID anhand des Prefix und des Counters.
		/// numerische Prüfung bleibt den callern überlassen.
		/// </summary>
		/// <param name="Prefix"></param>
		/// <param name="counter"></param>
		/// <returns></returns>
		internal string EGRIDalgorithm(string Prefix, int counter)
		{
			string egrid = string.Empty;
						
			// The caller must pass a four-digit numeric prefix and a counter of at most six
			// digits, giving ten digits. A longer counter is never read past index 9.
			string FullPrefix = Prefix + counter.ToString().PadLeft(6, '0');

			// 1: Step Umcodierung
			string CodedPrefix = string.Empty;
			for (int i = 0; i < 10; i++)
			{
				int j = int.Parse(FullPrefix[i].ToString());
				// Each digit is shifted by 7 modulo 10, for example 2 becomes 9 and 5 becomes 2.
				int coded = (j + 7) % 10;
				CodedPrefix = CodedPrefix + coded.ToString();
			}
			FullPrefix = CodedPrefix;
						
			// 2: Step Vertauschung
			if(int.Parse(FullPrefix.Substring(8,1))>0)
			{
				int MapType = int.Parse(FullPrefix.Substring(9,1));
				// The tenth coded digit picks one of ten orders for the remaining four digit
				// pairs.
				switch (MapType)
				{
					case 1:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(4,2);
						break;
					case 2:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(0,2);
						break;
					case 3:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(6,2);
						break;
					case 4:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(6,2);
						break;
					case 5:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(0,2);
						break;
					case 6:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(6,2);
						break;
					case 7:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(2,2);
						break;
					case 8:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(4,2);
						break;
					case 9:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(2,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(0,2);
						break;
					case 0:
						egrid = FullPrefix.Substring(8,2)+FullPrefix.Substring(4,2)+FullPrefix.Substring(0,2)+FullPrefix.Substring(6,2)+FullPrefix.Substring(2,2);
						break;
				}
			
			// 3: Step Modul 97-10
				long EgridCheckSum = 97 - (long.Parse(egrid) % 97);
				egrid = "CH"+egrid.PadLeft(10,'0') + EgridCheckSum.ToString().PadLeft(2,'0');
			}
            else
            {
				egrid = string.Empty;
            }
			return egrid;
		}
		/// <summary>
		/// EGRID mit dem naechsten Wert der Sequenz erzeugen
		/// </summary>
		/// <returns></returns>
		public EgrisEgrid CreateEgrid()
		{
			// Every counter whose EGRID comes out empty is skipped, so the sequence can advance
			// several times for one EGRID.
			EgrisEgrid result = new EgrisEgrid();
			result.Prefix = this._settings.Prefix;
			// get the next EGRIS EGRID Counter
			using (Command command = this.document.Connection.CreateCommand())
			{
				command.CommandText = string.Format("select {0}.nextval from dual", EgrisSettings.EgrisSequenceName);
				do
					{
					using (DataReader reader = command.ExecuteReader())
					{
						reader.Read();
						result.Counter = reader.GetInt32(0);
					}
					result.Egrid = this.EGRIDalgorithm(result.Prefix, result.Counter);
				} while (string.IsNullOrEmpty(result.Egrid));
			}
			
			
			return result;
		}

		/// <summary>
		/// berechnet ein EGRID mit dem bestehenden Prefix und counter
		/// </summary>
		/// <param name="Prefix"></param>
		/// <param name="Counter"></param>
		/// <returns></returns>
		public EgrisEgrid RecoverEgrid(string Prefix, int Counter)
        {
			EgrisEgrid result = new EgrisEgrid();
			result.Counter = Counter;
			result.Prefix = Prefix;
			// The EGRID is recomputed from the stored prefix and counter without using the
			// sequence, so a restored value matches the one issued before.
			result.Egrid = this.EGRIDalgorithm(Prefix,Counter);
			return result;
        }

		/// <summary>
		/// prüft die EGRIS Einstellungen auf Vollständigkeit und Gültigkeit
		/// </summary>
		/// <returns></returns>
		public bool IsEgridInitialized()
        {
			return this.Settings.IsSettingValid();
        }
	}
}
