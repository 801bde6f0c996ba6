using PS_StateInput = TorteMex.FillLoaderEngine.ProgSessionStateMachine.PS_StateInput;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// The session's state machine inputs under the names the session raises them with; each
    /// value is the matching ProgSessionStateMachine.PS_StateInput.
    /// </summary>
    public enum ProgSessionEvent
    {
        SS_Initialize = PS_StateInput.PS_INITIALIZE,
        SS_StartFill = PS_StateInput.PS_START,
        SS_Shutdown = PS_StateInput.PS_SHUTDOWN,
        SS_Abort = PS_StateInput.PS_ABORT,
        SE_EngineInitReady = PS_StateInput.PS_ENGINE_READY,
        SE_EngineInitAbort = PS_StateInput.PS_ENGINE_NOT_READY,
        SE_RequestResponded = PS_StateInput.PS_REQUEST_RESULT,
        SE_RequestSent = PS_StateInput.PS_REQUEST_SENT_COMPLETE,
        SE_EngineCommsLost = PS_StateInput.PS_ENGINE_COMMS_LOST,
        SE_EngineInactive = PS_StateInput.PS_ENGINE_NOT_ACTIVE,
        SE_EngineActive = PS_StateInput.PS_ENGINE_ACTIVE,
    }
}
