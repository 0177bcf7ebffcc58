namespace KMCLIENTAXLib
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>InterfaceIId: 676faf58-830b-42d2-b0dd-4422ae82f325</summary>
  [ComImport()]
  [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
  [Guid("676FAF58-830B-42D2-B0DD-4422AE82F325")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DKMClientAX
  {
    
    /// <summary>DispId: 0x00000001</summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    int kmsConnect([MarshalAs(UnmanagedType.BStr)] string ip, int port);

    /// <summary>DispId: 0x00000002</summary>
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string kmsInit();

    /// <summary>DispId: 0x00000003</summary>
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string SetKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string dn, [MarshalAs(UnmanagedType.BStr)] string dn_suffix, [MarshalAs(UnmanagedType.BStr)] string password);

    /// <summary>DispId: 0x00000004</summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string GetKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>DispId: 0x00000005</summary>
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string DelKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>DispId: 0x00000006</summary>
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string LocalDelKeyAndCert([MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>DispId: 0x00000007</summary>
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string ChangePasswordKey([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string oldPass, [MarshalAs(UnmanagedType.BStr)] string newPass);

    /// <summary>DispId: 0x00000008</summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    int kmsDisconnect();

    /// <summary>DispId: 0x00000009</summary>
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string ChangePasswordAndSetKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>DispId: 0x0000000A</summary>
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string ChangeMedia([MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>DispId: 0x0000000B</summary>
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string ChangeMediaCard([MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>DispId: 0x0000000C</summary>
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string Error_MSG();

    /// <summary>DispId: 0x0000000D</summary>
    [DispId(13)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string ChangePassword([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>DispId: 0x0000000E</summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    bool scard_CheckCardExist();

    /// <summary>DispId: 0x0000000F</summary>
    [DispId(15)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string ChangeFromUSBToHard([MarshalAs(UnmanagedType.BStr)] string dn, [MarshalAs(UnmanagedType.BStr)] string password);

    /// <summary>DispId: 0x00000010</summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    int IsCertNew([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>DispId: 0x00000011</summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    int Cert_Status([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>DispId: 0x00000012</summary>
    [DispId(18)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string VerifyPassword([MarshalAs(UnmanagedType.BStr)] string dn, [MarshalAs(UnmanagedType.BStr)] string pass);

    /// <summary>DispId: 0x00000013</summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    int CertBatchDel([MarshalAs(UnmanagedType.BStr)] string suffix);

    /// <summary>DispId: 0x00000014</summary>
    [DispId(20)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    int FileAndDirBackup([MarshalAs(UnmanagedType.BStr)] string suffix);

    /// <summary>DispId: 0x00000015</summary>
    [DispId(21)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    string TIME_MSG();

    /// <summary>DispId: 0xFFFFFDD8</summary>
    [DispId(-552)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void AboutBox();
  }
}
