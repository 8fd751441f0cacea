/*
 * Registers the AutoCAD command AC_COGOCHANGERADIUS, which opens the CogoArcRadius form for the
 * active Map document and keeps at most one instance of it in a static field. The field is cleared
 * both when Show reports failure and when the form closes, so the next command call builds a fresh
 * form.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.ConstructionTools.Properties;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;

namespace BELDERIX.IM.CH.ConstructionTools.Commands
{
    public class AcCogoCommands
    {
        static CogoArcRadius cogoArcRadiusForm;

        [CommandMethod("AC_COGOCHANGERADIUS", CommandFlags.NoInternalLock)]
        public void Ac_CogoChangeRadius()
        {
            try
            {
                AcHelper.WriteMessageToCmdLine(" loading...\n");

                Autodesk.Map.IM.Forms.Application app = Autodesk.Map.IM.Forms.Application.Active;
                var connection = app.Documents.Active.Connection;
                Document xml = app.Documents.Active;

                // An existing form is brought to the front instead of a second one being created.
                if (cogoArcRadiusForm == null)
                {
                    cogoArcRadiusForm = new CogoArcRadius(xml);
                    cogoArcRadiusForm.Closed += cogoForm_Closed;
                    // A false result from Show is reported as the model lacking the extension; the
                    // form is disposed and the field is reset so a later call can try again.
                    if (cogoArcRadiusForm.Show())
                        cogoArcRadiusForm.BringToFront();
                    else
                    {
                        AcHelper.WriteMessageToCmdLine("The industry model does not have a Geometry Construction Tools extension.\n");                        
                        cogoArcRadiusForm.Dispose();
                        cogoArcRadiusForm = null;
                    }                    
                }
                else
                {
                    cogoArcRadiusForm.BringToFront();
                }
            }
            catch (System.Exception e)
            {
                AcHelper.ErrorToCmdLine(e);
            }
        }
                
        /// <summary>
        /// Unsubscribes and clears the static field so the next command creates a new form rather
        /// than reusing a closed one.
        /// </summary>
        private void cogoForm_Closed(object sender, System.EventArgs e)
        {
            cogoArcRadiusForm.Close();
            cogoArcRadiusForm.Closed -= cogoForm_Closed;
            cogoArcRadiusForm = null;
        }
    }
}
