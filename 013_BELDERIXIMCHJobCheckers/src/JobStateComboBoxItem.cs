using Autodesk.Map.IM.Data.Jobs3;

namespace BELDERIX.IM.CH.JobCheckers
{
    /// <summary>
    /// Combo item for a single job state. The combo shows ToString, which is the state name.
    /// </summary>
    internal class JobStateComboBoxItem
    {
        private JobState _state;

        public JobStateComboBoxItem(JobState state)
        {
            this._state = state;
        }

        /// <summary>
        /// JobState name
        /// </summary>
        public string Name
        {
            get
            {
                return this._state.Name;
            }
        }



        /// <summary>
        /// JobState
        /// </summary>
        public JobState State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }

        /// <summary>
        /// Replacement of ToString returns hopefully the DisplayString of the assigned State parameter.
        /// </summary>
        /// <returns>Display string of the assigned State.</returns>
        public override string ToString()
        {
            return _state.Name;
        }

    }


    /// <summary>
    /// Combo item for a transition. Its text appears in the combo and in the checkers label: the
    /// predecessor and successor state names joined by "-&gt;", e.g. "Open-&gt;Closed".
    /// </summary>
    internal class JobStateTransitionComboBoxItem
    {
        private JobStateTransition _stateTransition;

        public JobStateTransitionComboBoxItem(JobStateTransition stateTransition)
        {
            this._stateTransition = stateTransition;
        }

        /// <summary>
        /// JobState name
        /// </summary>
        public string Name
        {
            get
            {
                // Kept identical to ToString; change both together.
                return this._stateTransition.PredecessorState.Name + "->" + this._stateTransition.SuccessorState.Name;
            }
        }

        /// <summary>
        /// JobStateTransition
        /// </summary>
        public JobStateTransition StateTransition
        {
            get
            {
                return this._stateTransition;
            }
            // Replacing the transition also changes the shown text and the ID the page stores,
            // since neither is cached here.
            set
            {
                this._stateTransition = value;
            }
        }

        /// <summary>
        /// Replacement of ToString returns hopefully the DisplayString of the assigned State parameter.
        /// </summary>
        /// <returns>Display string of the assigned State.</returns>
        public override string ToString()
        {
            return this._stateTransition.PredecessorState.Name + "->" + this._stateTransition.SuccessorState.Name;
        }
    }
}
