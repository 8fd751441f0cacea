/*
 * Merges a Software entry into a list: an entry that is not yet present is appended, and an entry
 * already present has its version filled in only when that version was still the unknown marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.API.Core.Products;


namespace BELDERIX.IM.API.Extensions
{
    internal static class ListExtensions
    {
        internal static void AddOrUpdate(this List<Software> thisObj, Software objToAdd)
        {
            if (!thisObj.Contains(objToAdd))
            {
                thisObj.Add(objToAdd);
                return;
            }

            var existingSoftware = thisObj.Find(s => s == objToAdd);
            // Only an unknown version is replaced. For example, unknown becomes "2.1", while a
            // known "1.0" stays as it is. An empty incoming version never overwrites.
            if (existingSoftware.Version == SoftwareList.UnknownVersionString &&
                !string.IsNullOrEmpty(objToAdd.Version) &&
                objToAdd.Version != SoftwareList.UnknownVersionString)
            {
                existingSoftware.Version = objToAdd.Version;
            }
        }
    }
}
