using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.IO.Compression;


namespace ZalraRia.Utility
{
    /// <summary>
    /// 파일 처리를 위한 집합.
    /// </summary>
    /// <remarks>
    /// 해당 메소드는 Text 파일만 처리하기 위해 구성되어 있기 때문에 바이너리파일을 처리하기 위해서는 메소드를 추가
    /// </remarks>
    public class FileEx
    {
        #region LoadTextFile

        /// <summary>
        /// 지정된 파일의 내용을 원하는 인코딩의 문자열로 가져옴
        /// </summary>
        /// <param name="path">파일의 경로</param>
        /// <param name="charSet">인코딩 문자셋</param>
        /// <returns>파일의 내용</returns>
        public static string LoadTextFile(string path, string charSet)
        {
            byte[] bytes = LoadBinaryFile(path);

            // charSet must be a name accepted by Encoding.GetEncoding, or ArgumentException is
            // thrown; a BOM in the file is not stripped and decodes as a character.
            return Encoding.GetEncoding(charSet).GetString(bytes);
        }

        /// <summary>
        /// 지정된 파일의 내용을 인코딩의 문자열로 가져옴
        /// </summary>
        /// <param name="path">파일의 경로</param>
        /// <returns>파일의 내용</returns>
        public static string LoadTextFile(string path)
        {
            return LoadTextFile(path, "UTF-8");
        }

        /// <summary>
        /// 지정된 파일의 내용을 바이트배열로 가져옴
        /// </summary>
        /// <param name="path">파일의 경로</param>
        /// <returns>파일의 내용</returns>
        public static byte[] LoadBinaryFile(string path)
        {
            FileStream fs = null;
            byte[] contents;
            try
            {
                fs = File.OpenRead(path);
                // The buffer size comes from the file length at the time the file is opened.
                contents = new byte[new FileInfo(path).Length];
                fs.Read(contents, 0, contents.Length);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return contents;
        }
        #endregion

        #region WriteFile

        /// <summary>
        /// 파일에 문자열을 대체 저장
        /// </summary>
        /// <param name="path">파일경로</param>
        /// <param name="contents">저장할 문자열</param>
        /// <returns>문자열 저장 처리 성공여부</returns>
        public static bool WriteTextFile(string path, string contents)
        {
            // Encoding.Default is the system ANSI code page; read such files back with
            // LoadTextFile(path, charSet) using that code page, not the UTF-8 default.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(contents);

            return WriteBinaryFile(path, bytes);
        }

        /// <summary>
        /// 파일에 바이트배열을 대체 저장
        /// </summary>
        /// <param name="path">파일경로</param>
        /// <param name="contents">저장할 바이트배열</param>
        /// <returns>바이트배열 저장 처리 성공여부</returns>
        public static bool WriteBinaryFile(string path, byte[] contents)
        {
            FileStream fs = null;
            try
            {
                fs = File.OpenWrite(path);
                // OpenWrite does not truncate; SetLength(0) removes the old content so a shorter
                // write leaves no trailing bytes.
                fs.SetLength(0);
                fs.Write(contents, 0, contents.Length);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // Only true is ever returned; failures surface as exceptions.
            return true;
        }
        #endregion

        /// <summary>
        /// assembly 파일 가져옴
        /// </summary>
        /// <param name="path">assembly 파일경로</param>
        /// <returns>Assembly파일</returns>
        /// <remarks>
        /// Unit Test을 비하여 파일명 + extention으로 Assembly를 가져옴.
        /// LoadFrom은 dll을 잠금.
        /// </remarks>
        public static Assembly LoadAssemblyFile(string path)
        {
            // Loading from a byte array leaves the file unlocked, as the remarks above describe.
            return System.Reflection.Assembly.Load(LoadBinaryFile(path));
        }

        /// <summary>
        /// 폴더 체크 및 폴더 생성
        /// </summary>
        /// <param name="folder">폴더경로</param>
        /// <param name="create">폴더 생성여부</param>
        /// <returns>폴더 체크 처리 성공여부</returns>
        public static bool CheckFolderAndCreate(string folder, bool create)
        {
            // Relative paths resolve against the current directory. The result tells whether the
            // folder existed before the call, so a newly created folder still returns false.
            string absolutePath = Path.GetFullPath(folder);

            bool isExists = Directory.Exists(absolutePath);

            if (isExists == false & create)
            {
                Directory.CreateDirectory(absolutePath);
            }

            return isExists;
        }

        /// <summary>
        /// 파일체크 및 파일 저장.
        /// </summary>
        /// <param name="path">파일경로</param>
        /// <param name="contents">파일 문서</param>
        /// <param name="overwrite">중복될 경우 기존 파일에 덮어씀</param>
        /// <returns>파일체크 및 파일 저장 처리 성공여부</returns>
        public static bool CheckFileAndWrite(string path, string contents, bool overwrite)
        {
            // With overwrite false, an existing file is left untouched and false is returned.
            if (File.Exists(path) == false || overwrite == true)
            {
                if (true == WriteTextFile(path, contents))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 입력된 문자열을 GZip 알고리즘을 이용, byte Array로 압축한 후 Base64 문자열로 인코딩합니다.
        /// </summary>
        /// <param name="text">인코딩 할 문자열</param>
        /// <returns>인코딩된 문자열</returns>
        public static string CompressString(string text)
        {
            byte[] inputBytes = Encoding.UTF8.GetBytes(text);

            MemoryStream zipStream = new MemoryStream();
            // leaveOpen true keeps zipStream readable after the GZipStream is disposed; disposing
            // it is what writes out the final compressed block.
            using (GZipStream zip = new GZipStream(zipStream, CompressionMode.Compress, true))
            {
                zip.Write(inputBytes, 0, inputBytes.Length);
            }

            //Position Set
            zipStream.Position = 0;
            byte[] lenBytes = new byte[zipStream.Length];
            zipStream.Read(lenBytes, 0, lenBytes.Length);
            byte[] totalBytes = new byte[lenBytes.Length];

            Buffer.BlockCopy(lenBytes, 0, totalBytes, 0, lenBytes.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(inputBytes.Length), 0, totalBytes, 0, 0);

            // The result is GZip bytes in Base64, the form DecompressString() reads.
            return Convert.ToBase64String(totalBytes);
        }

        /// <summary>
        /// Base64로 인코딩된 문자열을 GZip 알고리즘을 이용, 원본 문자열로 압축 해제합니다.
        /// </summary>
        /// <param name="compressedText">압축 해제 할 문자열</param>
        /// <returns>압축 해제된 문자열</returns>
        public static string DecompressString(string compressedText)
        {
            // Text starting with "<?xml" is taken as uncompressed and returned as is, so plain XML
            // passes through.
            if (compressedText.StartsWith("<?xml"))
            {
                return compressedText;
            }

            byte[] decompressedData;
            byte[] compressedData = Convert.FromBase64String(compressedText);

            using (GZipStream stream = new GZipStream(new MemoryStream(compressedData), CompressionMode.Decompress))
            {
                // Reads in 4096-byte chunks until Read returns 0, since GZip gives no total length
                // in advance.
                const int bufferSize = 4096;
                byte[] buf2 = new byte[bufferSize];
                using (MemoryStream ms = new MemoryStream())
                {
                    int num;
                    do
                    {
                        num = stream.Read(buf2, 0, bufferSize);
                        if (num > 0)
                        {
                            ms.Write(buf2, 0, num);
                        }
                    }
                    while (num > 0);
                    decompressedData = ms.ToArray();
                }
            }

            // Only the decompressed data can carry a BOM; CompressString() never adds one, because
            // Encoding.UTF8.GetBytes writes no preamble.
            if (decompressedData.Length >= 3 && decompressedData[0] == 239 && decompressedData[1] == 187 && decompressedData[2] == 191)
            {
                // UTF8 BOM 처리
                return Encoding.UTF8.GetString(decompressedData, 3, decompressedData.Length - 3);
            }
            else
            {
                return Encoding.UTF8.GetString(decompressedData);
            }
        }
    }
}
