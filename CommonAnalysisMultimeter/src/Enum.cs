/*
 * Named byte values from the meter's data: Stalls is read from payload byte 1, Command from
 * payload byte 0 and as the key byte getCommand sends.
 */
namespace CommonAnalysisMultimeter
{
    /// <summary>
    /// Values are cast from raw bytes, so an unlisted byte gives an unnamed Stalls value, not an
    /// error.
    /// </summary>
    public enum Stalls
    {
        CH_DCV = 0x01,
        CH_OHM_BZ_DIO_CAP = 0x02,
        CH_HZ = 0x03,
        CH_TYPE_K = 0x04,
        CH_10A = 0x05,
        CH_MA = 0x06,
        CH_UA = 0x07,
        CH_FLEXIBLE_COIL = 0x08,
        CH_ACV = 0x09
    }
    public enum Command
    {

        RealtimeData = 0xC3,
        LowElectricity = 0xC5,
        HOLD = 0x90,
        MAXMIN = 0x91,
        SwitchMODE = 0xAD,
        VEL_TEMP_TYPE_K = 0xA2,
        Backlight = 0xA3,
        UP = 0xA4,
        Down = 0xA5,
        SwitchSoundMode = 0xA6,
        Shutdown = 0xA7,
        GetSerialNumber = 0xAE,
        GetFirmwareVersion = 0xAF
    }
    public enum DisplayType
    {
        DMM = 0,
        IRandDMM = 1
    }
}
