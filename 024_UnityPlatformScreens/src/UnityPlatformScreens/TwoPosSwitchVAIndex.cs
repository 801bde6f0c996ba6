/*
 * Groups two fixed string constants, named for positions A and B.
 */
namespace UnityPlatformScreens
{
    class TwoPosSwitchVAIndex
    {
        public const string PosAVAIndex = "_2PosA_VAIndex";
        public const string PosBVAIndex = "_2PosB_VAIndex";
    }
}
