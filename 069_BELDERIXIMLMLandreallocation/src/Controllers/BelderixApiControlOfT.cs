namespace BELDERIX.IM.LM.Landreallocation.Controllers
{
    using System;

    /// <summary>
    /// a class that manage an api control lazy
    /// </summary>
    /// <typeparam name="T">the typ of the api control that is fetched from dialog</typeparam>
    public sealed class BelderixApiControlOfT<T> where T : class
    {
        /// <summary>
        /// Holds the control after the first successful lookup; a null result is not cached, so the
        /// lookup is repeated.
        /// </summary>
        private T apiControl;

        /// <summary>
        /// gets the name of the api control which you want to get from the dialog
        /// </summary>
        public string ApiControlName { get; }

        /// <summary>
        /// gets the host dialog containing the api control
        /// </summary>
        public Autodesk.Map.IM.Forms.Dialog FormsDialog { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BelderixApiControlOfT{T}"/> class.
        /// </summary>
        /// <param name="apiControlName">Name of the API.</param>
        /// <param name="formsDialog">The dialog, containing the api control.</param>
        /// <exception cref="System.ArgumentNullException">
        /// apiControlName
        /// or
        /// formsDialog
        /// </exception>
        public BelderixApiControlOfT(string apiControlName, Autodesk.Map.IM.Forms.Dialog formsDialog)
        {
            // Both arguments are checked up front, so the later lookups never dereference null.
            if (apiControlName == null)
            {
                throw new ArgumentNullException(nameof(apiControlName));
            }

            if (formsDialog == null)
            {
                throw new ArgumentNullException(nameof(formsDialog));
            }

            ApiControlName = apiControlName;
            FormsDialog = formsDialog;
        }

        /// <summary>
        /// Gets the control or its default.
        /// </summary>
        /// <returns>the control or its default</returns>
        public T GetControlOrDefault()
        {
            // The control is looked up by its API name on first use and then kept; a missing
            // control or one of another type gives null.
            return apiControl ?? (apiControl = FormsDialog.Controls.ApiItem(ApiControlName) as T);
        }

        /// <summary>
        /// Determines whether this instance has a control.
        /// </summary>
        /// <returns><c>true</c> if this instance has a control; otherwise, <c>false</c>.</returns>
        public bool HasControl()
        {
            return GetControlOrDefault() != null;
        }

        /// <summary>
        /// Invokes the specified to invoke action.
        /// </summary>
        /// <param name="toInvokeAction">To invoke action.</param>
        public void Invoke(Action<T> toInvokeAction)
        {
            var control = GetControlOrDefault();
            if (control != null)
            {
                toInvokeAction.Invoke(control);
            }
        }

        /// <summary>
        /// Invokes the specified to invoke function.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="toInvokeFunc">To invoke function.</param>
        /// <returns>the result by the invokation</returns>
        public TResult Invoke<TResult>(Func<T, TResult> toInvokeFunc)
        {
            var control = GetControlOrDefault();
            if (control == null)
            {
                // A missing control returns default(TResult) instead of throwing, for example null
                // or 0.
                return default(TResult);
            }

            return toInvokeFunc.Invoke(control);
        }
    }
}
