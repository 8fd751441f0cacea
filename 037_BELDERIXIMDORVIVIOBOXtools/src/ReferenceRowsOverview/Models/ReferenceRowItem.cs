using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Forms.WpfControls;
using Autodesk.Map.IM.Forms.WpfControls.Controls;
using System;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview.Models
{
    // --------------------------------------------------------------------------
    // Item in the tree view for reference rows, represents a reference row and its associated feature class and user
    // --------------------------------------------------------------------------
    internal sealed class ReferenceRowItem
    {
        private FeatureClass featureClass;

        internal ReferenceRow ReferenceRow { get; private set; }
        internal string FeatureClassName { get; private set; }
        internal string FeatureClassCaption { get; private set; }
        internal string UserName { get; private set; }

        // Composed string for display in the tree view, e.g. "Reference Row Name (User Name)"
        internal string DisplayString => ReferenceRow.Name + " (" + UserName + ")";
        // Readonly whether the reference row can be edited or not
        internal bool IsOwner => ReferenceRow.IsOwner;


        internal bool IsPublic
        {
            get => ReferenceRow.IsPublic;
            set
            {
                // Each assignment writes to the database immediately through Update.
                ReferenceRow.IsPublic = value;
                ReferenceRow.Update();
            }
        }


        // Constructor
        internal ReferenceRowItem(ReferenceRow referenceRow, FeatureClass featureClass)
        {
            ReferenceRow = referenceRow;
            this.featureClass = featureClass; // here for easier access within the methods
            Init();
        }


        // Set the relevant properties based on the reference row and the feature class
        void Init()
        {
            FeatureClassName = featureClass.Name;
            FeatureClassCaption = featureClass.Caption;
            // ReferenceRow.UserId is parsed as a Guid here, so a value that is not a valid Guid
            // makes the constructor throw; a user that is not found shows as "Unbekannt".
            UserName = featureClass.Connection.TBSysConnection.Users[new Guid(ReferenceRow.UserId)]?.Name ?? "Unbekannt";
        }


        // Set user on reference row and on item and in database
        internal bool SetUser(string userName)
        {
            if (string.IsNullOrEmpty(userName))
                return false;

            // The lookup is by the name passed in, so the stored name below is the argument rather
            // than user.Name.
            User user = featureClass.Connection.TBSysConnection.Users[userName];
            // The cast to object compares the reference itself, bypassing any == operator the User
            // type may define.
            if ((object)user == null)
                return false;

            // The row is changed and saved before UserName is updated, so if Update throws, the
            // item keeps showing the previous owner.
            ReferenceRow.UserId = user.ID.ToString();
            ReferenceRow.Update();

            UserName = userName;
            return true;
        }
    }
}
