/*
 * Sidetone settings whose numeric values 0 to 3 serve as the stored byte codes.
 */
namespace Jalvelin.MDO
{
    public enum SideToneType
    {
        DISABLED = 0,
        LONG = 1,
        SHORT = 2,
        BOTH = 3,
    }
}
