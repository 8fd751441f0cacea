/*
 * Supplies SQL that reads a duct's material and dimension, or a conductor's material and section,
 * for one feature id bound to :1. Each method gets a SQL builder for the connection and hands
 * BuildConcatExpression the query split at its two concatenation points. The final text therefore
 * depends on the builder's syntax for that database. The cross-section and segment variants
 * produce the same queries apart from whitespace.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Modules.Electric.Common.DAL;

namespace BELDERIX.IM.CH.Electric.DAL
{
    class CommonElectricDbSpecifics : IElectricDbSpecifics
    {
        public virtual string GetCrossSectionDuctSqlLabelText(Connection connection)
        {
            var sqlBuilder = Autodesk.Map.IM.Data.DAL.Factory.GetInstance(connection).CreateSqlBuilder(connection);
            // Only the first and last fragments carry the select and from parts. The joined result
            // selects material, a space and the dimension as one column.
            return (sqlBuilder.BuildConcatExpression("select mat.value ", " ' ' ", " d.dimension_1 from el_duct d, el_duct_material_tbd mat where d.fid = :1 and d.id_material = mat.id"));
        }

        public virtual string GetCrossSectionConductorSqlLabelText(Connection connection)
        {
            var sqlBuilder = Autodesk.Map.IM.Data.DAL.Factory.GetInstance(connection).CreateSqlBuilder(connection);
            return (sqlBuilder.BuildConcatExpression("select mat.value ", " ' ' ",
                    "sect.value from el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect\r\n                  where c.fid = :1 and c.id_material = mat.id and c.id_section = sect.id"));
        }

        public virtual string GetSegmentDuctSqlLabelText(Connection connection)
        {
            var sqlBuilder = Autodesk.Map.IM.Data.DAL.Factory.GetInstance(connection).CreateSqlBuilder(connection);
            return (sqlBuilder.BuildConcatExpression("select mat.value ", " ' ' ",
                    "d.dimension_1 from el_duct d, el_duct_material_tbd mat where d.fid = :1 and d.id_material = mat.id"));
        }

        public virtual string GetSegmentConductorSqlLabelText(Connection connection)
        {
            var sqlBuilder = Autodesk.Map.IM.Data.DAL.Factory.GetInstance(connection).CreateSqlBuilder(connection);
            return (sqlBuilder.BuildConcatExpression("select mat.value ", " ' ' ",
                    "sect.value from el_conductor c, el_conductor_material_tbd mat, el_conductor_section_tbd sect\r\n                where c.fid = :1 and c.id_material = mat.id and c.id_section = sect.id"));
        }
    }
}
