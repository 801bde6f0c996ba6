/*
 * Builds a three-state machine (idle, communicating with radio, aborting) for the host engine,
 * whose methods serve as the actions and as the success guard. Each request accepted in idle runs
 * a prepare step followed by the shared ExecuteScript, then waits in the communicating state.
 * Completion there reports results and cleans up, abort moves to the aborting state, and a fatal
 * error reports failure and returns to idle from every state. InitializeActionLists must run
 * before InitializeStates, because each transition reads the action-list fields at the moment it
 * is built, and a list still null then stays null in that transition.
 */
using System;
using System.Reflection;

using TorteMex.Utility.StateMachine;

namespace VoiceAnnunciation
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class VAProgrammingEngineSM : PPC_StateMachine<VAProgrammingEngine>
    {
        bool m_isDisposed = false;

        /// <summary>
        /// Inputs are cast to int to key the transitions, so their numeric values, 0 through 7 in
        /// declaration order, identify each transition, and reordering the members changes them.
        /// </summary>
        public enum VA_StateInput
        {
            VA_SEND_FILES = 0,
            VA_EXTRACT_FILES,
            VA_REMOVE_FILES,
            VA_GET_RADIO_INFO,
            VA_EXTRACT_CONFIG_FILE,
            VA_COMMUNICATION_COMPLETE,
            VA_ABORT,
            VA_FATAL_ERROR,
        };

        /// <summary>
        /// Each list is a multicast delegate whose handlers run in the order they were added.
        /// </summary>
        StateBase.SM_ActionFunction al_VA_SendFiles = null;
        StateBase.SM_ActionFunction al_VA_ExtractFiles = null;
        StateBase.SM_ActionFunction al_VA_RemoveFiles = null;
        StateBase.SM_ActionFunction al_VA_GetRadioInfo = null;
        StateBase.SM_ActionFunction al_VA_ExtractConfigFile = null;
        StateBase.SM_ActionFunction al_VA_ReportFailure = null;
        StateBase.SM_ActionFunction al_VA_ReportSuccess = null;
        StateBase.SM_ActionFunction al_VA_ReportSuccessAndAnyInfo = null;
        StateBase.SM_ActionFunction al_VA_Abort = null;

        StateBase state_VA_IDLE = null;
        StateBase state_VA_COMMUNICATING_WITH_RADIO = null;
        StateBase state_VA_ABORTING = null;


        public VAProgrammingEngineSM(VAProgrammingEngine host)
            : base(host, "PROG_ENGINE_SM")
        { }

        protected override void InitializeActionLists()
        {
            if (m_isDisposed)
            {
                throw new System.ObjectDisposedException(ToString());
            }

            // Each request list adds its own prepare method before the shared ExecuteScript, so
            // preparation always runs first.
            al_VA_SendFiles = new StateBase.SM_ActionFunction(m_stateMachineHost.PrepareSendScript);
            al_VA_SendFiles += new StateBase.SM_ActionFunction(m_stateMachineHost.ExecuteScript);

            al_VA_ExtractFiles = new StateBase.SM_ActionFunction(m_stateMachineHost.PrepareExtractionScript);
            al_VA_ExtractFiles += new StateBase.SM_ActionFunction(m_stateMachineHost.ExecuteScript);

            al_VA_RemoveFiles = new StateBase.SM_ActionFunction(m_stateMachineHost.PrepareRemoveScript);
            al_VA_RemoveFiles += new StateBase.SM_ActionFunction(m_stateMachineHost.ExecuteScript);

            al_VA_GetRadioInfo = new StateBase.SM_ActionFunction(m_stateMachineHost.PrepareGetInfoScript);
            al_VA_GetRadioInfo += new StateBase.SM_ActionFunction(m_stateMachineHost.ExecuteScript);

            al_VA_ExtractConfigFile = new StateBase.SM_ActionFunction(m_stateMachineHost.PrepareExtractionConfigScript);
            al_VA_ExtractConfigFile += new StateBase.SM_ActionFunction(m_stateMachineHost.ExecuteScript);

            // PerformCleanup is added last to each report list, so cleanup follows the report.
            al_VA_ReportFailure = new StateBase.SM_ActionFunction(m_stateMachineHost.ReportFailure);
            al_VA_ReportFailure += new StateBase.SM_ActionFunction(m_stateMachineHost.PerformCleanup);

            al_VA_ReportSuccess = new StateBase.SM_ActionFunction(m_stateMachineHost.ReportSuccess);
            al_VA_ReportSuccess += new StateBase.SM_ActionFunction(m_stateMachineHost.PerformCleanup);

            // Gathered info is reported before success, then cleanup runs, all in one list.
            al_VA_ReportSuccessAndAnyInfo = new StateBase.SM_ActionFunction(m_stateMachineHost.ReportAnyGatheredInfo);
            al_VA_ReportSuccessAndAnyInfo += new StateBase.SM_ActionFunction(m_stateMachineHost.ReportSuccess);
            al_VA_ReportSuccessAndAnyInfo += new StateBase.SM_ActionFunction(m_stateMachineHost.PerformCleanup);

            // This list has no cleanup step; cleanup happens only if the aborting state later
            // receives completion or a fatal error.
            al_VA_Abort = new StateBase.SM_ActionFunction(m_stateMachineHost.AbortCommunication);
        }

        protected override void InitializeStates()
        {
            if (m_isDisposed)
            {
                throw new System.ObjectDisposedException(ToString());
            }

            state_VA_IDLE = new StateBase("PP_IDLE");
            state_VA_COMMUNICATING_WITH_RADIO = new StateBase("PP_COMMUNICATING_WITH_RADIO");
            state_VA_ABORTING = new StateBase("PP_ABORTING");


            // Requests are accepted only in idle, because the communicating and aborting states
            // define no transitions for these five inputs.
            state_VA_IDLE.AddTransition(new Transition((int)VA_StateInput.VA_SEND_FILES, "IDLE__SEND_FILES", null, al_VA_SendFiles, state_VA_COMMUNICATING_WITH_RADIO, null, null));
            state_VA_IDLE.AddTransition(new Transition((int)VA_StateInput.VA_EXTRACT_FILES, "IDLE__EXTRACT_FILES", null, al_VA_ExtractFiles, state_VA_COMMUNICATING_WITH_RADIO, null, null));
            state_VA_IDLE.AddTransition(new Transition((int)VA_StateInput.VA_REMOVE_FILES, "IDLE__REMOVE_FILES", null, al_VA_RemoveFiles, state_VA_COMMUNICATING_WITH_RADIO, null, null));
            state_VA_IDLE.AddTransition(new Transition((int)VA_StateInput.VA_GET_RADIO_INFO, "IDLE__GET_RADIO_INFO", null, al_VA_GetRadioInfo, state_VA_COMMUNICATING_WITH_RADIO, null, null));
            state_VA_IDLE.AddTransition(new Transition((int)VA_StateInput.VA_EXTRACT_CONFIG_FILE, "IDLE__EXTRACT_CONFIG_FILE", null, al_VA_ExtractConfigFile, state_VA_COMMUNICATING_WITH_RADIO, null, null));
            // A fatal error in idle reports failure, runs cleanup and stays in idle.
            state_VA_IDLE.AddTransition(new Transition((int)VA_StateInput.VA_FATAL_ERROR, "IDLE__FATAL_ERROR", null, al_VA_ReportFailure, state_VA_IDLE, null, null));

            // The guard picks the branch: if it returns true, success (failure when a gathered
            // file cannot be extracted) and gathered info are reported, otherwise failure is
            // reported; both branches return to idle.
            state_VA_COMMUNICATING_WITH_RADIO.AddTransition(new Transition((int)VA_StateInput.VA_COMMUNICATION_COMPLETE, "COMMUNICATING_WITH_RADIO__COMMUNICATION_COMPLETE", m_stateMachineHost.WasCommunicationSuccessful, al_VA_ReportSuccessAndAnyInfo, state_VA_IDLE, al_VA_ReportFailure, state_VA_IDLE));
            // Abort reports nothing yet; the outcome is reported when completion or a fatal error
            // arrives in the aborting state.
            state_VA_COMMUNICATING_WITH_RADIO.AddTransition(new Transition((int)VA_StateInput.VA_ABORT, "COMMUNICATING_WITH_RADIO__ABORT", null, al_VA_Abort, state_VA_ABORTING, null, null));
            state_VA_COMMUNICATING_WITH_RADIO.AddTransition(new Transition((int)VA_StateInput.VA_FATAL_ERROR, "COMMUNICATING_WITH_RADIO__FATAL_ERROR", null, al_VA_ReportFailure, state_VA_IDLE, null, null));

            // A second abort while aborting returns to idle with no action list, so neither a
            // failure report nor cleanup runs on this path.
            state_VA_ABORTING.AddTransition(new Transition((int)VA_StateInput.VA_ABORT, "ABORTING__ABORT", null, null, state_VA_IDLE, null, null));
            // Completion after an abort uses the failure list with no guard, so an aborted run is
            // reported as a failure.
            state_VA_ABORTING.AddTransition(new Transition((int)VA_StateInput.VA_COMMUNICATION_COMPLETE, "ABORTING__COMMUNICATION_COMPLETE", null, al_VA_ReportFailure, state_VA_IDLE, null, null));
            state_VA_ABORTING.AddTransition(new Transition((int)VA_StateInput.VA_FATAL_ERROR, "ABORTING__FATAL_ERROR", null, al_VA_ReportFailure, state_VA_IDLE, null, null));


            // The starting state is set only after all transitions are attached, so the machine
            // begins in idle.
            m_currentState = state_VA_IDLE;
        }

        /// <summary>
        /// Nulling these fields does not change the delegate values already passed to transitions.
        /// </summary>
        protected override void DisposeActionLists()
        {
            if (m_isDisposed)
            {
                throw new System.ObjectDisposedException(ToString());
            }

            al_VA_SendFiles = null;
            al_VA_ExtractFiles = null;
            al_VA_RemoveFiles = null;
            al_VA_GetRadioInfo = null;
            al_VA_ExtractConfigFile = null;
            al_VA_ReportFailure = null;
            al_VA_ReportSuccess = null;
            al_VA_ReportSuccessAndAnyInfo = null;
            al_VA_Abort = null;
        }

    }
}
