/*
 * Drives a programming session through a table-driven state machine whose guards and actions are
 * all methods of the ProgrammingSession host. Engines are initialized one at a time, then requests
 * are taken in turn: preconditions are checked, the required engine is switched in if needed, the
 * request is sent, and the response decides whether to continue, finish or shut down. Shutdown
 * uninitializes engines one at a time until all are down, returning to PS_NOT_INITIALIZED. Each
 * transition pairs an input number from PS_StateInput (or -1 for a decision state) with an
 * optional guard and up to two action-list and target pairs. The action lists must be built before
 * the states, because each Transition receives the delegate value a field holds at that moment.
 */
namespace TorteMex.FillLoaderEngine
{

    using System.Reflection;

    using TorteMex.Utility.StateMachine;
    using SM_ActionFunction = TorteMex.Utility.StateMachine.StateBase.SM_ActionFunction;
    using SM_BoolFunction = TorteMex.Utility.StateMachine.StateBase.SM_BoolFunction;


#pragma warning disable 1591
#pragma warning disable 3005

    /// <summary>
    /// Binds the generic state machine base to a ProgrammingSession host, which this class reaches
    /// through m_stateMachineHost.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ProgSessionStateMachine : PPC_StateMachine<ProgrammingSession>
    {
        /// <summary>
        /// Action lists are multicast delegates over host methods. Several lists are shared by many
        /// transitions, such as al_PS_2 (ReportCompletion) on almost every START input, so changing
        /// one list changes every transition that uses it.
        /// </summary>
        private SM_ActionFunction al_PS_1;
        private SM_ActionFunction al_PS_2;
        private SM_ActionFunction al_PS_3;
        private SM_ActionFunction al_PS_4;
        private SM_ActionFunction al_PS_5;
        private SM_ActionFunction al_PS_6;
        private SM_ActionFunction al_PS_7;
        private SM_ActionFunction al_PS_8;
        private SM_ActionFunction al_PS_9;
        private SM_ActionFunction al_PS_10;
        private SM_ActionFunction al_PS_11;
        private SM_ActionFunction al_PS_12;
        private SM_ActionFunction al_PS_13;
        private SM_ActionFunction al_PS_14;
        private SM_ActionFunction al_PS_15;
        private SM_ActionFunction al_PS_16;
        private SM_ActionFunction al_PS_17;
        private SM_ActionFunction al_PS_18;
        /// <summary>
        /// States that wait for an external PS_StateInput before moving on.
        /// </summary>
        private StateBase state_PS_NOT_INITIALIZED;
        private StateBase state_PS_INITIALIZING;
        private StateBase state_PS_IDLE;
        private StateBase state_PS_SHUTTING_DOWN;
        private StateBase state_PS_SENDING_REQUEST;
        private StateBase state_PS_AWAITING_RESPONSE;
        private StateBase state_PS_DEACTIVATING_ENGINE;
        private StateBase state_PS_ACTIVATING_ENGINE;
        /// <summary>
        /// Decision states whose only transition has input -1 and a guard, so they choose the next
        /// state from the host's answer rather than from an input.
        /// </summary>
        private StateBase auto_state_PS_INITIALIZING_ARE_ALL_DONE;
        private StateBase auto_state_PS_IDLE_IS_REQ_END;
        private StateBase auto_state_PS_IDLE_GET_NEXT_PRE;
        private StateBase auto_state_PS_IDLE_CHECK_PRE;
        private StateBase auto_state_PS_IDLE_NEED_ENG_SWITCH;
        private StateBase auto_state_PS_IDLE_IS_ENG_ACTIVE;
        private StateBase auto_state_PS_AWAITING_RESPONSE_IS_REQ_END;
        private StateBase auto_state_PS_AWAITING_RESPONSE_IS_MULTI_SESSION;
        private StateBase auto_state_PS_AWAITING_RESPONSE_GET_NEXT_PRE;
        private StateBase auto_state_PS_AWAITING_RESPONSE_CHECK_PRE;
        private StateBase auto_state_PS_AWAITING_RESPONSE_NEED_ENG_SWITCH;
        private StateBase auto_state_PS_SHUTTING_DOWN_ARE_ALL_DONE;
        /// <summary>
        /// Each value equals the first argument of the matching Transition in InitializeStates, so
        /// renumbering a value without editing that table breaks the routing.
        /// </summary>
        public enum PS_StateInput : int
        {
            PS_INITIALIZE = 0,
            PS_START = 1,
            PS_SHUTDOWN = 2,
            PS_ABORT = 3,
            PS_ENGINE_READY = 4,
            PS_ENGINE_NOT_READY = 5,
            PS_REQUEST_RESULT = 6,
            PS_REQUEST_SENT_COMPLETE = 7,
            PS_ENGINE_COMMS_LOST = 8,
            PS_ENGINE_NOT_ACTIVE = 9,
            PS_ENGINE_ACTIVE = 10
        }

        /// <summary>
        /// The body is empty; the action lists and the state table are filled by the overrides
        /// below, and "PRG_SESS" is handed to the base as this machine's name.
        /// </summary>
        public ProgSessionStateMachine(ProgrammingSession host)
            : base(host, "PRG_SESS")
        {

        }

        /// <summary>
        /// Must run before InitializeStates: a Transition takes the current field value, so a list
        /// still null at that point stays null in the transition.
        /// </summary>
        protected override void InitializeActionLists()
        {
            // With += the delegates run in the order added, so al_PS_1 reports progress before
            // InitializeEngine starts the first engine; al_PS_4 does the same for each later
            // engine.
            al_PS_1 = this.m_stateMachineHost.ReportInitProgress;
            al_PS_1 += this.m_stateMachineHost.InitializeEngine;
            al_PS_2 = this.m_stateMachineHost.ReportCompletion;
            al_PS_3 = this.m_stateMachineHost.ReportShutdown;
            al_PS_4 = this.m_stateMachineHost.ReportInitProgress;
            al_PS_4 += this.m_stateMachineHost.InitNextEngine;
            al_PS_5 = this.m_stateMachineHost.ShutdownEngine;
            al_PS_6 = this.m_stateMachineHost.GetNextRequest;
            al_PS_7 = this.m_stateMachineHost.ReportReadyStatus;
            al_PS_8 = this.m_stateMachineHost.SubmitCurrentRequest;
            // Reports the failed precondition, then lets the host pick a conditional next request;
            // the IS_REQ_END state then inspects whichever request it chose.
            al_PS_9 = this.m_stateMachineHost.ReportPreconditionFailure;
            al_PS_9 += this.m_stateMachineHost.GetConditionalNextRequest;
            al_PS_10 = this.m_stateMachineHost.ReportCompletion;
            al_PS_10 += this.m_stateMachineHost.ShutdownEngine;
            al_PS_11 = this.m_stateMachineHost.ReportAdvance;
            al_PS_11 += this.m_stateMachineHost.GetNextRequest;
            al_PS_12 = this.m_stateMachineHost.ReportSessionInitFailure;
            al_PS_13 = this.m_stateMachineHost.SettingAbortState;
            al_PS_14 = this.m_stateMachineHost.ActivateEngine;
            al_PS_15 = this.m_stateMachineHost.DeactivateEngine;
            al_PS_16 = this.m_stateMachineHost.UninitProgress;
            al_PS_17 = this.m_stateMachineHost.UninitNextEngine;
            al_PS_18 = this.m_stateMachineHost.ReportSessionCommsLost;
        }

        /// <summary>
        /// Creates every state first, then wires the transitions, then sets the starting state; the
        /// targets must already exist when they are passed to a Transition.
        /// </summary>
        protected override void InitializeStates()
        {
            this.state_PS_NOT_INITIALIZED = new StateBase("PS_NOT_INITIALIZED");
            this.state_PS_INITIALIZING = new StateBase("PS_INITIALIZING");
            this.state_PS_IDLE = new StateBase("PS_IDLE");
            this.state_PS_DEACTIVATING_ENGINE = new StateBase("PS_DEACTIVATING_ENGINE");
            this.state_PS_ACTIVATING_ENGINE = new StateBase("PS_ACTIVATING_ENGINE");
            this.state_PS_SHUTTING_DOWN = new StateBase("PS_SHUTTING_DOWN");
            this.state_PS_SENDING_REQUEST = new StateBase("PS_SENDING_REQUEST");
            this.state_PS_AWAITING_RESPONSE = new StateBase("PS_AWAITING_RESPONSE");
            this.auto_state_PS_INITIALIZING_ARE_ALL_DONE = new StateBase("PS_INITIALIZING_ARE_ALL_DONE");
            this.auto_state_PS_IDLE_IS_REQ_END = new StateBase("PS_IDLE_IS_REQ_END");
            this.auto_state_PS_IDLE_GET_NEXT_PRE = new StateBase("PS_IDLE_GET_NEXT_PRE");
            this.auto_state_PS_IDLE_CHECK_PRE = new StateBase("PS_IDLE_CHECK_PRE");
            this.auto_state_PS_IDLE_NEED_ENG_SWITCH = new StateBase("PS_IDLE_NEED_ENG_SWITCH");
            this.auto_state_PS_IDLE_IS_ENG_ACTIVE = new StateBase("PS_IDLE_IS_ENG_ACTIVE");
            this.auto_state_PS_AWAITING_RESPONSE_IS_REQ_END = new StateBase("PS_AWAITING_RESPONSE_IS_REQ_END");
            this.auto_state_PS_AWAITING_RESPONSE_IS_MULTI_SESSION = new StateBase("PS_AWAITING_RESPONSE_IS_MULTI_SESSION");
            this.auto_state_PS_AWAITING_RESPONSE_GET_NEXT_PRE = new StateBase("PS_AWAITING_RESPONSE_GET_NEXT_PRE");
            this.auto_state_PS_AWAITING_RESPONSE_CHECK_PRE = new StateBase("PS_AWAITING_RESPONSE_CHECK_PRE");
            this.auto_state_PS_AWAITING_RESPONSE_NEED_ENG_SWITCH = new StateBase("PS_AWAITING_RESPONSE_NEED_ENG_SWITCH");
            this.auto_state_PS_SHUTTING_DOWN_ARE_ALL_DONE = new StateBase("PS_SHUTTING_DOWN_ARE_ALL_DONE");
            // From NOT_INITIALIZED only INITIALIZE moves on; START, SHUTDOWN and ABORT run a
            // report and give a null target, the pattern this table uses for inputs that leave the
            // state unchanged.
            this.state_PS_NOT_INITIALIZED.AddTransition(new Transition(0, "NOT_INITIALIZED__INITIALIZE", null, this.al_PS_1, this.state_PS_INITIALIZING, null, (StateBase)null));
            this.state_PS_NOT_INITIALIZED.AddTransition(new Transition(1, "NOT_INITIALIZED__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            this.state_PS_NOT_INITIALIZED.AddTransition(new Transition(2, "NOT_INITIALIZED__SHUTDOWN", null, this.al_PS_3, (StateBase)null, null, (StateBase)null));
            this.state_PS_NOT_INITIALIZED.AddTransition(new Transition(3, "NOT_INITIALIZED__ABORT", null, this.al_PS_3, (StateBase)null, null, (StateBase)null));
            // ENGINE_READY is guarded by AreAllEnginesInitialized. With three engines, the first
            // two readies fail the guard, so al_PS_4 starts the next engine and control goes to
            // ARE_ALL_DONE; on the third, the guard holds and al_PS_7 reports ready on the way to
            // IDLE.
            this.state_PS_INITIALIZING.AddTransition(new Transition(4, "INITIALIZING__ENGINE_READY", new SM_BoolFunction(this.m_stateMachineHost.AreAllEnginesInitialized), this.al_PS_7, this.state_PS_IDLE, this.al_PS_4, this.auto_state_PS_INITIALIZING_ARE_ALL_DONE));
            this.state_PS_INITIALIZING.AddTransition(new Transition(2, "INITIALIZING__SHUTDOWN", null, this.al_PS_5, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            this.state_PS_INITIALIZING.AddTransition(new Transition(3, "INITIALIZING__ABORT", null, this.al_PS_5, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            // An engine that fails to become ready returns the session to NOT_INITIALIZED after
            // reporting the failure, so INITIALIZE has to be sent again.
            this.state_PS_INITIALIZING.AddTransition(new Transition(5, "INITIALIZING__ENGINE_NOT_READY", null, this.al_PS_12, this.state_PS_NOT_INITIALIZED, null, (StateBase)null));
            this.state_PS_INITIALIZING.AddTransition(new Transition(1, "INITIALIZING__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            // Re-checks completion: if all engines are up it reports ready and enters IDLE,
            // otherwise it goes back to INITIALIZING to wait for the next ENGINE_READY.
            this.auto_state_PS_INITIALIZING_ARE_ALL_DONE.AddTransition(new Transition(-1, "INITIALIZING_ARE_ALL_DONE", new SM_BoolFunction(this.m_stateMachineHost.AreAllEnginesInitialized), this.al_PS_7, this.state_PS_IDLE, null, this.state_PS_INITIALIZING));
            // START fetches the next request and then runs the decision chain IS_REQ_END,
            // GET_NEXT_PRE, CHECK_PRE, NEED_ENG_SWITCH and IS_ENG_ACTIVE without waiting for any
            // further input.
            this.state_PS_IDLE.AddTransition(new Transition(1, "IDLE__START", null, this.al_PS_6, this.auto_state_PS_IDLE_IS_REQ_END, null, (StateBase)null));
            this.state_PS_IDLE.AddTransition(new Transition(2, "IDLE__SHUTDOWN", null, this.al_PS_5, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            this.state_PS_IDLE.AddTransition(new Transition(3, "IDLE__ABORT", null, this.al_PS_5, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            // Lost comms while idle only reports; the session stays in IDLE.
            this.state_PS_IDLE.AddTransition(new Transition(8, "IDLE__ENGINE_COMMS_LOST", null, this.al_PS_18, (StateBase)null, null, (StateBase)null));
            this.state_PS_IDLE.AddTransition(new Transition(0, "IDLE__INITIALIZE", null, this.al_PS_7, (StateBase)null, null, (StateBase)null));
            // An end marker means no request is left: completion is reported and the machine stays
            // in IDLE; otherwise the request's preconditions are walked.
            this.auto_state_PS_IDLE_IS_REQ_END.AddTransition(new Transition(-1, "IDLE_IS_REQ_END", new SM_BoolFunction(this.m_stateMachineHost.IsReqEndMarker), this.al_PS_2, this.state_PS_IDLE, null, this.auto_state_PS_IDLE_GET_NEXT_PRE));
            // Loops with CHECK_PRE while GetNextPreCondition returns true, one precondition per
            // pass; once it returns false the list is used up and the engine check follows.
            this.auto_state_PS_IDLE_GET_NEXT_PRE.AddTransition(new Transition(-1, "IDLE_GET_NEXT_PRE", new SM_BoolFunction(this.m_stateMachineHost.GetNextPreCondition), null, this.auto_state_PS_IDLE_CHECK_PRE, null, this.auto_state_PS_IDLE_NEED_ENG_SWITCH));
            // A passing precondition loops back for the next one; a failing one runs al_PS_9 and
            // restarts the chain at IS_REQ_END for whatever request the host chose.
            this.auto_state_PS_IDLE_CHECK_PRE.AddTransition(new Transition(-1, "IDLE_CHECK_PRE", new SM_BoolFunction(this.m_stateMachineHost.CheckPrecondition), null, this.auto_state_PS_IDLE_GET_NEXT_PRE, this.al_PS_9, this.auto_state_PS_IDLE_IS_REQ_END));
            // If the request's engine is already active, the request is submitted at once;
            // otherwise the machine decides how to activate it.
            this.auto_state_PS_IDLE_NEED_ENG_SWITCH.AddTransition(new Transition(-1, "IDLE_NEED_ENG_SWITCH", new SM_BoolFunction(this.m_stateMachineHost.IsReqEngineActive), this.al_PS_8, this.state_PS_SENDING_REQUEST, null, this.auto_state_PS_IDLE_IS_ENG_ACTIVE));
            // If some other engine is active, it is deactivated first and activation follows on
            // ENGINE_NOT_ACTIVE; if none is active, activation starts straight away.
            this.auto_state_PS_IDLE_IS_ENG_ACTIVE.AddTransition(new Transition(-1, "IDLE_IS_ENG_ACTIVE", new SM_BoolFunction(this.m_stateMachineHost.IsAnEngineActive), this.al_PS_15, this.state_PS_DEACTIVATING_ENGINE, this.al_PS_14, this.state_PS_ACTIVATING_ENGINE));
            // Once the old engine reports not active, the required one is activated from here.
            this.state_PS_DEACTIVATING_ENGINE.AddTransition(new Transition(9, "DEACTIVATING_ENGINE__ENGINE_NOT_ACTIVE", null, this.al_PS_14, this.state_PS_ACTIVATING_ENGINE, null, (StateBase)null));
            this.state_PS_DEACTIVATING_ENGINE.AddTransition(new Transition(2, "DEACTIVATING_ENGINE__SHUTDOWN", null, this.al_PS_5, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            // ABORT while switching engines only records the abort state and stays put; SHUTDOWN
            // is what leaves.
            this.state_PS_DEACTIVATING_ENGINE.AddTransition(new Transition(3, "DEACTIVATING_ENGINE__ABORT", null, this.al_PS_13, (StateBase)null, null, (StateBase)null));
            this.state_PS_DEACTIVATING_ENGINE.AddTransition(new Transition(1, "DEACTIVATING_ENGINE__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            // The request is submitted only after the required engine reports active.
            this.state_PS_ACTIVATING_ENGINE.AddTransition(new Transition(10, "ACTIVATING_ENGINE__ENGINE_ACTIVE", null, this.al_PS_8, this.state_PS_SENDING_REQUEST, null, (StateBase)null));
            this.state_PS_ACTIVATING_ENGINE.AddTransition(new Transition(2, "ACTIVATING_ENGINE__SHUTDOWN", null, this.al_PS_5, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            this.state_PS_ACTIVATING_ENGINE.AddTransition(new Transition(3, "ACTIVATING_ENGINE__ABORT", null, this.al_PS_13, (StateBase)null, null, (StateBase)null));
            this.state_PS_ACTIVATING_ENGINE.AddTransition(new Transition(1, "ACTIVATING_ENGINE__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            // SENT_COMPLETE is guarded by WasSendSuccessful: success waits for the response,
            // failure reports lost comms and falls back to IDLE.
            this.state_PS_SENDING_REQUEST.AddTransition(new Transition(7, "SENDING_REQUEST__REQUEST_SENT_COMPLETE", new SM_BoolFunction(this.m_stateMachineHost.WasSendSuccessful), null, this.state_PS_AWAITING_RESPONSE, this.al_PS_18, this.state_PS_IDLE));
            this.state_PS_SENDING_REQUEST.AddTransition(new Transition(8, "SENDING_REQUEST__COMMS_LOST", null, this.al_PS_18, this.state_PS_IDLE, null, (StateBase)null));
            // A result that arrives before the send completes reports completion and shuts the
            // engines down.
            this.state_PS_SENDING_REQUEST.AddTransition(new Transition(6, "SENDING_REQUEST__REQUEST_RESULT", null, this.al_PS_10, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            this.state_PS_SENDING_REQUEST.AddTransition(new Transition(2, "SENDING_REQUEST__SHUTDOWN", null, this.al_PS_10, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            this.state_PS_SENDING_REQUEST.AddTransition(new Transition(1, "SENDING_REQUEST__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            this.state_PS_SENDING_REQUEST.AddTransition(new Transition(3, "SENDING_REQUEST__ABORT", null, this.al_PS_13, (StateBase)null, null, (StateBase)null));
            // A fatal session state ends the run through completion and shutdown; any other result
            // reports the advance, fetches the next request and runs the end-marker check.
            this.state_PS_AWAITING_RESPONSE.AddTransition(new Transition(6, "AWAITING_RESPONSE__REQUEST_RESULT", new SM_BoolFunction(this.m_stateMachineHost.IsSessionStateFatal), this.al_PS_10, this.state_PS_SHUTTING_DOWN, this.al_PS_11, this.auto_state_PS_AWAITING_RESPONSE_IS_REQ_END));
            this.state_PS_AWAITING_RESPONSE.AddTransition(new Transition(8, "AWAITING_RESPONSE__COMMS_LOST", null, this.al_PS_18, this.state_PS_IDLE, null, (StateBase)null));
            this.state_PS_AWAITING_RESPONSE.AddTransition(new Transition(2, "AWAITING_RESPONSE__SHUTDOWN", null, this.al_PS_10, this.state_PS_SHUTTING_DOWN, null, (StateBase)null));
            this.state_PS_AWAITING_RESPONSE.AddTransition(new Transition(1, "AWAITING_RESPONSE__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            this.state_PS_AWAITING_RESPONSE.AddTransition(new Transition(3, "AWAITING_RESPONSE__ABORT", null, this.al_PS_13, (StateBase)null, null, (StateBase)null));
            // After a response, reaching the end marker leads to the multi-session decision rather
            // than straight back to IDLE.
            this.auto_state_PS_AWAITING_RESPONSE_IS_REQ_END.AddTransition(new Transition(-1, "AWAITING_RESPONSE_IS_REQ_END", new SM_BoolFunction(this.m_stateMachineHost.IsReqEndMarker), null, this.auto_state_PS_AWAITING_RESPONSE_IS_MULTI_SESSION, null, this.auto_state_PS_AWAITING_RESPONSE_GET_NEXT_PRE));
            // A multi-session run reports completion and returns to IDLE for another START; a
            // single session reports completion and shuts the engines down.
            this.auto_state_PS_AWAITING_RESPONSE_IS_MULTI_SESSION.AddTransition(new Transition(-1, "AWAITING_RESPONSE_IS_MULTI_SESSION", new SM_BoolFunction(this.m_stateMachineHost.IsMultiSession), this.al_PS_2, this.state_PS_IDLE, this.al_PS_10, this.state_PS_SHUTTING_DOWN));
            this.auto_state_PS_AWAITING_RESPONSE_GET_NEXT_PRE.AddTransition(new Transition(-1, "AWAITING_RESPONSE_GET_NEXT_PRE", new SM_BoolFunction(this.m_stateMachineHost.GetNextPreCondition), null, this.auto_state_PS_IDLE_CHECK_PRE, null, this.auto_state_PS_AWAITING_RESPONSE_NEED_ENG_SWITCH));
            // Unlike the idle chain, a request whose engine is not active goes straight to
            // deactivation, with activation following on ENGINE_NOT_ACTIVE.
            this.auto_state_PS_AWAITING_RESPONSE_NEED_ENG_SWITCH.AddTransition(new Transition(-1, "AWAITING_RESPONSE_NEED_ENG_SWITCH", new SM_BoolFunction(this.m_stateMachineHost.IsReqEngineActive), this.al_PS_8, this.state_PS_SENDING_REQUEST, this.al_PS_15, this.state_PS_DEACTIVATING_ENGINE));
            this.auto_state_PS_AWAITING_RESPONSE_CHECK_PRE.AddTransition(new Transition(-1, "AWAITING_RESPONSE_CHECK_PRE", new SM_BoolFunction(this.m_stateMachineHost.CheckPrecondition), null, this.auto_state_PS_IDLE_GET_NEXT_PRE, this.al_PS_9, this.auto_state_PS_IDLE_IS_REQ_END));
            // Each ENGINE_NOT_READY while shutting down runs UninitProgress and then asks whether
            // every engine is down.
            this.state_PS_SHUTTING_DOWN.AddTransition(new Transition(5, "SHUTTING_DOWN__ENGINE_NOT_READY", null, this.al_PS_16, this.auto_state_PS_SHUTTING_DOWN_ARE_ALL_DONE, null, (StateBase)null));
            this.state_PS_SHUTTING_DOWN.AddTransition(new Transition(1, "SHUTTING_DOWN__START", null, this.al_PS_2, (StateBase)null, null, (StateBase)null));
            // When all engines are down, the shutdown is reported and the machine returns to
            // NOT_INITIALIZED; otherwise UninitNextEngine runs and the machine waits in
            // SHUTTING_DOWN for the next ENGINE_NOT_READY.
            this.auto_state_PS_SHUTTING_DOWN_ARE_ALL_DONE.AddTransition(new Transition(-1, "SHUTTING_DOWN_ARE_ALL_DONE", new SM_BoolFunction(this.m_stateMachineHost.AreAllEnginesShutdown), this.al_PS_3, this.state_PS_NOT_INITIALIZED, this.al_PS_17, this.state_PS_SHUTTING_DOWN));
            // The machine starts in NOT_INITIALIZED, where only INITIALIZE moves it on.
            this.m_currentState = this.state_PS_NOT_INITIALIZED;
        }

        /// <summary>
        /// Clears every action-list field so none of them still references host methods; running
        /// InitializeStates again without InitializeActionLists would then build transitions with
        /// null actions.
        /// </summary>
        protected override void DisposeActionLists()
        {
            this.al_PS_1 = null;
            this.al_PS_2 = null;
            this.al_PS_3 = null;
            this.al_PS_4 = null;
            this.al_PS_5 = null;
            this.al_PS_6 = null;
            this.al_PS_7 = null;
            this.al_PS_8 = null;
            this.al_PS_9 = null;
            this.al_PS_10 = null;
            this.al_PS_11 = null;
            this.al_PS_12 = null;
            this.al_PS_13 = null;
            this.al_PS_14 = null;
            this.al_PS_15 = null;
            this.al_PS_16 = null;
            this.al_PS_17 = null;
            this.al_PS_18 = null;
        }
    }

#pragma warning restore 1591
#pragma warning restore 3005
}
