using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using BELDERIX.LM.BE.Kantonskit.Properties;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.LM.BE.Kantonskit.DocumentPlugins
{
    /// <summary>
    /// DocumentPlugIn, welches Erweiterungen für das Document Kantonskit behandelt.
    /// </summary>
    public class CantonsKitBEDocumentPlugIn : DocumentPlugIn
    {

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public CantonsKitBEDocumentPlugIn()
        {
            // Subscribing in the constructor defers all setup to Load, when Document and its
            // connection are available.
            Load += CantonsKitBEDocumentPlugIn_Load;
        }

        /// <summary>
        /// Prüft die Lizenz für das Modul. Genutzt wird ein Release-Modul, das zur aktuellen Plugin-Version die Lizenzen validiert.
        /// </summary>
        /// <returns>True wenn das Modul lizenziert ist, ansonsten False.</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly callingPlugin = this.GetType().Assembly;
            // FirstOrDefault returns null when the assembly carries no product attribute, so
            // reading Product then throws instead of returning false.
            string productName = callingPlugin.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // Title is null when the product manager does not know this product name; that null is
            // passed on to the license check as the version.
            string productVersion = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(callingPlugin, productVersion, Resources.genModulName, true, true);
        }

        /// <summary>
        /// Event welches zur Behandlung beim Laden des Dokuments ausgelöst wird, verbindet z.B. die Events, welche beim Speichern eines Jobs geworfen werden.
        /// </summary>
        /// <param name="sender">Event-Provider</param>
        /// <param name="e">Event-Parameter</param>
        private void CantonsKitBEDocumentPlugIn_Load(object sender, EventArgs e)
        {
            // Under the plain Kantonskit product the save check is never wired, so this extension
            // only acts in other products.
            if (ProductInfo.CurrentlyRunning == Product.Kantonskit)
                return;

            AddJobStateChangeEvents();
        }

        /// <summary>
        /// Funktion, welche die Funktion zum DB-seitigen Auswirf von Events verbindet (JobStateChange)
        /// </summary>
        private void AddJobStateChangeEvents()
        {
            // The handler stays attached for the life of the connection; it is never removed here.
            Document.Connection.JobStateChanging += Connection_JobStateChanging;
        }

        /// <summary>
        /// Event, welches beim JobStateChanging ausgelöst wird.
        /// </summary>
        /// <param name="sender">Event-Provider</param>
        /// <param name="e">Event-Parameter</param>
        private void Connection_JobStateChanging(object sender, JobStateCancelEventArgs e)
        {
            // Only the transition from an open state to Saved triggers the check; other state
            // changes pass through untouched.
            if (JobStateChecker.IsJobStateInOpen(e.Job) && e.NewState.ID == JobState.IDs.Saved) //Job Open -> Job Saved
                CheckAreaRegister(e.Job);
        }

        /// <summary>
        /// Funktion zum testen der Area-Register je Immo der Parzelle, welche durch den Job gelöscht werden
        /// </summary>
        /// <param name="job">Zu prüfender Job</param>
        private void CheckAreaRegister(Job job)
        {
            ILog logger = LogManager.GetLogger(this.GetType());
            // Jobs whose perimeters do not use the parcel topology skip the check entirely, before
            // any feature query runs.
            if (!JobPerimeterContainsRealEstateTopology(job))
                return;

            // This throws when the job has no default perimeter, and the exception escapes into
            // the state change handler.
            FeatureList jobPropertiesInside = GetPropertiesInJob(job);

            // The dialog only appears when at least one parcel inside still holds a value; an
            // empty list or all-null values skip it.
            if (jobPropertiesInside.Any(elem => !elem.Attributes["AREA_REGISTER"].IsDBNull))
            {
                if (Application.ConfirmBox(string.Format(Properties.Resources.JobAreaRegisterSetNullConfirmMessage, job.Name), Properties.Resources.genModulName))
                {
                    // Values are cleared in memory first and written back in one batch update for
                    // the whole list.
                    jobPropertiesInside.ForEach(elem => elem.Attributes["AREA_REGISTER"].Value = null);
                    Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE"].UpdateFeatures(jobPropertiesInside, false);
                }
                else
                {
                    // Declining leaves the values as they are and only shows an information
                    // message.
                    Application.MessageBox(string.Format(Properties.Resources.JobAreaRegisterCheckSuccessMessage, job.Name), Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Prüft, ob der Job einen Perimeter auf der Topologie der Liegenschaften hat
        /// </summary>
        /// <param name="job">Der zu prüfende Job</param>
        /// <returns>True wenn ein Job-Perimeter die Liegenschafts-Topologie verwendet, ansonsten False.</returns>
        private bool JobPerimeterContainsRealEstateTopology(Job job)
        {
            long topologyIdRealEstate;
            try
            {
                // A missing topology throws here and is treated as "no parcel topology", so
                // databases without it are not blocked.
                topologyIdRealEstate = Document.Connection.Topologies["LM_REAL_ESTATE"].ID;
            }
            catch
            {
                return false;
            }
            bool isContainedRealEstateTopology = job.GetJobPerimeters().Any(elem => elem.TopologyID == topologyIdRealEstate);

            return isContainedRealEstateTopology;
        }

        /// <summary>
        /// Liefert die Flächen innerhalb  des Job-Perimeter
        /// </summary>
        /// <param name="job">Der zu prüfende Job</param>
        /// <returns>Die Parzellen innerhalb des Job-Perimeter</returns>
        public FeatureList GetPropertiesInJob(Job job)
        {
            // Only the default perimeter is used, although the topology test above looks at all
            // perimeters of the job.
            Geometry jobPerimeterGeom = job.GetJobPerimeter(PerimeterType.DEFAULT)?.Geometry;

            if (jobPerimeterGeom is null)
                throw new ApplicationException(string.Format(Properties.Resources.JobHasNoPerimeter, job.Name));

            FeatureClass propertyFeatureClass = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE"];
            // The "inside" mask returns only parcels lying within the perimeter geometry, not
            // those merely touching or crossing it.
            return propertyFeatureClass.GetFeatures(false, Spatial_Mask.GetStruct("inside"), jobPerimeterGeom);
        }
    }
}
