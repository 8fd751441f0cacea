using System;
using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using AcEditor = Autodesk.AutoCAD.EditorInput.Editor;

namespace BELDERIX.AC.API.AcUtils;

/// <summary>
/// Shortcuts to the active drawing (its document, database, transactions and editor), to its
/// command line and to AutoCAD colours.
/// </summary>
public static class AcHelper
{
    public static Document Doc() => Application.DocumentManager.MdiActiveDocument;

    public static Database DB() => Doc().Database;

    public static TransactionManager TM() => DB().TransactionManager;

    public static AcEditor Editor() => Doc()?.Editor;

    public static Database Database => DB();

    public static TransactionManager TransactionManager => TM();

    /// <summary>
    /// A transaction that a caller keeps here while it runs; the caller starts and ends it.
    /// </summary>
    public static Transaction TR { get; set; }

    /// <summary>
    /// Writes the message on a new line of the command line.
    /// </summary>
    public static void WriteMessage(string message) => Editor()?.WriteMessage("\n" + message);

    public static void WriteMessageToCmdLine(string message) => WriteMessage(message);

    /// <summary>
    /// Writes the message on the current line of the command line, after what is there.
    /// </summary>
    public static void AppendMessage(string message) => Editor()?.WriteMessage(message);

    public static void AppendMessageToCmdLine(string message) => AppendMessage(message);

    public static void ErrorToCmdLine(Exception ex) => ErrorToCmdLine(ex, null);

    /// <summary>
    /// Writes the error on a new line, after the context when one is given.
    /// </summary>
    public static void ErrorToCmdLine(Exception ex, string context) =>
        WriteMessage(string.IsNullOrEmpty(context) ? $"Error: {ex.Message}" : $"Error: {context}: {ex.Message}");

    /// <summary>
    /// Queues the command on the active drawing's command line, as if typed, and ends it with
    /// Enter unless it already ends with a blank or a line break. It runs once the current
    /// command has ended.
    /// </summary>
    public static void SendStringToExecute(string command) => Doc().SendStringToExecute(Terminated(command), true, false, true);

    /// <summary>
    /// Like SendStringToExecute, without echoing the command.
    /// </summary>
    public static void SendStringToExecuteD(string command) => Doc().SendStringToExecute(Terminated(command), true, false, false);

    /// <summary>
    /// Queues an Escape, which cancels what runs or waits at the command line.
    /// </summary>
    public static void SendEscape() => Doc().SendStringToExecute("\x1B", true, false, false);

    /// <summary>
    /// An AutoCAD colour index (1 red ... 7 white, 256 ByLayer) as a colour.
    /// </summary>
    public static Color FromColorIndex(short colorIndex) => Color.FromColorIndex(ColorMethod.ByAci, colorIndex);

    /// <summary>
    /// A colour from its text: hexadecimal ARGB or RGB ("FFFF0000", "0xFFFF0000", "#FF0000"; the
    /// alpha part is dropped) or a colour name ("Red"); quotes and blanks around it are ignored.
    /// Any other text gives ByLayer.
    /// </summary>
    public static Color ConvertColor(string colorString)
    {
        var text = (colorString ?? string.Empty).Trim().Trim('"', '\'').Trim();
        if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            text = text.Substring(2);
        else if (text.StartsWith("#"))
            text = text.Substring(1);

        if ((text.Length == 6 || text.Length == 8) && uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
            return Color.FromRgb((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);

        var named = System.Drawing.Color.FromName(text);
        return named.IsKnownColor ? Color.FromRgb(named.R, named.G, named.B) : Color.FromColorIndex(ColorMethod.ByLayer, 256);
    }

    private static string Terminated(string command) =>
        command.EndsWith(" ") || command.EndsWith("\n") ? command : command + "\n";
}
