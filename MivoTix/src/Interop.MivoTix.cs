/*
 * Declares the managed view of an existing COM dispatch interface whose members cover certificate
 * handling, device and dialog settings, signing, verification, encryption, hashing and error
 * retrieval, so managed code can call an external component. No member has a managed body. Each
 * call goes from the caller through the runtime to the COM object's IDispatch, which picks the
 * member by its DispId and converts the arguments and the result. Strings travel as BSTRs and
 * integers as 32-bit values, and results come back as int, string or bool, with one void member.
 * The interface keeps no managed state, so any lasting effect of a call, such as one made by a Set
 * member, can only be held by the COM object.
 */
namespace MivoTix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// These flags describe the interface to type-library tools: FHidden hides it from browsers and
    /// FDispatchable records that it derives from IDispatch. With the Guid, InterfaceIsIDispatch
    /// and ComImport below, casting a COM object to this type queries it for that interface ID, and
    /// every call is made late-bound through IDispatch.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("0EDB4A62-08E2-4D4C-9EED-9FF006A6BCF6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DRenteTro
    {
        
        /// <summary>
        /// PreserveSig together with InternalCall means the runtime supplies the implementation and
        /// hands back the member's declared result. The DispId, not the method name, selects the
        /// COM member, so renaming a method keeps it working, but changing a DispId silently routes
        /// calls to a different member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        int About();
        
        /// <summary>
        /// The user ID is converted to a BSTR for the call. A null string arrives as a null BSTR
        /// and an empty string as an empty BSTR, so callers should not assume the two behave alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        int CertManager_Backup([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        int CertManager_Recover([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        /// <summary>
        /// All four arguments are strings taken by position, so swapping reference number, auth
        /// code, user ID or password still compiles. IssueCertExt (DispId 71) takes the same four
        /// in the same order plus a mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        int CertManager_Issue([In(), MarshalAs(UnmanagedType.BStr)] string pszRefNo, [In(), MarshalAs(UnmanagedType.BStr)] string pszAuthCode, [In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd);
        
        /// <summary>
        /// Suspend, Revoke, KeyNew and CertNew all share the (user ID, password) shape, so only the
        /// method chosen, and through it the DispId, tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        int CertManager_Suspend([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        int CertManager_Revoke([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        int CertManager_KeyNew([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        int CertManager_CertNew([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd);
        
        /// <summary>
        /// Old and new password are adjacent strings of the same type, so reversing them is not
        /// caught at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        int CertManager_ChangePassword([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszOldPasswd, [In(), MarshalAs(UnmanagedType.BStr)] string pszNewPasswd);
        
        /// <summary>
        /// Takes only a user ID and returns an int; the meaning of the returned values is not
        /// defined in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        int CertManager_Status([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        int ChangeStorageMedia([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        int RemoveFromMedia([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        int VerifyPassword([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        /// <summary>
        /// The port number is passed by value as a 32-bit integer; no range is enforced on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        int SetSmartCardPort(int nPort);
        
        /// <summary>
        /// The int mode setters from here on forward whatever value is given, and the accepted
        /// values are known only to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        int SetSelectDialogMode(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        int SetDisketteDrive(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        int SetMiscMedia(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        int ShowConfigMenu();
        
        /// <summary>
        /// The user ID and password go in as BSTRs, and only an int comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        int ExportP12([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pPasswd);
        
        /// <summary>
        /// Takes only a password string, unlike ExportP12, which also takes a user ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        int ImportP12([In(), MarshalAs(UnmanagedType.BStr)] string pPasswd);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        int SetWrongPasswordLimit(int count);
        
        /// <summary>
        /// Takes no arguments, while SetCmpConfig (DispId 64) takes both an address string and a
        /// port.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        int SetCmpPort80();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        int AutoBackup(int mode);
        
        /// <summary>
        /// The PIN goes over as a BSTR like every other string argument here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        int SetGlobalCardPin([In(), MarshalAs(UnmanagedType.BStr)] string pszPin);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        int SetCardApi([In(), MarshalAs(UnmanagedType.BStr)] string apiName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        int SetUserId([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        int SetApiCompatibleMode(int mode);
        
        /// <summary>
        /// Both host and mode are strings here, unlike the int mode arguments elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        int SetServiceMode([In(), MarshalAs(UnmanagedType.BStr)] string host, [In(), MarshalAs(UnmanagedType.BStr)] string mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        int SetSessionServicePort(int port);
        
        /// <summary>
        /// The BSTR the COM member returns is converted by the runtime into a managed string, and a
        /// null BSTR comes back as null, so callers should check for null before using the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastErrorMsg();
        
        /// <summary>
        /// Returns a plain int with no arguments, so it reads whatever the COM object holds at the
        /// time of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        int GetLastErrorCode();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        int LocalPathValidationOnOff(int Flag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        int LocalCertPathInclude(int Flag);
        
        /// <summary>
        /// Both arguments and the result are strings; nothing about their format is checked on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetToken([In(), MarshalAs(UnmanagedType.BStr)] string pString, [In(), MarshalAs(UnmanagedType.BStr)] string pToken);
        
        /// <summary>
        /// SignDataB64, SignDataNextB64 and SignData_ne_B64 have identical signatures (password,
        /// plain text, int mode) and differ only in DispId (35, 36, 38), so calling the wrong one
        /// compiles and runs against a different COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SignDataB64([In(), MarshalAs(UnmanagedType.BStr)] string pPasswd, [In(), MarshalAs(UnmanagedType.BStr)] string pPlainText, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SignDataNextB64([In(), MarshalAs(UnmanagedType.BStr)] string pPasswd, [In(), MarshalAs(UnmanagedType.BStr)] string pPlainText, int mode);
        
        /// <summary>
        /// Takes only the Base64 signature and a mode and returns a string, while VerifyData_ne_B64
        /// below also takes the plain text and a certificate or key and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VerifyDataB64([In(), MarshalAs(UnmanagedType.BStr)] string pB64Signature, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SignData_ne_B64([In(), MarshalAs(UnmanagedType.BStr)] string pPasswd, [In(), MarshalAs(UnmanagedType.BStr)] string pPlainText, int mode);
        
        /// <summary>
        /// This is the only verify member here that returns an int rather than a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        int VerifyData_ne_B64([In(), MarshalAs(UnmanagedType.BStr)] string pPlainText, [In(), MarshalAs(UnmanagedType.BStr)] string pB64Signature, [In(), MarshalAs(UnmanagedType.BStr)] string pB64CertOrKey, int type);
        
        /// <summary>
        /// Argument order is key, password, cipher text, mode; three adjacent strings mean
        /// misordering is not caught by the compiler.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecryptDataB64([In(), MarshalAs(UnmanagedType.BStr)] string pB64Key, [In(), MarshalAs(UnmanagedType.BStr)] string pPasswd, [In(), MarshalAs(UnmanagedType.BStr)] string pB64CipherText, int mode);
        
        /// <summary>
        /// Takes a certificate, the plain text and a mode; the encrypted result comes back as a
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncryptDataB64([In(), MarshalAs(UnmanagedType.BStr)] string pB64Cert, [In(), MarshalAs(UnmanagedType.BStr)] string pPlainText, int mode);
        
        /// <summary>
        /// DecryptB64 and EncryptB64 take only the data and a mode, with no key, certificate or
        /// password arguments, unlike the Data variants above.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DecryptB64([In(), MarshalAs(UnmanagedType.BStr)] string pB64CipherText, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncryptB64([In(), MarshalAs(UnmanagedType.BStr)] string pPlainText, int mode);
        
        /// <summary>
        /// Takes no arguments and returns an int; this interface imposes no call order around it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        int InitAPI();
        
        /// <summary>
        /// Returns a string, whereas the matching UnsetMatchedContext returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SetMatchedContext([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszSuffix);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        int UnsetMatchedContext();
        
        /// <summary>
        /// Extends SetMatchedContext with a password and an int type; the result is again a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SetMatchedContextExt([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszSuffix, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd, int type);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DownloadCertificateExt([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, int CertType);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        int CertManagerByMatchedContext([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszSuffix, int type);
        
        /// <summary>
        /// User ID and the second identifier are both strings, so their order must be kept by the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        int Identify([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszIDN);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        int SetLanguageMode(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        int ShowMessage([In(), MarshalAs(UnmanagedType.BStr)] string msg, int type);
        
        /// <summary>
        /// OutToFile is an int flag passed unchanged alongside the mode; the result is returned as
        /// a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SignFileB64([In(), MarshalAs(UnmanagedType.BStr)] string pPasswd, [In(), MarshalAs(UnmanagedType.BStr)] string pFilePath, int OutToFile, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RemoveLF([In(), MarshalAs(UnmanagedType.BStr)] string pSrc);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        int ShowConfigMenuX([In(), MarshalAs(UnmanagedType.BStr)] string pCmdLine);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(56)]
        int SetDeviceOrder([In(), MarshalAs(UnmanagedType.BStr)] string pOrderStr);
        
        /// <summary>
        /// X2P and P2X each take one string and return one string, so they are symmetric in shape
        /// and differ only in DispId (57 and 58).
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string X2P([In(), MarshalAs(UnmanagedType.BStr)] string pXtr);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string P2X([In(), MarshalAs(UnmanagedType.BStr)] string pPtr);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(59)]
        int SetDialogModalMode(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(60)]
        int SetPasswordEncMode(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61)]
        int SetLogoFile([In(), MarshalAs(UnmanagedType.BStr)] string pLogoFile);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62)]
        int SetCertNewUrlInfo([In(), MarshalAs(UnmanagedType.BStr)] string pCertNewUrl);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(63)]
        int SetExipreCheckSkip(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64)]
        int SetCmpConfig([In(), MarshalAs(UnmanagedType.BStr)] string ip, int port);
        
        /// <summary>
        /// Takes two file paths as strings and returns a string, whereas VerifyFileWithSignature
        /// below takes signature text in place of the first path.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VerifyFile([In(), MarshalAs(UnmanagedType.BStr)] string pSignFilePath, [In(), MarshalAs(UnmanagedType.BStr)] string pOriginFilePath);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VerifyFileWithSignature([In(), MarshalAs(UnmanagedType.BStr)] string pSignFileMsg, [In(), MarshalAs(UnmanagedType.BStr)] string pOriginFilePath);
        
        /// <summary>
        /// From here several members return bool; the runtime converts the dispatch result to a
        /// managed bool rather than passing back an int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(67)]
        bool SetScanByDialogChoiceMode(int mode);
        
        /// <summary>
        /// The only member with no result, so a caller has nothing to inspect after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(68)]
        void DeviceCleanUp();
        
        /// <summary>
        /// The second parameter is spelled sevice; only its position reaches the COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(69)]
        bool ClearSessionService([In(), MarshalAs(UnmanagedType.BStr)] string host, [In(), MarshalAs(UnmanagedType.BStr)] string sevice);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(70)]
        bool SetKeySaferMode(int mode);
        
        /// <summary>
        /// Same four leading strings as CertManager_Issue plus an int mode, but the result is a
        /// bool rather than an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(71)]
        bool IssueCertExt([In(), MarshalAs(UnmanagedType.BStr)] string pszRefNo, [In(), MarshalAs(UnmanagedType.BStr)] string pszAuthCode, [In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(72)]
        bool RenewCertExt([In(), MarshalAs(UnmanagedType.BStr)] string pszUserID, [In(), MarshalAs(UnmanagedType.BStr)] string pszPasswd, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(73)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VerifyCardPin([In(), MarshalAs(UnmanagedType.BStr)] string pin, int Flag);
        
        /// <summary>
        /// Unlike most members, the int comes before the string here, so argument order differs
        /// from the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(74)]
        int SetPolicyFilter(int mode, [In(), MarshalAs(UnmanagedType.BStr)] string pszOID);
        
        /// <summary>
        /// Source text and mode go in and the result comes back as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DataHash([In(), MarshalAs(UnmanagedType.BStr)] string pSrc, int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        bool SetTopSaveDevice([In(), MarshalAs(UnmanagedType.BStr)] string pDevice);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(77)]
        bool SetLogoURL([In(), MarshalAs(UnmanagedType.BStr)] string BannerURL, [In(), MarshalAs(UnmanagedType.BStr)] string LocalPath);
        
        /// <summary>
        /// Only an int mode goes in, and the address text comes back as a string that may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMacAddress(int mode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(79)]
        bool SetDeviceViewOrder([In(), MarshalAs(UnmanagedType.BStr)] string pOrderStr);
        
        /// <summary>
        /// DispIds run from 1 to 80 here, and any added member needs a DispId that matches the one
        /// the COM object uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(80)]
        bool SetWebAccMode(int mode);
    }
}
