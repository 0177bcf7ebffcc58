using System;
using System.Runtime.InteropServices;
using System.Security.Principal;


namespace ZalraRia.Utility
{
    /// <summary>
    /// IIS(Internet Information Server) 서버의 <b>[인터넷 응용 프로그램]</b> 실행시 보안정책에 걸리게 되어 
    /// 다른 Shared Network Folder 등으로 접속 할때 -2147467259 Error가 발생 하게 됩니다.
    /// 보안정책 사이트 : http://support.microsoft.com/kb/929446/en-us?spid=7502&amp;sid=285
    /// 
    /// ImpersonationUtility는 시스템 운영상 꼭 필요한 시스템에서 다른Shared Network Folder, 타 서버로의 접근 권한을 확보하게 됩니다. 
    /// ( 참조사항 : '인터넷 응용 프로그램' 실행시 Server > App Page 하단 Debugging Properties 에서
    /// [Detailed Error 사용(Detailed Error Message sent to Client browser)] 를 False 설정할 경우 Error는 잡히지 않습니다. )
    /// 
    /// 이와 같은 설정을 작업시 해당 네트웍 폴더에 접속 하는데에 있어 로그인 정보(Login User Information)를 SetImpersonation 이라는
    /// Method에서 처리하는 로직 입니다.
    /// 
    /// 구현부에서 접속에 관한 부분을 전체 로직상에 처리하면 클래스의 비대 증상의 코드가 프로그래밍 되기 때문에 이와 같은 부분은 Util로 두어 처리 하고
    /// 각각의 Application 은 인터넷 응용 프로그램으로써 IIS에 배포하면 됩니다.
    /// </summary>
    public class ImpersonationUtility
    {
        /// <summary>
        /// Win32 LogonUser; the token returned in phToken is a handle that must be released with
        /// CloseHandle.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        //http://support.microsoft.com/kb/229043/ko
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public extern static bool CloseHandle(IntPtr handle);

        //http://support.microsoft.com/kb/821546/ko
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public extern static bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);
        /// <summary>
        /// Set only after a successful impersonation; ImpersonationEnd uses it to revert.
        /// </summary>
        private WindowsImpersonationContext _imp_user = null;

        /// <summary>
        /// 해당 우저의 계정 Impersonation을 처리합니다.
        /// 처리 후에는 ImpersonationEnd 메서드를 호출하여 해제 해줍니다.
        /// </summary>
        /// <param name="myDomain">우저가 속해 있는 도메인 정보</param>
        /// <param name="userid">관리자 계정 Id</param>
        /// <param name="pwd">관리자 계정 password</param>
        /// <returns>
        /// Impersonation 성공시 true 실패시 false를 반환
        /// </returns>
        public bool ImpersonationStart(string myDomain, string userid, string pwd)
        {
            IntPtr d1 = IntPtr.Zero;
            IntPtr d2 = IntPtr.Zero;
            string domainName = myDomain;
            string userName = userid;
            string password = pwd;
            WindowsIdentity newId = null;
            int returnValue;

            try
            {
                if (LogonUser(userName, domainName, password, 2, 0, ref d1) == false)
                {
                    // GetLastWin32Error is meaningful only because the import sets SetLastError =
                    // true, and it must be read before any other call.
                    returnValue = Marshal.GetLastWin32Error();
                    // This exception is caught below, so callers only see false and never get the
                    // error code.
                    throw new Exception("Impersonation 로그인 실패 하였습니다. 오류코드 ->" + Convert.ToString(returnValue));
                }

                // Token을 duplicate 한다.
                if (DuplicateToken(d1, 2, ref d2) == false)
                {
                    CloseHandle(d1);
                    d1 = IntPtr.Zero;
                    throw new Exception("Impersonation Duplicate시 오류가 발생하였습니다.");
                }

                //Token 으로부터 Impersonate한다.
                newId = new WindowsIdentity(d2);

                //Impersonation으로 _imp_user 에 할당한다.
                _imp_user = newId.Impersonate();

                // The thread keeps running as the new user until ImpersonationEnd is called.
                return true;

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (d1 != IntPtr.Zero)
                {
                    CloseHandle(d1);
                }
                if (d2 != IntPtr.Zero)
                {
                    CloseHandle(d2);
                }
            }
        }

        /// <summary>
        /// Impersonation을 해제 합니다.
        /// </summary>
        public void ImpersonationEnd()
        {
            if (_imp_user != null)
            {
                // Reverts the thread to its former identity; nothing happens if ImpersonationStart
                // never succeeded.
                _imp_user.Undo();
            }
        }
    }

}
