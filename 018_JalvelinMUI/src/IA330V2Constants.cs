namespace Jalvelin.MUI
{
  /// <summary>
  /// Value limits of the calibration fields that OMAPCalTypeB checks, by DAC width.
  /// </summary>
  public static class IA330V2Constants
  {
    public const ushort AFC_MIN_DAC_8BITS_OMAP = 0;
    public const ushort AFC_MAX_DAC_8BITS_OMAP = 255;
    public const ushort AFC_MIN_DAC_10BITS = 0;
    public const ushort AFC_MAX_DAC_10BITS = 1023;
    public const ushort AFC_MIN_DAC_12BITS = 0;
    public const ushort AFC_MAX_DAC_12BITS = 4095;
    public const ushort AFC_MIN_DAC_16BITS = 0;
    public const ushort AFC_MAX_DAC_16BITS = 65535;
    public const ushort TXPOWER_MIN_12BITS = 0;
    public const ushort TXPOWER_MAX_12BITS = 4095;
  }
}
