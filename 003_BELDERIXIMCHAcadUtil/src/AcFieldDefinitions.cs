namespace BELDERIX.IM.CH.AcadUtil
{
    using System.Collections.Generic;

    using Autodesk.Gis.Map.ObjectData;
    using Autodesk.Gis.Map.Constants;

    /// <summary>
    /// Sammelt die Felder einer Objekttabelle (Name, Beschreibung, Typ) und erstellt daraus die
    /// Felddefinitionen für AcODTable.AddTable.
    /// </summary>
    public class AcFieldDefinitions
    {
        private readonly List<(string Name, string Description, DataType Type)> fields = new List<(string, string, DataType)>();

        public void AddField(string name, string description, DataType type)
        {
            fields.Add((name, description, type));
        }

        /// <summary>
        /// Die Felddefinitionen in der Reihenfolge der Felder; Zahlenfelder haben den Vorgabewert 0,
        /// die anderen einen leeren Text.
        /// </summary>
        public FieldDefinitions Create()
        {
            FieldDefinitions definitions = new FieldDefinitions();
            foreach (var field in fields)
            {
                definitions.Add(new FieldDefinition(field.Name, field.Type == DataType.Integer || field.Type == DataType.Real ? "0" : string.Empty));
            }
            return definitions;
        }
    }
}
