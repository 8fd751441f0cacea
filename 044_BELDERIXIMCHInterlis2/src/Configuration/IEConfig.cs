/*
 * Declares export, delete and import operations for IE configurations. Each operation reports
 * success as a bool and passes errorText by reference, so an implementation can hand back a
 * message. Export and Delete each come in three overloads, which take the model as a string, as a
 * string passed by reference, or as an IliModel record.
 */
using System;
using BELDERIX.IM.CH.Interlis2.Interface;
using BELDERIX.IM.CH.Interlis2.DbTables;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataReaders;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Collections;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Interlis2.ILIDataType;


namespace BELDERIX.IM.CH.Interlis2.Configuration
{
    public interface IEConfig
    {
        /// ------------------------------------------------------------
        /// 
        /// Export
        /// 
        /// <summary>
        /// </summary>
        /// <param name="modelNameCaption"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        #region Export

        bool Export(String modelNameCaption, string fileName, bool replaceFile, ref String errorText);

        /// ------------------------------------------------------------
        /// 
        /// Export
        /// 
        /// <summary>
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        bool Export(ref String modelName, string fileName, bool replaceFile, ref String errorText);

        /// <summary>
        /// All three Export overloads take fileName and replaceFile; this one takes the model
        /// record in place of a string.
        /// </summary>
        bool Export(IliModel iliModel, string fileName, bool replaceFile, ref string errorText);

        #endregion

        /// ------------------------------------------------------------
        /// 
        /// Delete
        /// 
        /// <summary>
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------

        #region Delete

        bool Delete(String modelNameCaption, ref String errorText);

        /// ------------------------------------------------------------
        /// 
        /// Delete
        /// 
        /// <summary>
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        bool Delete(ref String modelName, ref String errorText);

        /// <summary>
        /// Delete takes no file name, only the model as a string, as a string by reference, or as
        /// this record.
        /// </summary>
        bool Delete(IliModel iliModel, ref string errorText);
        #endregion


        /// ------------------------------------------------------------
        /// 
        /// Import
        /// 
        /// <summary>
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="replaceModel"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        #region Import

        bool Import(String fileName, bool replaceModel, ref String errorText);

        #endregion


    }
}
