/*
 * Looks a message up by key in the assembly's StringResource resources and falls back to the key
 * itself when no entry exists. It fills {0}-style placeholders with args only when some are given.
 */
using System.Resources;

namespace ZalraRia.Exceptions
{
    /// <summary>
    /// 프레임워크 메시지 리소스(StringResource.resx)를 키로 찾아 인자를 채워 돌려준다.
    /// </summary>
    internal static class StringResourceUtility
    {
        private static readonly ResourceManager _resourceManager =
            new ResourceManager("ZalraRia.Resources.StringResource", typeof(StringResourceUtility).Assembly);

        public static string GetString(string key, params string[] args)
        {
            string message = _resourceManager.GetString(key) ?? key;

            if (args == null || args.Length == 0)
            {
                return message;
            }

            return string.Format(message, args);
        }
    }
}
