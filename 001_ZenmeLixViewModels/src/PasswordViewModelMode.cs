/*
 * Names three password dialog modes; EnterDialog is zero, the default value.
 */
namespace ZenmeLix.ViewModels
{
    public enum PasswordViewModelMode
    {
        EnterDialog,
        ConfigureDialog,
        EnterSecurityKeyAdminDialog
    }
}
