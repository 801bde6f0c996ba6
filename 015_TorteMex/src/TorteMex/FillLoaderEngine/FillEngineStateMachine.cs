/*
 * Defines the fill engine's state machine as data: eleven states, each holding Transitions keyed
 * by an FE_StateInput value, with actions that are multicast delegates bound to methods on the
 * FillEngine host. InitializeActionLists builds the sixteen action delegates and must run before
 * InitializeStates, because each Transition receives a delegate's value at the moment it is built,
 * and later changes to a field do not reach it. A request normally runs NOT_INITIALIZED,
 * INITIALIZING, INACTIVE_IDLE, IDLE, then SENDING and AWAITING_RESPONSE back to IDLE. OFFLINE
 * states cover protocol loss, and SHUTTING_DOWN leads back to NOT_INITIALIZED.
 */
using System.Linq;
using System.Reflection;

using TorteMex.Utility.StateMachine;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Specializes the generic state machine with FillEngine as host, so every action and guard
    /// below is a method on that engine instance.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class FillEngineStateMachine : PPC_StateMachine<FillEngine>
    {
        // the inputs that drive the state transitions in the state machine
        public enum FE_StateInput
        {
            /// <summary>
            /// Each input is cast to int when a Transition is built, so inputs are matched by these
            /// numeric values.
            /// </summary>
            FE_INITIALIZE,
            FE_PROTOCOL_READY,
            FE_SHUTDOWN,
            FE_PERFORM_REQUEST,
            FE_SENT_COMPLETE,
            FE_RECEIVED_DATA,
            FE_PROTOCOL_NOT_READY,
            FE_TIMEOUT,
            /// <summary>
            /// Only SHUTTING_DOWN reacts to this input, moving back to NOT_INITIALIZED.
            /// </summary>
            FE_SHUTDOWN_COMPLETE,
            /// <summary>
            /// GO_ACTIVE and GO_INACTIVE move between the inactive states and IDLE or OFFLINE.
            /// </summary>
            FE_GO_ACTIVE,
            FE_GO_INACTIVE
        } // end enum FE_StateInput

        // the actions performed to support the state machine
        StateBase.SM_ActionFunction al_FE_1;    // Initialize
        /// <summary>
        /// Besides shutdown, this chain also answers PERFORM_REQUEST in NOT_INITIALIZED and
        /// INITIALIZING, and its only call is ReportNotReadyStatus.
        /// </summary>
        StateBase.SM_ActionFunction al_FE_2;    // Report Not Ready
        /// <summary>
        /// Runs ReportInactive, then ReportReadyStatus, then KillTimer. It is used only when
        /// initialization succeeds, so the engine comes up ready but inactive.
        /// </summary>
        StateBase.SM_ActionFunction al_FE_3;    // Report Ready Internal
        StateBase.SM_ActionFunction al_FE_4;    // Shutdown Process
        StateBase.SM_ActionFunction al_FE_5;    // New Request
        StateBase.SM_ActionFunction al_FE_6;    // Comms Lost newly detected
        StateBase.SM_ActionFunction al_FE_7;    // Successfully Sent
        StateBase.SM_ActionFunction al_FE_8;    // Clear Protocol for Next
        StateBase.SM_ActionFunction al_FE_9;    // Response Received Despite Bad Link
        StateBase.SM_ActionFunction al_FE_10;   // Report Ready
        StateBase.SM_ActionFunction al_FE_11;   // Failed to Send
        StateBase.SM_ActionFunction al_FE_12;   // Report Comms Lost
        StateBase.SM_ActionFunction al_FE_13;   // Report Not Ready + Shutdown Complete
        StateBase.SM_ActionFunction al_FE_14;   // Active Internal
        StateBase.SM_ActionFunction al_FE_15;   // Inactive Internal
        /// <summary>
        /// Holds only RetryCurrentRequest. It is used when a response timeout is not accepted as a
        /// valid response.
        /// </summary>
        StateBase.SM_ActionFunction al_FE_16;   // Do Retry and Report Response

        // the states in the state machine
        StateBase state_FE_NOT_INITIALIZED;     // default constructed engine
        /// <summary>
        /// Each field is assigned in InitializeStates. The string passed to StateBase is the
        /// state's name.
        /// </summary>
        StateBase state_FE_INITIALIZING;        // Initialize called
        StateBase state_FE_IDLE;    // Normal w/ protocol ready
        StateBase state_FE_SENDING; // Actively sending request to host
        StateBase state_FE_AWAITING_RESPONSE;   // Actively waiting for response from host
        StateBase state_FE_OFFLINE; // Normal w/ protocol lost
        StateBase state_FE_OFFLINE_WAITING; // Sending but protocol lost
        /// <summary>
        /// Entered from OFFLINE_WAITING after a response or timeout has already run al_FE_8. It
        /// waits only for PROTOCOL_READY or SHUTDOWN.
        /// </summary>
        StateBase state_FE_OFFLINE_BUT_READY; // Waiting for response but protocol restored
        StateBase state_FE_SHUTTING_DOWN;   // Shutdown called
        /// <summary>
        /// Entered directly after successful initialization, and left for IDLE only through
        /// GO_ACTIVE.
        /// </summary>
        StateBase state_FE_INACTIVE_IDLE;   // Normal w/ protocol ready
        StateBase state_FE_INACTIVE_OFFLINE;    // Normal w/ protocol lost

        /// <summary>
        /// construct and provide the host and name for diagnostics
        /// </summary>
        /// <param name="host"></param>
        public FillEngineStateMachine( FillEngine host )
            : base( host,"FILL_EN" )
        {
        } // end constructor FillEngineStateMachine


        #region PPC_StateMachine Overrides
        /// <summary>
        /// Builds every action chain from host methods. Because Transitions capture these values
        /// when InitializeStates runs, a chain changed after that point is not seen by the states.
        /// </summary>
        protected override void InitializeActionLists()
        {
            // definition of the conditions
            // function defined in PPC_StateMachine

            // definition of the actions
            // these are where the individual protocols will perform the work for all actions
            // start the first activity
            al_FE_1 = new StateBase.SM_ActionFunction( m_stateMachineHost.InitializeProtocol );
            // The initialize timer starts after InitializeProtocol, and KillTimer in al_FE_3 or
            // al_FE_4 stops it once INITIALIZING is left.
            al_FE_1 += new StateBase.SM_ActionFunction( m_stateMachineHost.StartTimerForInitialize );

            // handler for Shutdown
            al_FE_2 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportNotReadyStatus );

            // report inactive transition until protocol is Ready
            al_FE_3 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportInactive );
            // ReportInactive is added first, so the inactive report comes before the ready report.
            al_FE_3 += new StateBase.SM_ActionFunction( m_stateMachineHost.ReportReadyStatus );
            // Stops the timer started by StartTimerForInitialize in al_FE_1.
            al_FE_3 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillTimer );

            // here to shutdown and handle internal deallocations
            al_FE_4 = new StateBase.SM_ActionFunction( m_stateMachineHost.ShutdownEngine );
            // Both timers are stopped after ShutdownEngine. This chain is shared by every state's
            // SHUTDOWN transition and by INITIALIZING's failure inputs.
            al_FE_4 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillTimer );
            al_FE_4 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillLifeTimer );

            // hanlder for New Request
            al_FE_5 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportNewRequest );
            // The request is reported, sent, and then the send timer started. A TIMEOUT seen in
            // SENDING is therefore timed from after SendCurrent returns.
            al_FE_5 += new StateBase.SM_ActionFunction( m_stateMachineHost.SendCurrent );
            al_FE_5 += new StateBase.SM_ActionFunction( m_stateMachineHost.StartTimerForSend );

            // force a comms lost status when called
            al_FE_6 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportCommsLost );
            // Stopping both timers means a loss seen while sending or waiting leaves no timeout
            // pending in OFFLINE, and OFFLINE has no TIMEOUT transition.
            al_FE_6 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillTimer );
            al_FE_6 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillLifeTimer );

            // acknowledge the progress of the send
            al_FE_7 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportAdvance );
            // Reports are made first, then both timers are killed before the receive and life
            // timers start. The kills come before the starts, so they act on the send phase's
            // timers.
            al_FE_7 += new StateBase.SM_ActionFunction( m_stateMachineHost.ReportSendComplete );
            al_FE_7 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillTimer );
            al_FE_7 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillLifeTimer );
            // Starts the timing that AWAITING_RESPONSE and OFFLINE_WAITING later see as
            // FE_TIMEOUT.
            al_FE_7 += new StateBase.SM_ActionFunction( m_stateMachineHost.StartTimerForReceive );
            al_FE_7 += new StateBase.SM_ActionFunction( m_stateMachineHost.StartLifeTimer );

            // clean up after response is received
            al_FE_8 = new StateBase.SM_ActionFunction( m_stateMachineHost.ClearProtocol );
            // ClearProtocol runs before the advance and response reports. The timers stopped at
            // the end are those started by al_FE_7.
            al_FE_8 += new StateBase.SM_ActionFunction( m_stateMachineHost.ReportAdvance );
            al_FE_8 += new StateBase.SM_ActionFunction( m_stateMachineHost.ReportResponse );
            al_FE_8 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillTimer );
            al_FE_8 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillLifeTimer );

            // acknowledge we got our response and look for ready state
            al_FE_9 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportAdvance );
            // Unlike al_FE_8, this chain neither clears the protocol nor touches timers.
            // OFFLINE_BUT_READY is reached only after al_FE_8 has already done both.
            al_FE_9 += new StateBase.SM_ActionFunction( m_stateMachineHost.ReportResponse );

            // report we are ready flag
            al_FE_10 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportReadyStatus );

            // acknowledge that a send attempt failed or timed out
            al_FE_11 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportAdvance );
            // Same reports as al_FE_7 but without starting receive timers, so the machine returns
            // to IDLE with no timer running.
            al_FE_11 += new StateBase.SM_ActionFunction( m_stateMachineHost.ReportSendComplete );
            al_FE_11 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillTimer );
            al_FE_11 += new StateBase.SM_ActionFunction( m_stateMachineHost.KillLifeTimer );

            // report comms lost status
            al_FE_12 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportCommsLost );

            // report that we are not ready and that shutdown is complete
            al_FE_13 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportNotReadyStatus );

            // raise active flag when told to be active
            al_FE_14 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportActive );

            // internal inactive response function
            al_FE_15 = new StateBase.SM_ActionFunction( m_stateMachineHost.ReportInactive );

            // retry the current request
            al_FE_16 = new StateBase.SM_ActionFunction( m_stateMachineHost.RetryCurrentRequest );

        } // end InitializeActionLists()

        /// <summary>
        /// Creates the eleven states and attaches their transitions. The Transition arguments in
        /// use are: input, name, guard, action, target, then an alternative action and target
        /// chosen when the guard does not hold. A null target leaves only the action to run.
        /// </summary>
        protected override void InitializeStates()
        {
            // define the states
            state_FE_NOT_INITIALIZED = new StateBase( "FE_NOT_INITIALIZED" );
            // Every state other than NOT_INITIALIZED and SHUTTING_DOWN answers FE_SHUTDOWN with
            // al_FE_4 and moves to SHUTTING_DOWN.
            state_FE_INITIALIZING = new StateBase( "FE_INITIALIZING" );
            state_FE_IDLE = new StateBase( "FE_IDLE" );
            state_FE_SENDING = new StateBase( "FE_SENDING" );
            state_FE_AWAITING_RESPONSE = new StateBase( "FE_AWAITING_RESPONSE" );
            state_FE_OFFLINE = new StateBase( "FE_OFFLINE" );
            state_FE_OFFLINE_WAITING = new StateBase( "FE_OFFLINE_WAITING" );
            state_FE_OFFLINE_BUT_READY = new StateBase( "FE_OFFLINE_BUT_READY" );
            state_FE_SHUTTING_DOWN = new StateBase( "FE_SHUTTING_DOWN" );
            state_FE_INACTIVE_IDLE = new StateBase( "FE_INACTIVE_IDLE" );
            state_FE_INACTIVE_OFFLINE = new StateBase( "FE_INACTIVE_OFFLINE" );



            // populate each of the states with its transitions
            // first state

            // INITIAL STATE
            state_FE_NOT_INITIALIZED.AddTransition( new Transition(
                    (int)FE_StateInput.FE_INITIALIZE,
                    "NOT_INITIALIZED__INITIALIZE",
                    null,
                    al_FE_1,
                    state_FE_INITIALIZING,
                    null,
                    null ) );
            // special transitions for shutdown and perform request
            state_FE_NOT_INITIALIZED.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "NOT_INITIALIZED__SHUTDOWN",
                    null,
                    al_FE_2,
                    null,
                    null,
                    null ) );
            // A request before initialization gets only a not-ready report. No target is named.
            state_FE_NOT_INITIALIZED.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PERFORM_REQUEST,
                    "NOT_INITIALIZED__PERFORM_REQUEST",
                    null,
                    al_FE_2,    // same message as shutdown request
                    null,
                    null,
                    null ) );
            // STATE 2
            state_FE_INITIALIZING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_READY,
                    "INITIALIZING__PROTOCOL_READY",
                    null,
                    al_FE_3,
                    state_FE_INACTIVE_IDLE,
                    null,
                    null ) );
            // Shutdown during initialization runs the full shutdown chain, since the protocol may
            // already have been started by al_FE_1.
            state_FE_INITIALIZING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "INITIALIZING__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // A failed protocol start is handled exactly like a shutdown request.
            state_FE_INITIALIZING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_NOT_READY,
                    "INITIALIZING__PROTOCOL_NOT_READY",
                    null,
                    al_FE_4,    // same message as shutdown request
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // The timer from StartTimerForInitialize expiring is also treated as a shutdown.
            state_FE_INITIALIZING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_TIMEOUT,
                    "INITIALIZING__TIMEOUT",
                    null,
                    al_FE_4,    // same message as shutdown request
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // Requests that arrive while initializing are refused with a not-ready report, and the
            // state is unchanged.
            state_FE_INITIALIZING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PERFORM_REQUEST,
                    "INITIALIZING__PERFORM_REQUEST",
                    null,
                    al_FE_2,    // same message as shutdown request
                    null,
                    null,
                    null ) );
            // STATE 3
            state_FE_IDLE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_INITIALIZE,
                    "IDLE__INITIALIZE",
                    null,
                    al_FE_10,
                    null,
                    null,
                    null ) );
            // IDLE, SENDING and AWAITING_RESPONSE each answer a repeated FE_INITIALIZE by
            // reporting ready again, with no target state.
            state_FE_IDLE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "IDLE__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // A request from IDLE reports, sends and starts the send timer, then waits in SENDING
            // for SENT_COMPLETE or TIMEOUT.
            state_FE_IDLE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PERFORM_REQUEST,
                    "IDLE__PERFORM_REQUEST",
                    null,
                    al_FE_5,
                    state_FE_SENDING,
                    null,
                    null ) );
            // Protocol loss while idle only reports comms lost. No timers are killed here.
            state_FE_IDLE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_NOT_READY,
                    "IDLE__PROTOCOL_NOT_READY",
                    null,
                    al_FE_12,
                    state_FE_OFFLINE,
                    null,
                    null ) );
            // Going inactive keeps the protocol state: from IDLE it leads to INACTIVE_IDLE, and
            // from OFFLINE to INACTIVE_OFFLINE.
            state_FE_IDLE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_GO_INACTIVE,
                    "IDLE__GO_INACTIVE",
                    null,
                    al_FE_15,
                    state_FE_INACTIVE_IDLE,
                    null,
                    null ) );
            // STATE 4
            state_FE_SENDING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_INITIALIZE,
                    "SENDING__INITIALIZE",
                    null,
                    al_FE_10,
                    null,
                    null,
                    null ) );
            // SENDING lists no GO_INACTIVE or PERFORM_REQUEST transition.
            state_FE_SENDING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "SENDING__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // WasSendSuccessful picks the path. On success, al_FE_7 starts receive timing and
            // moves to AWAITING_RESPONSE. On failure, al_FE_11 stops timers and returns to IDLE.
            state_FE_SENDING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SENT_COMPLETE,
                    "SENDING__SENT_COMPLETE",
                    m_stateMachineHost.WasSendSuccessful,
                    al_FE_7,
                    state_FE_AWAITING_RESPONSE,
                    al_FE_11,
                    state_FE_IDLE ) );
            // A send timeout follows the same path as the failed-send branch above.
            state_FE_SENDING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_TIMEOUT,
                    "SENDING__TIMEOUT",
                    null,
                    al_FE_11,
                    state_FE_IDLE,
                    null,
                    null ) );
            // Comms loss while sending goes straight to OFFLINE through al_FE_6, so the request is
            // not kept waiting.
            state_FE_SENDING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_NOT_READY,
                    "SENDING__PROTOCOL_NOT_READY",
                    null,
                    al_FE_6,
                    state_FE_OFFLINE,
                    null,
                    null ) );
            // STATE 5
            state_FE_AWAITING_RESPONSE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_INITIALIZE,
                    "AWAITING_RESPONSE__INITIALIZE",
                    null,
                    al_FE_10,
                    null,
                    null,
                    null ) );
            // Shutdown here also kills the receive and life timers, since al_FE_4 kills both.
            state_FE_AWAITING_RESPONSE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "AWAITING_RESPONSE__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // No alternative action or target is supplied, so only data for which IsResponseRXd
            // holds completes the request through al_FE_8.
            state_FE_AWAITING_RESPONSE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_RECEIVED_DATA,
                    "AWAITING_RESPONSE__RECEIVED_DATA",
                    m_stateMachineHost.IsResponseRXd,
                    al_FE_8,
                    state_FE_IDLE,
                    null,
                    null ) );
            // IsTimeoutValidResponse decides what the timeout means. If it holds, the request
            // completes through al_FE_8. If not, al_FE_16 retries the request. Both branches end
            // in IDLE.
            state_FE_AWAITING_RESPONSE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_TIMEOUT,
                    "AWAITING_RESPONSE__TIMEOUT",
                    m_stateMachineHost.IsTimeoutValidResponse,
                    al_FE_8,
                    state_FE_IDLE,
                    al_FE_16,
                    state_FE_IDLE ) );
            // When CommsLossOKForCurrentRequest holds, no action runs, so the receive and life
            // timers keep going into OFFLINE_WAITING, which handles both RECEIVED_DATA and
            // TIMEOUT. Otherwise al_FE_6 kills them and moves to OFFLINE.
            state_FE_AWAITING_RESPONSE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_NOT_READY,
                    "AWAITING_RESPONSE__PROTOCOL_NOT_READY",
                    m_stateMachineHost.CommsLossOKForCurrentRequest,
                    null,
                    state_FE_OFFLINE_WAITING,
                    al_FE_6,
                    state_FE_OFFLINE ) );
            // STATE 6
            state_FE_OFFLINE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_READY,
                    "OFFLINE__PROTOCOL_READY",
                    null,
                    al_FE_10,
                    state_FE_IDLE,
                    null,
                    null ) );
            // OFFLINE has no TIMEOUT transition. The chains that lead here (al_FE_6 and al_FE_12)
            // either kill timers or are reached from IDLE.
            state_FE_OFFLINE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "OFFLINE__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // Requests while offline are answered with a comms-lost report, and the state is
            // unchanged.
            state_FE_OFFLINE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PERFORM_REQUEST,
                    "OFFLINE__PERFORM_REQUEST",
                    null,
                    al_FE_12,   // same output (comms lost) as what we advanced from
                    null,
                    null,
                    null ) );
            // The inactive offline state keeps the comms-lost condition for when GO_ACTIVE returns
            // to OFFLINE.
            state_FE_OFFLINE.AddTransition( new Transition(
                    (int)FE_StateInput.FE_GO_INACTIVE,
                    "OFFLINE__GO_INACTIVE",
                    null,
                    al_FE_15,
                    state_FE_INACTIVE_OFFLINE,
                    null,
                    null ) );
            // STATE 7
            state_FE_OFFLINE_WAITING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_READY,
                    "OFFLINE_WAITING__PROTOCOL_READY",
                    null,
                    null,
                    state_FE_AWAITING_RESPONSE,
                    null,
                    null ) );
            // OFFLINE_WAITING is reached only from AWAITING_RESPONSE, with its timers still
            // running.
            state_FE_OFFLINE_WAITING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "OFFLINE_WAITING__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // A response arriving while the protocol is down is completed at once by al_FE_8. The
            // move to OFFLINE_BUT_READY then waits for the protocol to return.
            state_FE_OFFLINE_WAITING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_RECEIVED_DATA,
                    "OFFLINE_WAITING__RECEIVED_DATA",
                    m_stateMachineHost.IsResponseRXd,
                    al_FE_8,
                    state_FE_OFFLINE_BUT_READY,
                    null,
                    null ) );
            // Both branches name al_FE_8 and OFFLINE_BUT_READY, so the outcome is the same
            // whichever way IsTimeoutValidResponse answers. No retry is attempted while offline.
            state_FE_OFFLINE_WAITING.AddTransition( new Transition(
                    (int)FE_StateInput.FE_TIMEOUT,
                    "OFFLINE_WAITING__TIMEOUT",
                    m_stateMachineHost.IsTimeoutValidResponse,
                    al_FE_8,
                    state_FE_OFFLINE_BUT_READY,
                    al_FE_8,
                    state_FE_OFFLINE_BUT_READY ) );
            // STATE 8
            state_FE_OFFLINE_BUT_READY.AddTransition( new Transition(
                    (int)FE_StateInput.FE_PROTOCOL_READY,
                    "OFFLINE_BUT_READY__PROTOCOL_READY",
                    null,
                    al_FE_9,
                    state_FE_IDLE,
                    null,
                    null ) );
            // OFFLINE_BUT_READY has no RECEIVED_DATA or TIMEOUT transition, since its request has
            // already been finished by al_FE_8.
            state_FE_OFFLINE_BUT_READY.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN,
                    "OFFLINE_BUT_READY__SHUTDOWN",
                    null,
                    al_FE_4,
                    state_FE_SHUTTING_DOWN,
                    null,
                    null ) );
            // STATE 9
            state_FE_SHUTTING_DOWN.AddTransition( new Transition(
                    (int)FE_StateInput.FE_SHUTDOWN_COMPLETE,
                    "SHUTTING_DOWN__SHUTDOWN_COMPLETE",
                    null,
                    al_FE_13,
                    state_FE_NOT_INITIALIZED,
                    null,
                    null ) );
			// STATE 10
			state_FE_INACTIVE_IDLE.AddTransition(new Transition(
					(int)FE_StateInput.FE_SHUTDOWN,
					"INACTIVE_IDLE__SHUTDOWN",
					null,
					al_FE_4,
					state_FE_SHUTTING_DOWN,
					null,
					null));
			// This is the only way from INACTIVE_IDLE to IDLE. ReportActive runs on the way.
			state_FE_INACTIVE_IDLE.AddTransition(new Transition(
					(int)FE_StateInput.FE_GO_ACTIVE,
					"INACTIVE_IDLE__GO_ACTIVE",
					null,
					al_FE_14,
					state_FE_IDLE,
					null,
					null));
			// Protocol loss while inactive changes the state but runs no action, so nothing is
			// reported.
			state_FE_INACTIVE_IDLE.AddTransition(new Transition(
					(int)FE_StateInput.FE_PROTOCOL_NOT_READY,
					"INACTIVE_IDLE__PROTOCOL_NOT_READY",
					null,
					null,
					state_FE_INACTIVE_OFFLINE,
					null,
					null));
			// STATE 11
			state_FE_INACTIVE_OFFLINE.AddTransition(new Transition(
					(int)FE_StateInput.FE_SHUTDOWN,
					"INACTIVE_OFFLINE__SHUTDOWN",
					null,
					al_FE_4,
					state_FE_SHUTTING_DOWN,
					null,
					null));
			// Protocol recovery while inactive also runs no action.
			state_FE_INACTIVE_OFFLINE.AddTransition(new Transition(
					(int)FE_StateInput.FE_PROTOCOL_READY,
					"INACTIVE_OFFLINE__PROTOCOL_READY",
					null,
					null,
					state_FE_INACTIVE_IDLE,
					null,
					null));
			// Becoming active while the protocol is down reports comms lost instead of running
			// ReportActive, and moves to OFFLINE.
			state_FE_INACTIVE_OFFLINE.AddTransition(new Transition(
					(int)FE_StateInput.FE_GO_ACTIVE,
					"INACTIVE_OFFLINE__GO_ACTIVE",
					null,
					al_FE_12,
					state_FE_OFFLINE,
					null,
					null));
			// set the top level state
			m_currentState = state_FE_NOT_INITIALIZED;  // pointer to the top level state
        } // end InitializeStates()

        /// <summary>
        /// Sets each action field to null. This drops the machine's own references to host methods,
        /// but Transitions built in InitializeStates keep the values they were given.
        /// </summary>
        protected override void DisposeActionLists()
        {
            // remove references to the actions
            al_FE_1 = null;
            al_FE_2 = null;
            al_FE_3 = null;
            al_FE_4 = null;
            al_FE_5 = null;
            al_FE_6 = null;
            al_FE_7 = null;
            al_FE_8 = null;
            al_FE_9 = null;
            al_FE_10 = null;
            al_FE_11 = null;
            al_FE_12 = null;
            al_FE_13 = null;
            al_FE_14 = null;
            al_FE_15 = null;
            al_FE_16 = null;

        } // end DisposeActionLists()
        #endregion
    } // end class FillEngineStateMachine
} // end namespace TorteMex.FillLoaderEngine
