/*
 * Declares a handler type for version-read abort events, carrying only the sender.
 */
namespace CodeLoaderUI
{
    public delegate void VersionReadAbortEventHandler(object sender);
}
