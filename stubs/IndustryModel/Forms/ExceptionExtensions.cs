// Stand-in for the Industry Model's exception handling of the forms: shows the error to the user.
namespace Autodesk.Map.IM.Forms
{
    public static class ExceptionExtensions
    {
        /// <summary>Shows the error under the title; true, as it has been handled.</summary>
        public static bool HandleException(this System.Exception exception, Document document, string title)
        {
            (document?.Application ?? Application.Active).ShowErrorMessage(exception, title, exception.Message);
            return true;
        }
    }
}
