/*
 * Declares a public class with no members or commands.
 */
namespace BELDERIX.IM.CH.AcMapToAcad
{
    public class AcTestCommands
    {
    }
}
