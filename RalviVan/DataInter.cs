using System.Runtime.InteropServices;

namespace RalviVan.DataInter
{
    /// <summary>
    /// Device information as the driver writes it into the 64-byte buffer of GetDeviceInfo:
    /// 32 bytes of serial number, 16 bytes of device type, then the first-use flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct DeviceInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceSN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DeviceType;
        public int isFirstUse;
    }

    /// <summary>
    /// Partition sizes as the driver writes them into the buffer of GetPartationInfo: two
    /// little-endian sector counts of 8 bytes each, total first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DevPartInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TotalSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] UseSize;
    }

    /// <summary>
    /// Answers of GetEncryptStatus and GetLockStatus; any other value means the drive did not
    /// give a definite answer.
    /// </summary>
    public enum Status
    {
        No = 0,
        Yes = 1,
        Err = 2
    }
}
