/*
 * Holds one parsed XML row as raw strings and derives the key under which the import looks up
 * contacts and feeders.
 */
namespace BELDERIX.IM.CH.DistrictHeating.XmlImport
{
    class XmlEntryRow
    {
        public string ObjectId { get; set; }

        internal string ObjectIdExt { get; set; }

        internal string Narrative { get; set; }

        internal string Street { get; set; }

        internal string City { get; set; }

        internal string DateOffer { get; set; }

        internal string DateOfferCancel { get; set; }

        internal string DatePreContract { get; set; }

        internal string DateContract { get; set; }

        internal string Performance { get; set; }

        internal string ForerunTemperature { get; set; }

        internal string RunbackTemperature { get; set; }

        internal string RunbackTempConst { get; set; }

        internal string ObjectKey { get; private set; }

        internal XmlEntryRow(string id, string idExt)
        {
            this.ObjectId = id;

            // Any extension that contains "-1", such as "-1" or "2-10", is discarded, so the key
            // falls back to the bare id.
            this.ObjectIdExt = idExt.Contains("-1") ? string.Empty : idExt;

            this.CreateObjectKey();
        }

        /// <summary>
        /// Id "500" with extension "3" gives "500.3", and with extension "-1" or empty it gives
        /// "500". An empty id with no extension falls back to a timestamp string. ReadXML does not
        /// reach that case, because it only builds rows with a non-empty id.
        /// </summary>
        private void CreateObjectKey()
        {
            if (!string.IsNullOrEmpty(this.ObjectIdExt))
            {
                this.ObjectKey = this.ObjectId + "." + this.ObjectIdExt;
            }
            else if (!string.IsNullOrEmpty(this.ObjectId))
            {
                this.ObjectKey = this.ObjectId;
            }
            else
            {
                this.ObjectKey = System.DateTime.Now.ToString("YYmmddHms");
            }
        }
    }
}
