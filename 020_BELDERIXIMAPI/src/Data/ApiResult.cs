/*
 * Carries a result of type T together with any errors. A caller sets Result, adds errors as they
 * occur, and then checks HasApiErrors or joins the messages with GetErrorsSummary.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.API.Data
{
    public sealed class ApiResult<T>
    {
        private readonly List<ApiError> apiErrors = new List<ApiError>();

        public IEnumerable<ApiError> ApiErrors => this.apiErrors;

        public void AddApiError(ApiError toAddApiError)
        {
            // A null error is dropped silently, so it never makes HasApiErrors true.
            if (toAddApiError == null)
            {
                return;
            }

            this.apiErrors.Add(toAddApiError);
        }

        public bool HasApiErrors()
        {
            return this.apiErrors.Count > 0;
        }

        public void ClearApiErrors()
        {
            this.apiErrors.Clear();
        }

        public T Result { get; set; }

        public string GetErrorsSummary()
        {
            // Messages are joined with CR LF, and with no errors the summary is an empty string.
            return string.Join("\r\n", this.ApiErrors.Select(apiError => apiError.Message));
        }
    }
}
