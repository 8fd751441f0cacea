/*
 * Exposes the document, application and dialog behind a form.
 */
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Data
{
    public interface IApiDialog
    {
        Document Document { get; }
        Application Application { get; }
        Dialog Dialog { get; }
    }
}
