using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Forms.DialogControls;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    /// <summary>                                                                       
    /// Dialog Plug-In class   
    /// </summary>
    [DialogPlugIn("LM_LO_LOCATION", "0;BELDERIX.LM.AG.Kantonskit.DialogPlugins.LmLoLocation")]
    public class LmLoLocation : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        public LmLoLocation()
        {
            // The decimal copy is written as part of saving the record, new or updated.
            RecordUpdating += LmLoLocation_RecordUpdating;
            RecordInserting += LmLoLocation_RecordUpdating;
        }

        private void LmLoLocation_RecordUpdating(object sender, RecordModifyCancelEventArgs e)
        {
            // The decimal copy is recomputed only when the colour changed in this edit. Clearing
            // the colour leaves the old decimal value in place.
            if (this.Dialog.Controls.Item("DISPLAY_COLOR").ValueChanged)
            {
                string colorString = this.Dialog.Controls.Item("DISPLAY_COLOR").Value;
                if (!string.IsNullOrEmpty(colorString))
                {
                    var colorLong = ColorHelper.GetColorLongValue(colorString);
                    // null means the colour string could not be converted. In that case the
                    // decimal field keeps its previous value.
                    if (colorLong != null)
                    {
                        //we write the dezimal color whitch is used for symbology in AutoCAD.
                        //So we do not have to create a seperate colorset for Map BeldeRix and AutoCAD                        
                        this.Dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value = Convert.ToString(colorLong.Value);
                    }
                }
            }
        }
    }
}
