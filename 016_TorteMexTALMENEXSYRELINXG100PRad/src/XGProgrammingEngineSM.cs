#region File Level Comment Block

//
// Classification: UNCLASSIFIED
//

#endregion

#region Using Directives

using System.Reflection;

using TorteMex.Utility.StateMachine;

#endregion

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	//==========================================================
	//
	// CLASS: XGProgrammingEngineSM
	//
	//!  This is the XGProgrammingEngine's state machine

	/// <summary>
	/// Class: XGProgrammingEngineSM
	/// Purpose: This is the XGProgrammingEngine's state machine
	/// </summary>
	///
	//==========================================================

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class XGProgrammingEngineSM : PPC_StateMachine<XGProgrammingEngine>
	{
		#region Constant Data and Other Declarations

		//
		//********************************************************************
		//
		//  Input To StateMachine
		//
		//********************************************************************
		//
		public enum PP_StateInput
		{
			/// <summary>
			/// Each transition below is keyed by one of these values cast to long, so a state
			/// reacts only to the inputs it registers. By default numbering, PP_SEND_FILES is 0 and
			/// PP_FATAL_ERROR is 9.
			/// </summary>
			PP_SEND_FILES,
			PP_EXTRACT_FILES,
			PP_REMOVE_FILES,
			PP_ACTIVATE_FILE,
			PP_REVERT_TO_DEFAULT_FILL,
			PP_SEND_FIRMWARE,
			PP_GET_RADIO_INFO,
			PP_COMMUNICATION_COMPLETE,
			PP_ABORT,
			PP_FATAL_ERROR
		}

		/// <summary>
		/// The inputs under the names the engine raises them with; each value is the matching
		/// PP_StateInput.
		/// </summary>
		public enum Inputs
		{
			/// <summary>
			/// Each name takes its PP_StateInput value, so casting either enum to long gives the
			/// same key. For example, PrepareAndRunSendScript and PP_SEND_FILES both give 0.
			/// </summary>
			PrepareAndRunSendScript = PP_StateInput.PP_SEND_FILES,
			PrepareAndRunExtractScript = PP_StateInput.PP_EXTRACT_FILES,
			PrepareAndRunRemoveScript = PP_StateInput.PP_REMOVE_FILES,
			PrepareAndRunActivationScript = PP_StateInput.PP_ACTIVATE_FILE,
			PrepareAndRunRevertToDefaultFillScript = PP_StateInput.PP_REVERT_TO_DEFAULT_FILL,
			PrepareAndRunFirmwareProgramScript = PP_StateInput.PP_SEND_FIRMWARE,
			GetInfoSessionReady = PP_StateInput.PP_GET_RADIO_INFO,
			ShutdownComplete = PP_StateInput.PP_COMMUNICATION_COMPLETE,
			AbortCommunications = PP_StateInput.PP_ABORT,
			FatalError = PP_StateInput.PP_FATAL_ERROR
		}

		#endregion // Constant Data and Other Declarations

		#region Private Fields

		/// <summary>
		/// Checked at the start of each initialize and dispose method, which throws
		/// ObjectDisposedException when it is true.
		/// </summary>
		private bool m_isDisposed;

		//
		// Action lists
		//
		private StateBase.SM_ActionFunction al_PP_SendFiles;
		/// <summary>
		/// Each action list is a multicast delegate built in InitializeActionLists, and invoking it
		/// runs its host methods in the order they were added.
		/// </summary>
		private StateBase.SM_ActionFunction al_PP_ExtractFiles;
		private StateBase.SM_ActionFunction al_PP_RemoveFiles;
		private StateBase.SM_ActionFunction al_PP_ActivateFile;
		private StateBase.SM_ActionFunction al_PP_RevertToDefaultFill;
		private StateBase.SM_ActionFunction al_PP_SendFirmware;
		private StateBase.SM_ActionFunction al_PP_GetRadioInfo;
		/// <summary>
		/// Shared by several transitions: a fatal error in any state, an unsuccessful completion,
		/// and a completion that arrives while aborting.
		/// </summary>
		private StateBase.SM_ActionFunction al_PP_ReportFailure;
		private StateBase.SM_ActionFunction al_PP_ReportSuccess;
		/// <summary>
		/// Used only by the successful branch of completion while communicating, so gathered info
		/// is reported before success is reported.
		/// </summary>
		private StateBase.SM_ActionFunction al_PP_ReportSuccessAndAnyInfo;
		private StateBase.SM_ActionFunction al_PP_Abort;

		//
		// States
		//
		private StateBase state_PP_IDLE;
		/// <summary>
		/// The machine starts in idle, and every transition out of communicating or aborting ends
		/// in idle, either directly or after one more input.
		/// </summary>
		private StateBase state_PP_COMMUNICATING_WITH_RADIO;
		private StateBase state_PP_ABORTING;

		#endregion // Private Fields

		#region Constructors

		//==========================================================
		//
		// Constructors: XGProgrammingEngineSM
		//
		public XGProgrammingEngineSM(XGProgrammingEngine host)
			: base(host, "PROG_ENGINE_SM")
		{
		}

		#endregion // Constructors

		#region Protected Method Implementation

		//==========================================================
		//
		// Method Name: InitializeActionLists
		//
		protected override void InitializeActionLists()
		{
			// Building lists after disposal would bind host methods to a machine that is no longer
			// usable, so this throws instead.
			if (m_isDisposed)
				throw new System.ObjectDisposedException(this.ToString());

			// Nulling first means that running initialization again rebuilds the list instead of
			// appending the same host methods a second time.
			al_PP_SendFiles = null;
			al_PP_SendFiles += m_stateMachineHost.PrepareSendScript;
			// The prepare step must come before ExecuteScript because the delegate runs in add
			// order. The operation lists differ only in which script the host prepares.
			al_PP_SendFiles += m_stateMachineHost.ExecuteScript;

			al_PP_ExtractFiles = null;
			al_PP_ExtractFiles += m_stateMachineHost.PrepareExtractionScript;
			al_PP_ExtractFiles += m_stateMachineHost.ExecuteScript;

			al_PP_RemoveFiles = null;
			al_PP_RemoveFiles += m_stateMachineHost.PrepareRemoveScript;
			al_PP_RemoveFiles += m_stateMachineHost.ExecuteScript;

			al_PP_ActivateFile = null;
			al_PP_ActivateFile += m_stateMachineHost.PrepareActivationScript;
			al_PP_ActivateFile += m_stateMachineHost.ExecuteScript;

			al_PP_RevertToDefaultFill = null;
			al_PP_RevertToDefaultFill += m_stateMachineHost.PrepareRevertToDefaultFillScript;
			al_PP_RevertToDefaultFill += m_stateMachineHost.ExecuteScript;

			al_PP_SendFirmware = null;
			al_PP_SendFirmware += m_stateMachineHost.PrepareFirmwareScript;
			al_PP_SendFirmware += m_stateMachineHost.ExecuteScript;

			al_PP_GetRadioInfo = null;
			al_PP_GetRadioInfo += m_stateMachineHost.PrepareGetInfoScript;
			al_PP_GetRadioInfo += m_stateMachineHost.ExecuteScript;

			al_PP_ReportFailure = null;
			// Failure is reported before PerformCleanup runs, so the report happens before
			// cleanup.
			al_PP_ReportFailure += m_stateMachineHost.ReportFailure;
			al_PP_ReportFailure += m_stateMachineHost.PerformCleanup;

			al_PP_ReportSuccess = null;
			al_PP_ReportSuccess += m_stateMachineHost.ReportSuccess;
			al_PP_ReportSuccess += m_stateMachineHost.PerformCleanup;

			al_PP_ReportSuccessAndAnyInfo = null;
			// Gathered info is reported first, then success, then cleanup. This list serves every
			// successful completion, not only radio-info requests.
			al_PP_ReportSuccessAndAnyInfo += m_stateMachineHost.ReportAnyGatheredInfo;
			al_PP_ReportSuccessAndAnyInfo += m_stateMachineHost.ReportSuccess;
			al_PP_ReportSuccessAndAnyInfo += m_stateMachineHost.PerformCleanup;

			al_PP_Abort = null;
			// Abort does no cleanup itself. Cleanup runs later only if the aborting state then
			// gets a completion or a fatal error, through the failure list.
			al_PP_Abort += m_stateMachineHost.AbortCommunication;

		} // End InitializeActionLists

		//==========================================================
		//
		// Method Name: InitializeStates
		//
		protected override void InitializeStates()
		{
			// Same disposal guard as the action lists.
			if (m_isDisposed)
				throw new System.ObjectDisposedException(this.ToString());

			// States are created before any transition because transitions name their target
			// states. A Transition receives each delegate's value when it is constructed, so
			// InitializeActionLists must already have run or these transitions would hold null
			// actions.
			state_PP_IDLE = new StateBase("PP_IDLE");
			state_PP_COMMUNICATING_WITH_RADIO = new StateBase("PP_COMMUNICATING_WITH_RADIO");
			state_PP_ABORTING = new StateBase("PP_ABORTING");

			//
			// PP_IDLE transitions
			//
			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_SEND_FILES,
					"IDLE__SEND_FILES",
					null,
					al_PP_SendFiles,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			// Like the send transition above, each operation input runs its prepare-and-execute
			// list with no guard and moves to communicating.
			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_EXTRACT_FILES,
					"IDLE__EXTRACT_FILES",
					null,
					al_PP_ExtractFiles,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_REMOVE_FILES,
					"IDLE__REMOVE_FILES",
					null,
					al_PP_RemoveFiles,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_ACTIVATE_FILE,
					"IDLE__ACTIVATE_FILE",
					null,
					al_PP_ActivateFile,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_REVERT_TO_DEFAULT_FILL,
					"IDLE__ACTIVATE_FILE",
					null,
					al_PP_RevertToDefaultFill,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_SEND_FIRMWARE,
					"IDLE__SEND_FIRMWARE",
					null,
					al_PP_SendFirmware,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			// Info gathered by this script is reported only when completion succeeds, through the
			// success-and-info list.
			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_GET_RADIO_INFO,
					"IDLE__GET_RADIO_INFO",
					null,
					al_PP_GetRadioInfo,
					state_PP_COMMUNICATING_WITH_RADIO,
					null,
					null
				)
			);

			// A fatal error while idle reports failure and cleans up, but the machine stays idle.
			state_PP_IDLE.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_FATAL_ERROR,
					"IDLE__FATAL_ERROR",
					null,
					al_PP_ReportFailure,
					state_PP_IDLE,
					null,
					null
				)
			);

			//
			// PP_COMMUNICATING_WITH_RADIO transitions
			//
			state_PP_COMMUNICATING_WITH_RADIO.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_COMMUNICATION_COMPLETE,
					"COMMUNICATING_WITH_RADIO__COMMUNICATION_COMPLETE",
					new StateBase.SM_BoolFunction(m_stateMachineHost.WasCommunicationSuccessful),
					al_PP_ReportSuccessAndAnyInfo,
					state_PP_IDLE,
					al_PP_ReportFailure,
					state_PP_IDLE
				)
			);

			// The completion transition above is guarded by WasCommunicationSuccessful: true runs
			// the success-and-info list and false runs the failure list, and both go to idle. An
			// abort instead calls AbortCommunication and waits in aborting for the session to end.
			state_PP_COMMUNICATING_WITH_RADIO.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_ABORT,
					"COMMUNICATING_WITH_RADIO__ABORT",
					null,
					al_PP_Abort,
					state_PP_ABORTING,
					null,
					null
				)
			);

			// A fatal error mid-session reports failure and returns straight to idle without
			// calling AbortCommunication.
			state_PP_COMMUNICATING_WITH_RADIO.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_FATAL_ERROR,
					"COMMUNICATING_WITH_RADIO__FATAL_ERROR",
					null,
					al_PP_ReportFailure,
					state_PP_IDLE,
					null,
					null
				)
			);

			//
			// ABORTING transitions
			//
			state_PP_ABORTING.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_ABORT,
					"ABORTING__ABORT",
					null,
					null,
					state_PP_IDLE,
					null,
					null
				)
			);

			// A completion that arrives after an abort was requested reports failure, then returns
			// to idle: the aborted session skipped the rest of its script.
			state_PP_ABORTING.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_COMMUNICATION_COMPLETE,
					"ABORTING__COMMUNICATION_COMPLETE",
					null,
					al_PP_ReportFailure,
					state_PP_IDLE,
					null,
					null
				)
			);

			// In aborting, a second abort returns to idle with no action at all, while a fatal
			// error reports failure and cleans up like a late completion does.
			state_PP_ABORTING.AddTransition(
				new Transition(
					(long)PP_StateInput.PP_FATAL_ERROR,
					"ABORTING__FATAL_ERROR",
					null,
					al_PP_ReportFailure,
					state_PP_IDLE,
					null,
					null
				)
			);


			// Set last, after every transition is registered, so each run of initialization starts
			// the machine in idle.
			m_currentState = state_PP_IDLE;

		} // End InitializeStates

		//==========================================================
		//
		// Method Name: DisposeActionLists
		//
		protected override void DisposeActionLists()
		{
			// Same disposal guard as the initialize methods.
			if (m_isDisposed)
				throw new System.ObjectDisposedException(this.ToString());

			// Clearing the fields releases this class's references to host methods. Transitions
			// built earlier keep the delegate objects they were given.
			al_PP_SendFiles = null;
			al_PP_ExtractFiles = null;
			al_PP_RemoveFiles = null;
			al_PP_ActivateFile = null;
			al_PP_RevertToDefaultFill = null;
			al_PP_SendFirmware = null;
			al_PP_GetRadioInfo = null;
			al_PP_ReportFailure = null;
			al_PP_ReportSuccess = null;
			al_PP_ReportSuccessAndAnyInfo = null;
			al_PP_Abort = null;

		} // End DisposeActionLists

		#endregion // Protected Method Implementation
	}
}
