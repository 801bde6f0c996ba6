/*
 * Push-to-talk edges that trigger encoding; values 0 to 3 serve as the byte codes.
 */
namespace Jalvelin.MDO
{
    public enum EncodeTriggerType
    {
        PTT_NONE = 0,
        PTT_PRESS = 1,
        PTT_RELEASE = 2,
        PTT_BOTH = 3,
    }
}
