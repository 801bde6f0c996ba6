/*
 * Command codes that ProcessCommand casts to int for the native call.
 */
namespace RadioIOManagedWrapper
{
/// <summary>
/// Values cross as raw integers, so keep these numbers unchanged.
/// </summary>
public enum CommandModes {
    CODE_WRITE = 0,
    CODE_READ = 1,
    CODE_READ_ALL = 2,
    CODE_READ_FLASH = 3,
    CODE_REMOVE_FILE = 4,
    CODE_REMOVE_ALL_FILES = 5,
    CODE_FORMAT = 6
};
}
