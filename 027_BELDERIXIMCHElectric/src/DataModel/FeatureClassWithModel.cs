/*
 * Pairs each electric feature class name with the name of its model feature class, and
 * GetAllFeatureClassWithModel lists every such pair for the module. Instances are fixed once
 * built, since both properties have private setters. The list is an iterator, so pairs are created
 * lazily and afresh on each enumeration. The pairs for EL_ADMIN_AREA, EL_ARRESTOR and
 * EL_CONDUCTOR_HOLD are the same ones DataModelUpdater.UpdateFeatureClassModelClass links on the
 * database.
 */
using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    /// <summary>
    /// Stores the base and model FeatureClass name.
    /// </summary>
    public sealed class FeatureClassWithModel
    {
        /// <summary>
        /// Initializes a new FeatureClassWithModel with values.
        /// </summary>
        /// <param name="featureClassName">The FeatureClass base name.</param>
        /// <param name="modelFeatureClassName">The FeatureClass model name.</param>
        public FeatureClassWithModel(string featureClassName, string modelFeatureClassName)
        {
            // Values are stored as given; null or empty names are not checked here.
            FeatureClassName = featureClassName;
            ModelFeatureClassName = modelFeatureClassName;
        }
        /// <summary>
        /// Gets the FeatureClass name.
        /// </summary>
        public string FeatureClassName { get; private set; }

        /// <summary>
        /// Gets the ModelFeatureClass name.
        /// </summary>
        public string ModelFeatureClassName { get; private set; }

        /// <summary>
        /// Gets all FeatureClassWithModel from Electric-Module 
        /// </summary>
        public static IEnumerable<FeatureClassWithModel> GetAllFeatureClassWithModel()     
        {
            // Nothing is built until a caller enumerates, and each pass yields new objects, which
            // as the class does not override Equals compare unequal by reference to those from an
            // earlier pass.
            yield return new FeatureClassWithModel("EL_ADMIN_AREA", "EL_ADMIN_AREA_MODEL");
            yield return new FeatureClassWithModel("EL_ANCHOR_STRUCT", "EL_ANCHOR_STRUCT_MODEL");
            // Model names do not always follow base name plus _MODEL; here DEVICE is cut to DEV,
            // so a model name must be read from this list rather than derived.
            yield return new FeatureClassWithModel("EL_ATTACHMENT_DEVICE", "EL_ATTACHMENT_DEV_MODEL");           
            // Order follows these statements, not a sort, as EL_ATTACHMENT_DEVICE before
            // EL_ARRESTOR shows; a caller needing sorted output has to sort it.
            yield return new FeatureClassWithModel("EL_ARRESTOR", "EL_ARRESTOR_MODEL");
            yield return new FeatureClassWithModel("EL_BREAKER", "EL_BREAKER_MODEL");
            yield return new FeatureClassWithModel("EL_BUS_BAR", "EL_BUS_BAR_MODEL");
            yield return new FeatureClassWithModel("EL_CAPACITOR", "EL_CAPACITOR_MODEL");
            yield return new FeatureClassWithModel("EL_CONDUCTOR", "EL_CONDUCTOR_MODEL");
            // This is the pair that DataModelUpdater links and that StructureUpdatePlugIn also
            // sets after its version 6.0.0 update.
            yield return new FeatureClassWithModel("EL_CONDUCTOR_HOLD", "EL_COND_HOLD_MODEL");
            yield return new FeatureClassWithModel("EL_CONNECTOR", "EL_CONNECTOR_MODEL");
            // Another shortened model name: CURRENT becomes CRT.
            yield return new FeatureClassWithModel("EL_CURRENT_REGULATOR", "EL_CRT_REGULATOR_MODEL");
            yield return new FeatureClassWithModel("EL_DUCT", "EL_DUCT_MODEL");
            yield return new FeatureClassWithModel("EL_FAULT_THROWER", "EL_FAULT_THROWER_MODEL");
            yield return new FeatureClassWithModel("EL_FEEDER", "EL_FEEDER_MODEL");
            yield return new FeatureClassWithModel("EL_FEEDER_PILLAR", "EL_FEEDER_PILLAR_MODEL");
            yield return new FeatureClassWithModel("EL_FUSE", "EL_FUSE_MODEL");
            yield return new FeatureClassWithModel("EL_FUSE_BANK", "EL_FUSE_BANK_MODEL");
            yield return new FeatureClassWithModel("EL_GENERATOR", "EL_GENERATOR_MODEL");
            yield return new FeatureClassWithModel("EL_GROUND", "EL_GROUND_MODEL");
            yield return new FeatureClassWithModel("EL_ISOLATOR", "EL_ISOLATOR_MODEL");
            yield return new FeatureClassWithModel("EL_JUNCTION", "EL_JUNCTION_MODEL");
            yield return new FeatureClassWithModel("EL_KEYACCESS_POINT", "EL_KEYACCESS_POINT_MODEL");
            yield return new FeatureClassWithModel("EL_LAMP", "EL_LAMP_MODEL");
            // EL_LIGHT_MODEL is the model class whose POWER attribute DataModelUpdater removes.
            yield return new FeatureClassWithModel("EL_LIGHT", "EL_LIGHT_MODEL");
            yield return new FeatureClassWithModel("EL_LIGHTNING_ARRESTER", "EL_LIGHTNING_ARRE_MODEL");
            yield return new FeatureClassWithModel("EL_LINK_BOX", "EL_LINK_BOX_MODEL");
            yield return new FeatureClassWithModel("EL_LUMINAIRE", "EL_LUMINAIRE_MODEL");
            yield return new FeatureClassWithModel("EL_LV_BOARD", "EL_LV_BOARD_MODEL");
            yield return new FeatureClassWithModel("EL_MANHOLE", "EL_MANHOLE_MODEL");
            yield return new FeatureClassWithModel("EL_MARKER", "EL_MARKER_MODEL");
            yield return new FeatureClassWithModel("EL_METER", "EL_METER_MODEL");
            yield return new FeatureClassWithModel("EL_MINOR_CONSUMER", "EL_MINOR_CONSUMER_MODEL");
            yield return new FeatureClassWithModel("EL_MOTOR", "EL_MOTOR_MODEL");
            yield return new FeatureClassWithModel("EL_PAD", "EL_PAD_MODEL");
            yield return new FeatureClassWithModel("EL_POLE", "EL_POLE_MODEL");
            yield return new FeatureClassWithModel("EL_RECLOSER", "EL_RECLOSER_MODEL");
            yield return new FeatureClassWithModel("EL_REGULATOR", "EL_REGULATOR_MODEL");
            yield return new FeatureClassWithModel("EL_RISER", "EL_RISER_MODEL");
            // Like EL_LIGHTNING_ARRE_MODEL, EL_SERVICE_PT_MODEL and EL_TS_BANK_MODEL, this model
            // name is abbreviated rather than built from the full base name.
            yield return new FeatureClassWithModel("EL_SECONDARY_RELAY", "EL_SEC_RELAY_MODEL");
            yield return new FeatureClassWithModel("EL_SECTIONALIZER", "EL_SECTIONALIZER_MODEL");
            yield return new FeatureClassWithModel("EL_SEGMENT", "EL_SEGMENT_MODEL");
            yield return new FeatureClassWithModel("EL_SERVICE_POINT", "EL_SERVICE_PT_MODEL");
            yield return new FeatureClassWithModel("EL_SLEEVE", "EL_SLEEVE_MODEL");
            yield return new FeatureClassWithModel("EL_SUBSTATION", "EL_SUBSTATION_MODEL");
            yield return new FeatureClassWithModel("EL_SWITCH", "EL_SWITCH_MODEL");
            yield return new FeatureClassWithModel("EL_TERMINATION", "EL_TERMINATION_MODEL");
            yield return new FeatureClassWithModel("EL_TOWER", "EL_TOWER_MODEL");
            yield return new FeatureClassWithModel("EL_TRAFO_STATION", "EL_TRAFO_STATION_MODEL");
            yield return new FeatureClassWithModel("EL_TRANSFORMER", "EL_TRANSFORMER_MODEL");
            yield return new FeatureClassWithModel("EL_TRANSFORMER_BANK", "EL_TS_BANK_MODEL");
            // EL_VAULT ends the sequence, which yields 51 pairs in all.
            yield return new FeatureClassWithModel("EL_VAULT", "EL_VAULT_MODEL");            
        } 
    }
}
