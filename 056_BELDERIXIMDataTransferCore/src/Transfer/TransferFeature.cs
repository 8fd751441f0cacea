/*
 * Holds the state of one feature during a transfer: its OID, its FID and hash on the slave side,
 * its object type, the matching slave and master features, and conflict details. The constructor
 * starts each feature as skipped, not conflicted, not removing history, with an empty change list,
 * and marks its class as existing only on the slave side. Only a change to TransferObjectAction
 * raises PropertyChanged, which lets a bound view follow the chosen action.
 */
using BELDERIX.IM.Data.Transfer.Core.Enums;
using Autodesk.Map.IM.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BELDERIX.IM.Data.Transfer.Core.Transfer
{
    public class TransferFeature : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only in the constructor. It may be null or empty, and GetOidForDisplay then shows
        /// "-".
        /// </summary>
        public string OID { get; private set; }

        public long FIDinSlave { get; }

        public string HashCode { get; }

        public TransferObjectType TransferType { get; }

        public Feature SlaveFeature { get; set; }

        public Feature MasterFeature { get; set; }

        public string FeatureClassName { get; set; }

        public string FeatureClassCaption { get; set; }

        public bool IsConflicted { get; set; }

        public List<ConflictFeatureDetail> Changes { get; set; }

        public bool FeatureClassOnlyInSlaveExisting { get; set; }

        public bool RemoveHistory { get; set; }

        private TransferObjectAction transferObjectAction;
        public TransferObjectAction TransferObjectAction
        {
            get
            {
                return this.transferObjectAction;
            }

            set
            {
                this.transferObjectAction = value;
                // CallerMemberName fills in "TransferObjectAction" as the property name.
                OnPropertyChanged();
            }
        }

        public TransferFeature(string oid, long fidInSlave, string hashOriginal, TransferObjectType transferObjectType)
        {
            this.OID = oid;
            this.FIDinSlave = fidInSlave;
            this.HashCode = hashOriginal;
            this.TransferType = transferObjectType;
            // Goes through the property setter, but no handler can be attached yet, so the
            // null-conditional invoke does nothing here.
            this.TransferObjectAction = TransferObjectAction.Skip;
            this.IsConflicted = false;
            this.FeatureClassOnlyInSlaveExisting = true;
            this.RemoveHistory = false;
            this.Changes = new List<ConflictFeatureDetail>();
        }

        public string GetOidForDisplay()
        {
            if (string.IsNullOrEmpty(this.OID))
            {
                return "-";
            }
            else
            {
                return this.OID;
            }
        }

        /// <summary>
        /// This class never sets the flag back to true; the public setter is the only other way to
        /// change it.
        /// </summary>
        public void SetNotOnlyInSlave()
        {
            this.FeatureClassOnlyInSlaveExisting = false;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
