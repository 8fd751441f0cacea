/*
 * Switches selected domain entries of the data model on or off, as part of updating it to version
 * 25.0.0. SetVersion checks its argument, then hands the update helper's TBConnection to
 * UpdateDomain once for each fixed (domain name, key, active flag) triple. UpdateDomain looks up
 * the domain and the entry, and quietly skips either one when it is missing. For an entry that is
 * found, it sets Active and then calls the entry's Update. Each triple is handled on its own, so
 * no call depends on an earlier one.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.ZH.Kantonskit.DataModel
{
   /// <summary>
   /// Helper class to update the data model from an older version to version 25.0.0
   /// </summary>
   internal static class Version250000
   {
      /// <summary>
      /// Called for every target data model found in the update information resource
      /// </summary>
      internal static void SetVersion(DocumentStructure updateHelper)
      {
         // The check comes before any use of TBConnection, so a null helper throws before any
         // domain entry is touched.
         if (updateHelper == null)
            throw new ArgumentNullException("updateHelper");

         // The third argument is the new Active value: true turns an entry on and false turns it
         // off. No domain and key pair appears twice in this list, so the order of the calls does
         // not change the result. For example, LM_CP_PCP_MARK_TBD keys 1 and 10001 both end up
         // inactive.
         UpdateDomain("LM_CP_PCP_CATEGORY_TBD", 7, true, updateHelper.TBConnection);
         UpdateDomain("LM_CP_PCP_MARK_TBD", 1, false, updateHelper.TBConnection);
         UpdateDomain("LM_CP_PCP_MARK_TBD", 10001, false, updateHelper.TBConnection);
         UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 4, false, updateHelper.TBConnection);
         UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 5, false, updateHelper.TBConnection);
         UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 9, false, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 10, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 11, false, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 12, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 13, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 14, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 2, false, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 20, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 21, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 23, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 27, false, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 29, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 3, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 32, false, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 33, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 34, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 35, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 37, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 38, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 39, false, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 4, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 5, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 52, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 53, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 6, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 66, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 7, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 79, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 8, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 80, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 81, true, updateHelper.TBConnection);
         UpdateDomain("LM_LC_CATEGORY_TBD", 9, true, updateHelper.TBConnection);
         // Like LM_CP_PCP_MARK_TBD above, this domain has its keys 1 and 10001 both set inactive.
         UpdateDomain("LM_OW_POINT_MARK_TBD", 1, false, updateHelper.TBConnection);
         UpdateDomain("LM_OW_POINT_MARK_TBD", 10001, false, updateHelper.TBConnection);
         UpdateDomain("LM_PI_LINETYPE_TBD", 10000, false, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 101, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 102, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 103, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 104, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 13, false, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 2, false, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 39, false, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 4, false, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 61, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 64, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 66, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 69, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 71, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 72, true, updateHelper.TBConnection);
         UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 73, true, updateHelper.TBConnection);
      }

      /// <summary>
      /// Sets the Active flag of one entry, found by domain name and numeric key, through the given
      /// connection; it returns nothing and does not report whether an entry was found.
      /// </summary>
      private static void UpdateDomain(string domainName, long key, bool active, Autodesk.Map.IM.Data.TBConnection connection)
      {
         // A data model that lacks this domain is left unchanged instead of failing, so the same
         // list can be run against models that hold only some of these domains.
         if (!connection.Domains.Contains(domainName)) return;
   
         Autodesk.Map.IM.Data.Domain dom = connection.Domains[domainName];
   
         // The same applies to a key that does not exist in the domain: the call returns without
         // changing anything.
         if (!dom.Entries.Contains(key)) return;
   
         Autodesk.Map.IM.Data.DomainEntry de = dom.Entries[key];
   
         // The flag is assigned even when it already has this value, so every entry that is found
         // goes through Update.
         de.Active = active;
   
         // Update is called on the entry right after its flag is set, once per matched entry, so
         // each change is handled separately and not in one batch.
         de.Update();
      }
   }
}
