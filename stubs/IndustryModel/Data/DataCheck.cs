// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DataCheck: a data check of the document, a
// row of TB_DATA_CHECK (ID, PARENT_ID, NAME, CAPTION, DESCRIPTION, SQL_STATEMENT, ACTIVE). Its SQL
// statement selects the features it finds: each row the FID and the name of the feature class; a check
// without a statement (a group of checks) finds nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class DataCheck
    {
        private readonly TBConnection connection;

        internal DataCheck(TBConnection connection, long id)
        {
            this.connection = connection;
            ID = id;
        }

        /// <summary>A check read from the file or made by hand (its ID is the given one until the collection adds it).</summary>
        public DataCheck(TBConnection connection, long id, string name, string description, string dataCheckSqlStatement, long parentDataCheckID, bool withoutRLS, string moduleName, bool active)
            : this(connection, id)
        {
            Name = name;
            Description = description;
            DataCheckSqlStatement = dataCheckSqlStatement;
            ParentDataCheckID = parentDataCheckID;
            WithoutRLS = withoutRLS;
            ModuleName = moduleName;
            Active = active;
        }

        /// <summary>A new check of that name, active; DataChecks.Add gives it its ID.</summary>
        public DataCheck(TBConnection connection, string name)
            : this(connection, 0L)
        {
            Name = name;
            Active = true;
        }

        public long ID { get; internal set; }

        public long ParentDataCheckID { get; set; }

        public bool WithoutRLS { get; set; }

        public string ModuleName { get; set; }

        public bool HasParentDataCheck => ParentDataCheckID > 0;

        public string Name { get; internal set; }

        public string Caption { get; internal set; }

        public string Description { get; set; }

        public string DataCheckSqlStatement { get; set; }

        public bool Active { get; set; }

        /// <summary>The checks below this one; with recursive, their checks too.</summary>
        public ICollection<DataCheck> GetChildDataChecks(bool recursive)
        {
            var children = connection.DataChecks.Where(c => c.ParentDataCheckID == ID).ToList();
            return recursive ? children.SelectMany(c => new[] { c }.Concat(c.GetChildDataChecks(true))).ToList() : children;
        }

        /// <summary>Runs the check's statement: a result for each feature it selects.</summary>
        public ICollection<DataCheckResult> Execute()
        {
            var results = new List<DataCheckResult>();
            if (string.IsNullOrWhiteSpace(DataCheckSqlStatement))
            {
                return results;
            }
            using (var command = connection.CreateCommand())
            {
                command.CommandText = DataCheckSqlStatement;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var featureClass = connection.FeatureClasses[reader.GetString(1)] ?? throw new FeatureClassNotFoundException(reader.GetString(1));
                        results.Add(new DataCheckResult(featureClass, reader.GetInt64(0)));
                    }
                }
            }
            return results;
        }

        public override string ToString() => Name;
    }
}
