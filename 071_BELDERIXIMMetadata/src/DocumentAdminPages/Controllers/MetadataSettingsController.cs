/*
 * Builds the trees behind the document admin page where feature classes are switched on for
 * metadata, and writes those choices back. LoadMetadataItems reads the enabled class IDs through
 * MetadataController and then fills four lists of MetadataTopic and MetadataFeatureClass nodes.
 * Intersection classes come first, and their IDs are then excluded from the object, label and view
 * trees so a class is listed only once. SaveSettings flattens the trees and stores each enabled
 * class through MdSettings, adding feature rules for it. The item lists stay null until
 * LoadMetadataItems has run, and SaveSettings reads them.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.DbTables;
using BELDERIX.IM.Metadata.DocumentAdminPages.Models;
using BELDERIX.IM.Metadata.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Metadata.DocumentAdminPages.Controllers
{
    internal sealed class MetadataSettingsController
    {
        /// <summary>
        /// A topic with this name is removed from Topics, so it never becomes a root of the trees.
        /// </summary>
        private const string TOPICMETADATANAME = "MD_METADATA";
        internal List<Topic> Topics { get; private set; }
        internal List<IMetadataItem> MetadataObjectClassItems { get; private set; }
        internal List<IMetadataItem> MetadataLabelClassItems { get; private set; }
        internal List<IMetadataItem> MetadataIntersectionItems { get; private set; }
        internal List<IMetadataItem> MetadataViewItems { get; private set; }
        private Autodesk.Map.IM.Forms.Document document;
        private ILog logger;

        public MetadataSettingsController(Autodesk.Map.IM.Forms.Document document, ILog logger)
        {
            this.document = document;
            this.logger = logger;
        }

        #region load MetadataItem methods
        internal void LoadMetadataItems()
        {
            MetadataObjectClassItems = new List<IMetadataItem>();
            MetadataLabelClassItems = new List<IMetadataItem>();
            MetadataIntersectionItems = new List<IMetadataItem>();
            MetadataViewItems = new List<IMetadataItem>();

            MetadataController metadataController = new MetadataController(document.Connection);
            // get metadata enabled featureclassids
            List<long> metadataEnabledFeatureClassIds = metadataController.GetMetadataEnabledFeatureClassIds();
           
            // Sorting happens before filtering, so Topics keeps caption order. The name filter
            // applies only to this list, while deeper levels are read from each topic's
            // ChildTopics.
            Topics = document
                .Connection
                .Topics
                .OrderBy(t => t.Caption)
                .ToList()
                .FindAll((Topic t) => t.Name != TOPICMETADATANAME);

            // This must run first, because the IDs it collects at every depth of the intersection
            // tree become the ignore list for the three loaders below.
            LoadIntersectionClasses(metadataEnabledFeatureClassIds);
            List<long> featureClassIdsFlatIntersection = GetFeatureClasseIdsFlat(MetadataIntersectionItems);

            LoadObjectClasses(metadataEnabledFeatureClassIds, featureClassIdsFlatIntersection);
            LoadLabelClasses(metadataEnabledFeatureClassIds, featureClassIdsFlatIntersection);
            LoadViews(metadataEnabledFeatureClassIds, featureClassIdsFlatIntersection);
        }

        private void LoadIntersectionClasses(List<long> metadataEnabledFeatureClassIds)
        {
            logger?.Debug(Resources.LoadIntersectionsLogMessage);
            // Intersection classes are not grouped by topic. With the always-true filter and a
            // null parent below, each class whose ParentFeatureClass is null becomes a root, and
            // its child classes are nested beneath it.
            List<FeatureClass> intersectionClasses = document
               .Connection
               .Intersections
               .Select(elem => elem.IntersectionFeatureClass)
               .IgnoreNullItems()
               .ToList();
            // no filter
            MetadataIntersectionItems = GetMetadataItemsFromFeatureClasses(metadataEnabledFeatureClassIds, intersectionClasses, (FeatureClass elem) => true, null);
        }

        /// <summary>
        /// Loads the object classes recursive from the topic settings
        /// </summary>
        /// <param name="featureClassIdsToIgnore">List or featureclass FIDs who should be ignored</param>
        /// <param name="metadataEnabledFeatureClasses">List or featureclass object FIDs who are enabled</param>
        private void LoadObjectClasses(List<long> metadataEnabledFeatureClasses, List<long> featureClassIdsToIgnore)
        {
            logger?.Debug(Resources.LoadObjectClassesLogMessage);
            // Only object classes
            Func<FeatureClass, bool> filter = (FeatureClass elem) => elem.IsTable && elem.Type != FeatureClassType.ntNetworkLabel && !featureClassIdsToIgnore.Contains(elem.ID);
            // Object classes are built nested because flat is false, so a child class appears
            // under its parent class, and a child that fails the filter is dropped together with
            // its whole subtree.
            MetadataObjectClassItems = GetMetadataItemsFromTopics(metadataEnabledFeatureClasses, Topics, filter, null);
        }

       
        private void LoadLabelClasses(List<long> metadataEnabledFeatureClasses, List<long> featureClassIdsToIgnore)
        {
            logger?.Debug(Resources.LoadLabelClassesLogMessage);
            Func<FeatureClass, bool> filter = (FeatureClass elem) => elem.Type == FeatureClassType.ntNetworkLabel && !featureClassIdsToIgnore.Contains(elem.ID);
            // Passing flat as true lists every matching class of a topic directly under that
            // topic, whatever its ParentFeatureClass, with no nesting.
            MetadataLabelClassItems = GetMetadataItemsFromTopics(metadataEnabledFeatureClasses, Topics, filter, null, true);
        }

     
        private void LoadViews(List<long> metadataEnabledFeatureClasses, List<long> featureClassIdsToIgnore)
        {
            logger?.Debug(Resources.LoadViewsLogMessage);
            // Any class that is not a table and not an intersection class ends up here, and like
            // the labels the result is flat.
            Func<FeatureClass, bool> filter = (FeatureClass elem) => !elem.IsTable && !featureClassIdsToIgnore.Contains(elem.ID); ;
            MetadataViewItems = GetMetadataItemsFromTopics(metadataEnabledFeatureClasses, Topics, filter, null, true);
        }

        /// <summary>
        /// Builds metadataItems recursively from a given list of featureclasses
        /// </summary>
        /// <param name="metadataEnabledFeatureClassIds"></param>
        /// <param name="featureClasses"></param>
        /// <param name="featureClassFilter"></param>
        /// <param name="parent"></param>
        /// <param name="flat">if true the childitems will not be added</param>
        /// <returns></returns>
        private List<IMetadataItem> GetMetadataItemsFromFeatureClasses(List<long> metadataEnabledFeatureClassIds, IList<FeatureClass> featureClasses, Func<FeatureClass, bool> featureClassFilter, FeatureClass parent, bool flat = false)
        {
            if(featureClasses.Count == 0)
            {
                return new List<IMetadataItem>();
            }
            
            List<IMetadataItem> metadataItems = new List<IMetadataItem>();
            IOrderedEnumerable<FeatureClass> filteredClasses = featureClasses.Where(featureClassFilter).OrderBy((FeatureClass elem) => elem.Caption);

            foreach (FeatureClass currentFeatureClass in filteredClasses)
            {
                // With flat false, only classes whose ParentFeatureClass equals parent are taken.
                // At the top level, where parent is null, child classes are skipped and come back
                // through the recursion on ChildFeatureClasses. With flat true the parent check is
                // bypassed.
                if (currentFeatureClass.ParentFeatureClass == parent || flat)
                {
                    // Enabled reflects the stored settings: with enabled IDs {12, 40}, a class
                    // with ID 12 starts checked and a class with ID 13 starts unchecked.
                    MetadataFeatureClass metadataFeatureClass = new MetadataFeatureClass(currentFeatureClass)
                    {
                        Enabled = metadataEnabledFeatureClassIds.Contains(currentFeatureClass.ID)
                    };
                    if (!flat)
                    {
                        metadataFeatureClass.ChildItems = GetMetadataItemsFromFeatureClasses(metadataEnabledFeatureClassIds, currentFeatureClass.ChildFeatureClasses, featureClassFilter, currentFeatureClass);

                    }
                    metadataItems.Add(metadataFeatureClass);
                }
            }
            return metadataItems;
        }

        /// <summary>
        /// Builds MetadataItems recursively from a list of given topics
        /// </summary>
        /// <param name="metadataEnabledFeatureClassIds"></param>
        /// <param name="topics"></param>
        /// <param name="featureClassFilter"></param>
        /// <param name="parent"></param>
        /// <param name="flat">if true the childitems are not added</param>
        /// <returns></returns>
        private List<IMetadataItem> GetMetadataItemsFromTopics(List<long> metadataEnabledFeatureClassIds, ICollection<Topic> topics, Func<FeatureClass, bool> featureClassFilter, Topic parent, bool flat = false)
        {
            if (topics.Count == 0)
            {
                return new List<IMetadataItem>();
            }

            List<IMetadataItem> metadataItems = new List<IMetadataItem>();
            // At the top call, topics holds every topic, and the ParentTopic check below keeps
            // only the roots (parent null). Recursive calls pass a topic's ChildTopics instead.
            IOrderedEnumerable<Topic> filteredTopics = topics.OrderBy((Topic elem) => elem.Caption);

            foreach (Topic currentTopic in filteredTopics)
            {
                if (currentTopic.ParentTopic == parent)
                {
                    MetadataTopic metadataTopic = new MetadataTopic(currentTopic)
                    {
                        ChildItems = GetMetadataItemsFromTopics(metadataEnabledFeatureClassIds, currentTopic.ChildTopics, featureClassFilter, currentTopic)
                    };
                    // Feature classes are added after the subtopics in ChildItems. They are
                    // matched against a null parent, so in nested mode only the topic's top-level
                    // classes start a branch.
                    metadataTopic.ChildItems.AddRange(GetMetadataItemsFromFeatureClasses(metadataEnabledFeatureClassIds, currentTopic.FeatureClasses, featureClassFilter, null, flat));

                    // A topic with no matching class anywhere beneath it is dropped, so empty
                    // branches never reach the tree view.
                    if (metadataTopic.ChildItems.Any())
                    {
                        metadataItems.Add(metadataTopic);
                    }
                }
            }
            return metadataItems;
        }
        #endregion

        /// <summary>
        /// Saves the activated featureclasses to the database
        /// </summary>
        /// <returns>True if successful and false if it fails</returns>
        internal bool SaveSettings()
        {
            // Object classes must be saved first: passing true clears every MdSettings row before
            // re-adding, so saving labels or intersections earlier would erase them.
            bool objectClassesSaveResult = SaveMetadataSettings(MetadataObjectClassItems,true);
            if (objectClassesSaveResult)
            {
                logger?.Info(string.Format(Resources.SavedMetadataLogMessage, Resources.DocumentAdminPageMetadataSettings_Treeview_ObjectClassTopicName));
            }
            else
            {
                logger?.Error(string.Format(Resources.ErrorSavingMetadata, Resources.DocumentAdminPageMetadataSettings_Treeview_ObjectClassTopicName));
            }
            bool labelClassesSaveResult = SaveMetadataSettings(MetadataLabelClassItems, false);
            if (labelClassesSaveResult)
            {
                logger?.Info(string.Format(Resources.SavedMetadataLogMessage, Resources.DocumentAdminPageMetadataSettings_Treeview_LabelClassTopicName));
            }
            else
            {
                logger?.Error(string.Format(Resources.ErrorSavingMetadata, Resources.DocumentAdminPageMetadataSettings_Treeview_LabelClassTopicName));
            }

            bool intersectionClassesSaveResult = SaveMetadataSettings(MetadataIntersectionItems, false);
            if (intersectionClassesSaveResult)
            {
                logger?.Info(string.Format(Resources.SavedMetadataLogMessage, Resources.DocumentAdminPageMetadataSettings_Treeview_IntersectionTopicName));
            }
            else
            {
                logger?.Error(string.Format(Resources.ErrorSavingMetadata, Resources.DocumentAdminPageMetadataSettings_Treeview_IntersectionTopicName));
            }

            // Each category is saved and logged even if an earlier one failed, and the result is
            // true only when all three succeed.
            return objectClassesSaveResult && labelClassesSaveResult && intersectionClassesSaveResult;
        }

        private bool SaveMetadataSettings(List<IMetadataItem> metadataItems, bool removeAllEntries)
        {
            bool needSettingsUpdate = false;
            try
            {
                FeatureRulesController featureRulesController = new FeatureRulesController();
                long dbActiveCount = 0;
                long dbDisabledCount = 0;
                // Deleting all rows also disables the feature rule when the delete reports
                // success. Both counters then start at zero.
                if (removeAllEntries)
                {
                    if (MdSettings.DeleteAll(document.Connection))
                    {
                        featureRulesController.DisableFeatureRule(document.Connection);
                    }
                }
                else
                {
                    // Without a reset, both counters start at the current row count, so the check
                    // below compares only the new additions. With 5 rows stored and 3 enabled
                    // items all added, 8 equals 3 + 5 and true is returned. If one Add returns
                    // null, the count reaches only 7 and false is returned.
                    dbDisabledCount = MdSettings.GetCount(document.Connection);
                    dbActiveCount = dbDisabledCount;
                }

                List<MetadataFeatureClass> metadataFeatureClasses = GetMetadataFeatureClassesFlat(metadataItems);
                int selectedMetadataCount = metadataFeatureClasses.FindAll(m => m.Enabled).Count;
                foreach (MetadataFeatureClass m in metadataFeatureClasses)
                {
                    if (m.Enabled == true)
                    {
                        // A null result skips the feature rules and the count, which makes the
                        // check below fail.
                        var metadataSetting = MdSettings.Add(m.Id, document.Connection);
                        if (metadataSetting != null)
                        {
                            featureRulesController.AddFeatureRules(document.Connection, metadataSetting.FeatureClassId);
                            dbActiveCount += 1;
                        }

                    }
                  
                }
                if (dbActiveCount == selectedMetadataCount + dbDisabledCount)
                {
                    needSettingsUpdate = true;
                }
                return needSettingsUpdate;
            }
            catch
            {
                // Any exception while deleting, adding or creating rules ends this category's save
                // with false.
                return false;
            }

        }
       
        private List<MetadataFeatureClass> GetMetadataFeatureClassesFlat(List<IMetadataItem> metadataItems)
        {
            List<MetadataFeatureClass> featureClasses = new List<MetadataFeatureClass>();
            foreach (IMetadataItem item in metadataItems)
            {
                // Descendants are collected depth first, before the items of the current level. A
                // null ChildItems is treated as having no children.
                if (item.ChildItems?.Count > 0)
                {
                    featureClasses.AddRange(GetMetadataFeatureClassesFlat(item.ChildItems));
                }
            }

            // OfType drops the MetadataTopic nodes, so only feature classes are returned, whether
            // they are enabled or not.
            featureClasses.AddRange(metadataItems.OfType<MetadataFeatureClass>().ToList());
            return featureClasses;
        }

        private List<long> GetFeatureClasseIdsFlat(List<IMetadataItem> metadataItems)
        {
            List<long> featureClassIds = new List<long>();
            foreach (IMetadataItem item in metadataItems)
            {
                if (item.ChildItems?.Count > 0)
                {
                    featureClassIds.AddRange(GetFeatureClasseIdsFlat(item.ChildItems));
                }
            }
            // This is the same depth-first walk as GetMetadataFeatureClassesFlat but returns IDs
            // only, and topic nodes contribute none.
            featureClassIds.AddRange(metadataItems.OfType<MetadataFeatureClass>().Select(elem => elem.Id).ToList());
            return featureClassIds;
        }

        internal string GetIndustryModelName()
        {
           return document.Connection.DocumentName;
        }
    }
}
