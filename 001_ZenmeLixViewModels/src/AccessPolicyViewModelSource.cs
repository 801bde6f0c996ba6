/*
 * Enumerates five access policy sources; Unrestricted, the first, has value zero.
 */
namespace ZenmeLix.ViewModels
{
    public enum AccessPolicyViewModelSource
    {
        Unrestricted,
        ReadOnly,
        Custom,
        Dongle,
        Reserved
    }
}
