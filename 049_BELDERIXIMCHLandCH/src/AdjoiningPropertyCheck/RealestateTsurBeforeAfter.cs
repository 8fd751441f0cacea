using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.UI.UserControls;
using BELDERIX.IM.API.ProgressBar;
using System;
using System.Linq;
using BELDERIX.IM.CH.LandCH.Functions;
using BELDERIX.API.Core.Extensions;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.AdjoiningPropertyCheck
{
    /// <summary>
    /// Collects information of surfaces before and after re estimation
    /// </summary>
    internal class RealestateTsurBeforeAfter
    {
        /// <summary>
        /// Attribute names read from both the before and the after feature.
        /// </summary>
        private const string ATTR_NAME_AREA = "AREA";
        private const string ATTR_NAME_AREA_NOMINAL = "AREA_NOMINAL";

        /// <summary>
        /// Fid of TB_VM_REALESTATE_TSUR_BEFOR_AFTER_F feature
        /// </summary>
        internal long Fid { get; private set; }
        /// <summary>
        /// What is the area sized and rounded 3 digits before calculation
        /// </summary>
        internal double? AreaBefore { get; private set; }
        /// <summary>
        /// What is nominal area before calculation
        /// </summary>
        internal long? AreaNominalBefore { get; private set; }
        /// <summary>
        /// What is the area sized and rounded 3 digits after calculation
        /// </summary>
        internal double? AreaAfter { get; private set; }
        /// <summary>
        /// What is nominal area after calculation
        /// </summary>
        internal long? AreaNominalAfter { get; private set; }
        /// <summary>
        /// The real estate feature
        /// </summary>
        internal Feature Feature { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RealestateTsurBeforeAfter"/> class.
        /// </summary>
        /// <param name="featureRealestateTsurBefore">The tsur feature selected for re estimation on "before" source</param>
        public RealestateTsurBeforeAfter(Autodesk.Map.IM.Data.Feature featureRealestateTsurBefore)
        {
            // The FID is always the one from the before feature; SetRealestateTsurAfter does not
            // change it.
            this.Fid = featureRealestateTsurBefore.FID;
            // The area is rounded to 3 decimals; for example 123.45678 gives 123.457.
            this.AreaBefore = Math.Round(featureRealestateTsurBefore.Attributes[ATTR_NAME_AREA].ValueDouble, 3);
            this.AreaNominalBefore = featureRealestateTsurBefore.Attributes[ATTR_NAME_AREA_NOMINAL].ValueLong;
            this.Feature = featureRealestateTsurBefore;
        }

        /// <summary>
        /// Calculation of real estate could loose the link between them and need be reProcess, fog nominal value calculation
        /// </summary>
        /// <param name="featureRealestateTsurAfter"> The tsur feature selected for re estimation on "after" source</param>
        internal void SetRealestateTsurAfter(Autodesk.Map.IM.Data.Feature featureRealestateTsurAfter)
        {
            // Overwrites Feature as well, so after this call Feature refers to the after feature.
            this.AreaAfter = Math.Round(featureRealestateTsurAfter.Attributes[ATTR_NAME_AREA].ValueDouble, 3); ;
            this.AreaNominalAfter = featureRealestateTsurAfter.Attributes[ATTR_NAME_AREA_NOMINAL].ValueLong;
            this.Feature = featureRealestateTsurAfter;
        }

        /// <summary>
        /// Compares the changed of areas from before and after
        /// </summary>
        /// <returns>true it the area have been changed</returns>
        internal bool AreaChanged()
        {
            // A comparison with a missing side counts as no change, not as a difference.
            if (!(this.AreaBefore.HasValue) || !(this.AreaAfter.HasValue))
            {
                return false;
            }
            // Approximate equality keeps floating-point noise from counting as a change.
            return !((double)this.AreaBefore).IsApproximatelyEqual((double)this.AreaAfter);
        }

        /// <summary>
        /// Compares the changed of areas Nominal from before and after
        /// </summary>
        /// <returns>true it the area have been changed</returns>
        internal bool AreaNominalChanged()
        {
            if (!this.AreaNominalBefore.HasValue || !this.AreaNominalAfter.HasValue)
            {
                return false;
            }
            // Nominal areas are whole numbers and are compared exactly.
            return !(this.AreaNominalBefore == this.AreaNominalAfter);
        }

        /// <summary>
        /// Gets the node information for results in feature explorer tree: area before re estimation
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <returns>CustomNodeInformation object</returns>
        internal CustomNodeInformation GetNodeInformationBefore(string imageName = "")
        {
            // A missing value is formatted as empty text by string.Format rather than throwing.
            var result = new CustomNodeInformation()
            {
                Text = string.Format(Resources.RealestateTsurBeforeAfterSurfaceBefore, this.AreaNominalBefore, string.Format("{0:0.000}", this.AreaBefore)),
                ImageName = imageName,
            };
            return result;
        }

        /// <summary>
        /// Gets the node information for results in feature explorer tree: area after re estimation
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <returns>CustomNodeInformation object</returns>
        internal CustomNodeInformation GetNodeInformationAfter(string imageName = "")
        {
            var result = new CustomNodeInformation()
            {
                Text = string.Format(Resources.RealestateTsurBeforeAfterSurfaceAfter, this.AreaNominalAfter, string.Format("{0:0.000}", this.AreaAfter)),
                ImageName = imageName,
            };
            return result;
        }

        /// <summary>
        /// Gets the node information area: get the diff between area objects
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <returns>CustomNodeInformation object</returns>
        internal CustomNodeInformation GetNodeInformationDiff(string imageName = "")
        {
            // Both differences are computed as after minus before, so a shrinking area is
            // negative; for example 100.250 after 100.500 gives -0.250.
            var result = new CustomNodeInformation()
            {
                Text = string.Format(Resources.RealestateTsurBeforeAfterSurfaceDiff, this.GetDiffNominal(), this.GetDiff().ToString("0.000")),
                ImageName = imageName,
            };
            return result;
        }

        /// <summary>
        /// Returns 0 when either side is missing, which looks the same as no change.
        /// </summary>
        private long GetDiffNominal()
        {
            if (!this.AreaNominalBefore.HasValue || !this.AreaNominalAfter.HasValue)
            {
                return 0;
            }
            return this.AreaNominalAfter.Value - this.AreaNominalBefore.Value;
        }

        /// <summary>
        /// Returns 0 when either side is missing, which looks the same as no change.
        /// </summary>
        private double GetDiff()
        {
            if (!this.AreaBefore.HasValue || !this.AreaAfter.HasValue)
            {
                return 0.000;
            }
            return this.AreaAfter.Value - this.AreaBefore.Value;
        }

    }
}
