using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Identification.Models;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    ///     State of one licence activation across the passes of the activation loop in
    ///     <see cref="LicenseManager" />.
    /// </summary>
    internal sealed class LicenseActivation
    {
        /// <summary>
        ///     The loop stops after this many passes.
        /// </summary>
        internal const int MAXITERATIONS = 5;

        private int iterationCounter;
        private int retryCounterAtPassStart;
        private AuthenticationState authenticationState;

        internal BelderixId BelderixId { get; set; }

        /// <summary>
        ///     Cache key of the licence (<see cref="License.ToStringShort" />).
        /// </summary>
        internal string LicenseStringShort { get; set; }

        internal ComputerInformation ComputerInformation { get; set; }

        internal License License { get; set; }

        internal bool IsNewLicense { get; set; }

        internal bool IsFirstIteration { get; private set; } = true;

        internal bool IterationMaxExceeded { get; private set; }

        /// <summary>
        ///     Set when the next pass must log in again (rejected access or refresh token); cleared
        ///     once an authentication has run.
        /// </summary>
        internal bool ForceLogin { get; set; }

        internal bool UserChanged { get; set; }

        internal bool CanceledByUser { get; set; }

        internal AuthenticationState AuthenticationState
        {
            get => this.authenticationState;
            set
            {
                this.authenticationState = value;
                if (value != AuthenticationState.NotExecuted)
                {
                    this.ForceLogin = false;
                }
            }
        }

        internal LicenseMessage AuthenticationMessage { get; set; }

        internal RequestState LicenseActivationState { get; set; }

        internal LicenseMessage LicenseActivationMessage { get; set; }

        /// <summary>
        ///     True once an expiration warning was shown, so the warning date gets saved.
        /// </summary>
        internal bool ActivationWarningShown { get; set; }

        /// <summary>
        ///     Number of retry prompts shown so far.
        /// </summary>
        internal int RetryCounter { get; private set; }

        internal void IncrementRetryCounter()
        {
            this.RetryCounter++;
        }

        /// <summary>
        ///     Clears the results of the previous pass; ForceLogin, the licence and the counters carry
        ///     over.
        /// </summary>
        internal void Reset()
        {
            this.AuthenticationState = AuthenticationState.NotExecuted;
            this.AuthenticationMessage = null;
            this.LicenseActivationState = RequestState.NotExecuted;
            this.LicenseActivationMessage = null;
            this.UserChanged = false;
            this.retryCounterAtPassStart = this.RetryCounter;
        }

        /// <summary>
        ///     Ends a pass. Another pass runs when a login is forced or the user chose to retry, unless
        ///     the user cancelled or the pass limit is reached.
        /// </summary>
        /// <returns>True if another pass should run.</returns>
        internal bool Iterate()
        {
            this.IsFirstIteration = false;
            this.iterationCounter++;

            bool retryChosen = this.RetryCounter > this.retryCounterAtPassStart;
            if (this.CanceledByUser || (!this.ForceLogin && !retryChosen))
            {
                return false;
            }

            if (this.iterationCounter >= MAXITERATIONS)
            {
                this.IterationMaxExceeded = true;
                return false;
            }

            return true;
        }
    }
}
