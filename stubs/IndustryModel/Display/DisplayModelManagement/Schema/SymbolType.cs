// Stand-in for the symbol schema's reference from a symbol instance to its symbol's parameters, as a
// grid layer's symbol has them (each Parameter with its ParameterValueDictionary).
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class SymbolType
    {
        public ParameterDefinition Item { get; set; }
    }
}
