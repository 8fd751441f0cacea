// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Schema.ITable: a table or view of the
// document's database schema, which reads chosen columns as values of chosen types.
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data.DAL.Schema
{
    public interface ITable
    {
        string Name { get; }

        bool IsView { get; }

        /// <summary>The view's SELECT statement; null for a table.</summary>
        string ViewDefinition { get; }

        void Drop(bool cascade);

        /// <summary>The column of that name, or null.</summary>
        IAttribute GetAttribute(string name);

        IEnumerable<object[]> Select(KeyValuePair<IAttribute, Type>[] fields, string whereClause, ICollection<DataParameter> parameters);

        IEnumerable<object[]> Select(KeyValuePair<IAttribute, Type>[] fields, string whereClause, ICollection<DataParameter> parameters, CommandRewriter.OptimizationLevel optimizationLevel);
    }
}
