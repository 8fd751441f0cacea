/*
 * Wraps one named control on an Autodesk Map IM forms dialog, looks it up lazily and caches it,
 * and runs caller actions against it only when it exists. The button extension hooks the dialog's
 * ModeChanged event so that the button is enabled only in View mode and only while the dialog's
 * record is available. Event handlers are stored in a per-wrapper dictionary under a name.
 * Repeated ApplyStandard calls therefore reuse the same delegate, and removing it before adding it
 * keeps the handlers from stacking.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Diagnostics;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.API.Controllers {
    public static class BelderixApiControlButtonExtensions {
        public static BelderixApiControl<Button> ApplyStandard(this BelderixApiControl<Button> buttonBelderixApiControl) {
            // A wrapper whose control cannot be resolved is returned unchanged and gets no event
            // hook.
            if (buttonBelderixApiControl.HasControl() == false || buttonBelderixApiControl.FormsDialog == null) {
                return buttonBelderixApiControl;
            }


            const string eventName = "DialogModeChanging";
            // The first call creates the lambda and stores it under the name, and later calls
            // fetch the stored one. This matters because -= only removes a delegate equal to the
            // one subscribed, and a fresh lambda would never match.
            var formsDialogOnModeChanging = buttonBelderixApiControl.HasRegisteredEvent(eventName) == false
                                             ? buttonBelderixApiControl.AddRegisteredEvent(eventName,
                                                                                          (sender, eventArgs) =>
                                                                                          FormsDialogOnModeChanging(
                                                                                              buttonBelderixApiControl,
                                                                                              sender))
                                             : buttonBelderixApiControl.GetRegisteredEventOrDefault(eventName);

            // Unsubscribing before subscribing means that calling ApplyStandard several times
            // leaves this handler attached once.
            buttonBelderixApiControl.FormsDialog.ModeChanged -= formsDialogOnModeChanging;
            buttonBelderixApiControl.FormsDialog.ModeChanged += formsDialogOnModeChanging;

            return buttonBelderixApiControl;
        }

        private static void FormsDialogOnModeChanging(BelderixApiControl<Button> buttonBelderixApiControl, object sender) {
            var dialog = sender as Dialog;

            var dialogMode = dialog?.Mode;
            if (dialog != null) {
                // The enabled state is recomputed on every mode change. In any mode other than
                // View, or with no available record, the button is disabled.
                buttonBelderixApiControl.Invoke(button => button.Enabled =
                                                         dialogMode == DialogMode.View &&
                                                         dialog.Record.Available);
            }
        }
    }

    public sealed class BelderixApiControl<T> where T : class {
        private T apiControl;

        public BelderixApiControl(string apiControlName, Dialog formsDialog) {
            if (apiControlName == null) {
                throw new ArgumentNullException("apiControlName");
            }

            if (formsDialog == null) {
                throw new ArgumentNullException("formsDialog");
            }

            ApiControlName = apiControlName;
            FormsDialog = formsDialog;
        }

        public string ApiControlName { get; }

        public Dialog FormsDialog { get; }
        private readonly Dictionary<string, EventHandler> registeredEvents = new Dictionary<string, EventHandler>();

        public T GetControlOrDefault() {
            // Only a non-null lookup result is cached. A missing control, or one that is not of
            // type T, is looked up again on every call.
            return apiControl ?? (apiControl = FormsDialog.Controls.ApiItem(ApiControlName) as T);
        }

        public bool HasControl() {
            return GetControlOrDefault() != null;
        }

        public void Invoke(Action<T> toInvokeAction) {
            T control = GetControlOrDefault();

            if (control != null) {
                toInvokeAction(control);
            }
        }

        public TResult Invoke<TResult>(Func<T, TResult> toInvokeFunc) {
            T control = GetControlOrDefault();

            // A missing control yields default(TResult), such as null, 0 or false, instead of
            // running the function.
            if (control == null)
                return default(TResult);

            return toInvokeFunc(control);
        }
        public EventHandler AddRegisteredEvent(string name, EventHandler actionToRegister) {
            name.ThrowIfStringIsNullOrWhitespace("name");
            actionToRegister.ThrowIfIsNull("actionToRegister");

            // Dictionary.Add throws on a duplicate name, which is why ApplyStandard checks
            // HasRegisteredEvent first.
            registeredEvents.Add(name, actionToRegister);

            return actionToRegister;
        }

        public void RemoveRegisteredEvent(string name) {
            name.ThrowIfStringIsNullOrWhitespace("name");

            // This only drops the stored delegate. It does not unsubscribe it from any dialog
            // event it was attached to.
            if (registeredEvents.ContainsKey(name)) {
                registeredEvents.Remove(name);
            }
        }

        public EventHandler GetRegisteredEventOrDefault(string name) {
            return registeredEvents.ContainsKey(name) == false ? null : registeredEvents[name];
        }

        public bool HasRegisteredEvent(string name) {
            return registeredEvents.ContainsKey(name);
        }
    }
}
