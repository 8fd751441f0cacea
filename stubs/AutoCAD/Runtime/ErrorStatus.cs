// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.ErrorStatus: the outcome codes of the drawing
// database.
namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0,
        NotImplementedYet,
        InvalidInput,
        InvalidIndex,
        InvalidSize,
        InsufficientMemory,
        KeyNotFound,
        DuplicateKey,
        DuplicateRecordName,
        NullObjectId,
        WasErased,
        NoActiveTransactions,
        UnacceptableEntity,
        FilerError,
        FileNotFound,
    }
}
