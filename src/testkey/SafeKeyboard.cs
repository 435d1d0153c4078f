/*
 * Managed mirrors of the Windows SetupAPI and HID structures, laid out sequentially so that
 * platform invoke can marshal them to and from native memory. Fixed-size inline arrays stand in
 * for the native GUID, the device path buffer and reserved fields, so every field offset matches
 * the native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace testkey
{
    /// <summary>
    /// Four inline byte arrays of 4, 2, 2 and 8 bytes give the 16-byte native GUID, with Data1 kept
    /// in raw memory order rather than read as an integer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    //最后发现有些电脑有问题（win7）系统 发现是 CharSet 定义问题 应该是 CharSet.Ansi 
    public struct GUID
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Data1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    //win7 发现是 CharSet 定义问题 应该是 CharSet.Ansi 
    public struct SP_INTERFACE_DEVICE_DATA
    {
        /// <summary>
        /// As with the native structure, cbSize has to hold the marshalled size before the
        /// structure is passed in.
        /// </summary>
        public int cbSize;
        public GUID InterfaceClassGuid;        
        public int Flags;
        public int Reserved;
    }
    /// <summary>
    /// Pack = 4 with an 8-byte cbSize places the GUID right after those 8 bytes, at offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct SP_INTERFACE_DEVICE_DATA_64
    {
        public Int64 cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public int Reserved;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    //win7 发现是 CharSet 定义问题 应该是 CharSet.Ansi 
    public struct SP_DEVINFO_DATA
    {
        public int cbSize;
        public GUID ClassGuid;
        public int DevInst;      
        public int Reserved;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    //win7 发现是 CharSet 定义问题 应该是 CharSet.Ansi 
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        /// <summary>
        /// Holds at most 255 bytes of ANSI path, inline after cbSize.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        public byte[] DevicePath;
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct HIDD_ATTRIBUTES
    {
        /// <summary>
        /// Size has to be set to the structure's size before it is filled.
        /// </summary>
        public int Size;
        public UInt16 VendorID;
        public UInt16 ProductID;
        public UInt16 VersionNumber;
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct HIDP_CAPS
    {
        public Int16 Usage;
        public Int16 UsagePage;
        public Int16 InputReportByteLength;
        public Int16 OutputReportByteLength;
        public Int16 FeatureReportByteLength;
        /// <summary>
        /// Exactly 17 inline values keep the offsets of the count fields that follow.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public Int16[] Reserved;
        public Int16 NumberLinkCollectionNodes;
        public Int16 NumberInputButtonCaps;
        public Int16 NumberInputValueCaps;
        public Int16 NumberInputDataIndices;
        public Int16 NumberOutputButtonCaps;
        public Int16 NumberOutputValueCaps;
        public Int16 NumberOutputDataIndices;
        public Int16 NumberFeatureButtonCaps;
        public Int16 NumberFeatureValueCaps;
        public Int16 NumberFeatureDataIndices;
    }
}
