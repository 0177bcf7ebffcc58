using System;
using System.IO;
using System.Net;
using System.Text;

namespace ZalraRia.Utility
{
    /// <summary>
    /// FTP를 사용하기 위한 유틸리티
    /// </summary>
    public static class FtpUtility
    {
        /// <summary>
        /// 네트워크 인증에 사용되는 암호
        /// </summary>
        /// <param name="userName">ftp 접속 유저명</param>
        /// <param name="userPassword">ftp 접속 유저 암호</param>
        /// <param name="domain">인증시 도메인</param>
        /// <returns>네트워크 인증 생성시 사용되는 암호</returns>
        public static NetworkCredential GetNetworkCredential(string userName = "", 
                                                        string userPassword = "", 
                                                        string domain = "")
        {
            NetworkCredential netCre = null;

            // No user name gives an empty credential; the domain is passed only when it is
            // non-empty.
            if (string.IsNullOrEmpty(userName))
            {
                netCre = new NetworkCredential();
            }
            else
            {
                if (string.IsNullOrEmpty(domain))
                {
                    netCre = new NetworkCredential(userName, userPassword);
                }
                else
                {
                    netCre = new NetworkCredential(userName, userPassword, domain);
                }
            }

            return netCre;
        }

        /// <summary>
        /// Ftp File Upload
        /// </summary>
        /// <param name="networkCredential">네트워크 인증에 사용되는 암호</param>
        /// <param name="ftpPath">알고자 하는 FTP 서버 업로드 주소</param>
        /// <param name="documentXml">업로드할 XML 문서</param>
        /// <returns>Ftp 상의 문서 업로드 성공여부</returns>
        public static bool FtpFileUpload(NetworkCredential networkCredential, 
                                                        string ftpPath, 
                                                        string documentXml)
        {
            bool result = true;

            byte[] reqFile = System.Text.Encoding.UTF8.GetBytes(documentXml);
            
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ftpPath);
                        
            try
            {
                // Binary mode stores the UTF-8 bytes unchanged, with no line-ending conversion.
                ftpRequest.UseBinary = true;
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpRequest.Credentials = networkCredential;
                ftpRequest.ContentLength = reqFile.Length;

                Stream strm = ftpRequest.GetRequestStream();
                strm.Write(reqFile, 0, reqFile.Length);
                strm.Close();

                // The upload is confirmed only when the response arrives; any failure in the try
                // block is reported as false, without the exception.
                FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
                response.Close();
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Ftp File Download
        /// </summary>
        /// <param name="networkCredential">네트워크 인증에 사용되는 암호</param>
        /// <param name="ftpPath">알고자 하는 FTP 서버 파일 주소</param>
        /// <param name="saveFilePath">FTP 문서 파일을 시스템상에 저장할 주소</param>
        /// <returns>파일 Ftp 다운로드 처리 성공여부</returns>
        public static bool FtpFileDownload(NetworkCredential networkCredential, 
                                                        string ftpPath, 
                                                        string saveFilePath)
        {
            bool result = true;

            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ftpPath);

            try
            {
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpRequest.UseBinary = true;
                ftpRequest.Credentials = networkCredential;

                FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();

                // The download is handled as text: it is decoded by StreamReader and written back
                // as UTF-8 with a BOM, replacing any existing file.
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                using (StreamWriter writer = new StreamWriter(saveFilePath, false, Encoding.UTF8))
                {
                    writer.Write(reader.ReadToEnd());
                }

                response.Close();
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 스트림을 바이트 배열로 변환한다
        /// </summary>
        /// <param name="stream">스트림</param>
        /// <returns>바이트 배열</returns>
        private static byte[] ToByteArray(Stream stream)
        {
            // Copies the stream from its current position in 4096-byte chunks; the stream is
            // neither rewound nor closed.
            MemoryStream ms = new MemoryStream();
            byte[] chunk = new byte[4096];
            int bytesRead;

            while ((bytesRead = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                ms.Write(chunk, 0, bytesRead);
            }

            return ms.ToArray();
        }
    }
}
