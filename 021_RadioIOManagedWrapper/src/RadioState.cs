namespace RadioIOManagedWrapper
{
/// <summary>
/// Result of RadioCommands.InitializeConnection; callers go on only with Success.
/// </summary>
public enum RadioState {
    Success = 0,
    NoRadio = 1,
    NotConnected = 2
};
}
