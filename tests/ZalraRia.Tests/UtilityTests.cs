/*
 * Tests string, file and FTP helpers. StringEx is checked for literal splitting and for removing
 * script tags and event attributes while plain text with "<" survives. FileEx is checked by
 * writing, reading and compressing round trips in a new temp folder. FtpUtility runs against a
 * real FTP server started from Python on a free loopback port, waited for with TCP connects and
 * killed in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using ZalraRia.Utility;

namespace ZalraRia.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void StringEx_SplitsOnLiteralDelimiterAndStripsScriptTags()
        {
            Assert.Equal(new[] { "a", "b", "c" }, StringEx.SplitString("a.b.c", "."));
            // With 0 and -1 the four parts come back without the last.
            Assert.Equal(new[] { "a", "b", "c" }, StringEx.GetSplitedString("a,b,c,d", ",", 0, -1));
            // The tags go, attributes included, but the text between them stays.
            Assert.Equal("x alert(1) y", StringEx.ReplaceInjectionPatterns("x <script type='t'>alert(1)</script> y"));
        }

        [Fact]
        public void StringEx_StripsUpperCaseScriptTagsAndEventAttributesButKeepsClinicalText()
        {
            Assert.Equal("x alert(1) y", StringEx.ReplaceInjectionPatterns("x <SCRIPT>alert(1)</SCRIPT> y"));
            // The event attribute is removed from the tag, while "<90 onset=2d" is left alone
            // because it is not a tag.
            Assert.Equal("<img src=x>", StringEx.ReplaceInjectionPatterns("<img src=x onerror=alert(1)>"));
            Assert.Equal("SBP <90 onset=2d", StringEx.ReplaceInjectionPatterns("SBP <90 onset=2d"));
        }

        [Fact]
        public void FileEx_WritesLoadsAndCompressesRoundTrip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fileex-" + Guid.NewGuid());
            // The GUID path is new, so the false is the answer for a folder that does not exist
            // yet.
            Assert.False(FileEx.CheckFolderAndCreate(dir, true));
            Assert.True(FileEx.CheckFolderAndCreate(dir, false));

            string text = Path.Combine(dir, "a.txt");
            // Korean text and "<?xml" check that the encoding survives the round trip.
            Assert.True(FileEx.WriteTextFile(text, "동의서 <?xml"));
            Assert.Equal("동의서 <?xml", FileEx.LoadTextFile(text));

            string bin = Path.Combine(dir, "a.bin");
            Assert.True(FileEx.WriteBinaryFile(bin, new byte[] { 0, 1, 255 }));
            Assert.Equal(new byte[] { 0, 1, 255 }, FileEx.LoadBinaryFile(bin));

            string compressed = FileEx.CompressString("<form>환자</form>");
            Assert.NotEqual("<form>환자</form>", compressed);
            Assert.Equal("<form>환자</form>", FileEx.DecompressString(compressed));
            // Text that was never compressed comes back unchanged.
            Assert.Equal("<?xml version=\"1.0\"?><a/>", FileEx.DecompressString("<?xml version=\"1.0\"?><a/>"));
        }

        [Fact]
        public void FtpUtility_UploadsAndDownloadsAgainstRealServer()
        {
            string root = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid());
            Directory.CreateDirectory(root);
            int port = FreePort();
            // The server gets a write-enabled root folder and one user account.
            using (Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d {1} -u eform -P secret", port, root))
                { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
            {
                try
                {
                    // Blocks until the server accepts connections, or throws TimeoutException.
                    WaitForPort(port);
                    var credential = FtpUtility.GetNetworkCredential("eform", "secret");
                    string url = string.Format("ftp://127.0.0.1:{0}/form.xml", port);

                    Assert.True(FtpUtility.FtpFileUpload(credential, url, "<form>동의서</form>"));
                    Assert.Equal("<form>동의서</form>", File.ReadAllText(Path.Combine(root, "form.xml")));

                    string saved = Path.Combine(root, "saved.xml");
                    Assert.True(FtpUtility.FtpFileDownload(credential, url, saved));
                    Assert.Equal("<form>동의서</form>", File.ReadAllText(saved));

                    // A wrong password gives false rather than an exception.
                    Assert.False(FtpUtility.FtpFileDownload(FtpUtility.GetNetworkCredential("eform", "wrong"), url, saved));
                }
                finally
                {
                    // In finally, so the server does not outlive a failed assertion.
                    server.Kill();
                }
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// 100 tries, 100 ms apart, about 10 s in all.
        /// </summary>
        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("FTP server did not start");
        }
    }
}
