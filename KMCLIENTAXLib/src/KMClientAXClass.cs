namespace KMCLIENTAXLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;



  /// <summary>DKMClientAX Class</summary>
  [Guid("D3C608B5-B664-4962-91B7-289DA892953A")]
  [ComSourceInterfaces("KMCLIENTAXLib._DKMClientAXEvents\0\0")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport()]
  public class KMClientAXClass : _DKMClientAX, KMClientAX, _DKMClientAXEvents_Event
  {

    /// <summary>MethodDispId</summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int kmsConnect([MarshalAs(UnmanagedType.BStr)] string ip, int port);

    /// <summary>MethodDispId</summary>
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string kmsInit();

    /// <summary>MethodDispId</summary>
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string SetKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string dn, [MarshalAs(UnmanagedType.BStr)] string dn_suffix, [MarshalAs(UnmanagedType.BStr)] string password);

    /// <summary>MethodDispId</summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string GetKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>MethodDispId</summary>
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string DelKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>MethodDispId</summary>
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string LocalDelKeyAndCert([MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>MethodDispId</summary>
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string ChangePasswordKey([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string oldPass, [MarshalAs(UnmanagedType.BStr)] string newPass);

    /// <summary>MethodDispId</summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int kmsDisconnect();

    /// <summary>MethodDispId</summary>
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string ChangePasswordAndSetKeyAndCert([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>MethodDispId</summary>
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string ChangeMedia([MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>MethodDispId</summary>
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string ChangeMediaCard([MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>MethodDispId</summary>
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string Error_MSG();

    /// <summary>MethodDispId</summary>
    [DispId(13)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string ChangePassword([MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>MethodDispId</summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool scard_CheckCardExist();

    /// <summary>MethodDispId</summary>
    [DispId(15)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string ChangeFromUSBToHard([MarshalAs(UnmanagedType.BStr)] string dn, [MarshalAs(UnmanagedType.BStr)] string password);

    /// <summary>MethodDispId</summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int IsCertNew([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>MethodDispId</summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int Cert_Status([MarshalAs(UnmanagedType.BStr)] string id, [MarshalAs(UnmanagedType.BStr)] string dn);

    /// <summary>MethodDispId</summary>
    [DispId(18)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string VerifyPassword([MarshalAs(UnmanagedType.BStr)] string dn, [MarshalAs(UnmanagedType.BStr)] string pass);

    /// <summary>MethodDispId</summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int CertBatchDel([MarshalAs(UnmanagedType.BStr)] string suffix);

    /// <summary>MethodDispId</summary>
    [DispId(20)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int FileAndDirBackup([MarshalAs(UnmanagedType.BStr)] string suffix);

    /// <summary>MethodDispId</summary>
    [DispId(21)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern string TIME_MSG();

    /// <summary>MethodDispId</summary>
    [DispId(-552)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AboutBox();
  }
}
