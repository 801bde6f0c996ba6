/*
 * Gives the engine's state machine inputs short names as int constants; the alias only shortens
 * the nested enum's name, and each constant takes its value from that enum, so the two stay in
 * step.
 */
using FE_StateInput = TorteMex.FillLoaderEngine.FillEngineStateMachine.FE_StateInput;

namespace TorteMex.FillLoaderEngine
{
    public partial class FillEngine
    {
        /// <summary>
        /// The state machine inputs under the names the engine raises them with; each value is
        /// the matching FillEngineStateMachine.FE_StateInput.
        /// </summary>
        protected static class Transition
        {
            public const int Initialize = (int)FE_StateInput.FE_INITIALIZE;
            /// <summary>
            /// LayerReady raises the FE_PROTOCOL_READY input.
            /// </summary>
            public const int LayerReady = (int)FE_StateInput.FE_PROTOCOL_READY;
            public const int Shutdown = (int)FE_StateInput.FE_SHUTDOWN;
            public const int PerformRequest = (int)FE_StateInput.FE_PERFORM_REQUEST;
            public const int SendComplete = (int)FE_StateInput.FE_SENT_COMPLETE;
            public const int DataReceived = (int)FE_StateInput.FE_RECEIVED_DATA;
            /// <summary>
            /// Failure raises FE_PROTOCOL_NOT_READY, the counterpart of the input LayerReady
            /// raises.
            /// </summary>
            public const int Failure = (int)FE_StateInput.FE_PROTOCOL_NOT_READY;
            public const int Timeout = (int)FE_StateInput.FE_TIMEOUT;
            public const int ShutdownDone = (int)FE_StateInput.FE_SHUTDOWN_COMPLETE;
            public const int Activate = (int)FE_StateInput.FE_GO_ACTIVE;
            public const int Deactivate = (int)FE_StateInput.FE_GO_INACTIVE;
        }
    }
}
