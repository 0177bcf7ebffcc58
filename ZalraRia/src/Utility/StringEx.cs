using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;


namespace ZalraRia.Utility
{
    /// <summary>
    /// 문자열 처리를 위한 집합.
    /// </summary>
    public class StringEx
    {
        /// <summary>
        /// 구분자로 구분된 문자열을 문자열 배열로 만듬
        /// </summary>
        /// <param name="targetValue">대상문자열</param>
        /// <param name="delimiter">구분자,특수문자 가능</param>
        /// <returns>문자열 배열</returns>
        public static string[] SplitString(string targetValue, string delimiter)
        {
            // Escaping makes the delimiter literal, so "." or "|" split on that character instead
            // of acting as a regex; e.g. ("a.b.c", ".") gives ["a","b","c"].
            string delim = Regex.Escape(delimiter); 
            return Regex.Split(targetValue, delim);
        }

        /// <summary>
        /// 구분자로 구분된 문자열에서 특정한 위치를 기준으로 좌측 또는 우측 부분이 삭제된 문자열배열 리턴
        /// </summary>
        /// <param name="targetValue">대상문자열</param>
        /// <param name="delimeter">구분자,특수문자 가능</param>
        /// <param name="index">구분자 위치값. 사용하지 않음</param>
        /// <param name="count">구분자 위치로부터 삭제되는 문자수</param>
        /// <returns>문자열 배열</returns>
        public static string[] GetSplitedString(string targetValue, string delimeter, int index, int count)
        {  
            // Keeps the leading elements and drops the last |count| of them, whatever the sign of
            // count; index is not used. E.g. "a,b,c,d" with count 1 or -1 gives ["a","b","c"].
            string[] spliteArray = SplitString(targetValue, delimeter);

            if (spliteArray.Length == 0)
            {
                return spliteArray;
            }

            int resultLength = 0;
            

            if (count < 0)
            {
                resultLength = (-count > spliteArray.Length) ? 0 : (spliteArray.Length + count);
            }
            else
            {
                resultLength = (count > spliteArray.Length) ? spliteArray.Length : (spliteArray.Length - count);
            }

            string[] splitedArray = new string[resultLength];

            Array.Copy(spliteArray, 0, splitedArray, 0, resultLength);

            return splitedArray;
        }

        /// <summary>
        /// 구분자로 구분된 문자열을 마지막 분리된 배열 문자열 반환.
        /// </summary>
        /// <param name="targetValue">대상문자열</param>
        /// <param name="delimeter">구분자,특수문자 가능</param>
        /// <returns>문자열 배열중에 마지막 문자열</returns>
        public static string GetSplitedStringAtLast(string targetValue, string delimeter)
        {
            string[] spliteArray = SplitString(targetValue, delimeter);

            if (spliteArray.Length == 0)
            {
                return string.Empty;
            }

            // When the delimiter is absent, Regex.Split returns the whole string as a single
            // element, so the whole string is returned.
            return spliteArray[spliteArray.Length - 1];
        }

        /// <summary>
        /// 구분자로 구분된 문자열을 특정 index에 해당되는 분리된 배열 문자열 반환.
        /// </summary>
        /// <param name="targetValue">대상문자열</param>
        /// <param name="delimeter">구분자,특수문자 가능</param>
        /// <param name="index">특정 index</param>
        /// <returns>문자열 배열중에 특정 index에 해당되는 문자열</returns>
        public static string GetSplitedStringAtIndex(string targetValue, string delimeter, int index)
        {
            string[] spliteArray = SplitString(targetValue, delimeter);

            if (spliteArray.Length == 0)
            {
                return string.Empty;
            }

            // An index past the end yields an empty string; index must not be negative.
            if (spliteArray.Length <= index)
            {
                return string.Empty;
            }

            return spliteArray[index];
        }

        /// <summary>
        /// 파라미터로 전달된 문자열을 조합한 경로문자열 생성
        /// </summary>
        /// <param name="parameters">문자열들</param>
        /// <returns>조합된 경로문자열</returns>
        public static string GetStringPath(params string[] parameters)
        {
            if (parameters.Length == 0)
            {
                return "";
            }

            string returnPath = "";
            
            foreach (string param in parameters)
            {
                // Path.Combine discards the earlier parts when a later part is rooted, e.g. ("a",
                // "\b") gives "\b".
                returnPath = Path.Combine(returnPath, param);
            }

            return returnPath;
        }

        /// <summary>
        /// 문자열 배열의 해당되는 값을 구분자를 추가하여 한개의 문자열로 결합
        /// </summary>
        /// <param name="targetValues">문자열 배열</param>
        /// <param name="delimeter">구분자,특수문자 가능</param>
        /// <returns>결합된 문자열</returns>
        public static string ConcatWithDelimeter(string[] targetValues, string delimeter)
        {
            return string.Join(delimeter, targetValues);
        }

        /// <summary>
        /// 문자열 내에 찾고자하는 문자가 지정된 만큼 있는가 체크
        /// </summary>
        /// <param name="targetValue">대상 문자열</param>
        /// <param name="findString">찾고자 하는 문자</param>
        /// <returns>대상 문자열 내에 찾고자하는 문자의 개수</returns>
        public static int GetWordCounts(string targetValue, string findString)
        {
            int index = 0;
            int count = 0;

            while(true)
            {
                // The search resumes one character after each hit, so overlapping matches count:
                // "aaa" with "aa" gives 2. findString must be non-empty, and IndexOf(string)
                // compares culture-sensitively.
                int result = targetValue.IndexOf(findString, index);

                if (result == -1)
                {
                    break;
                }

                count++;
                index = result + 1;
            }

            return count;
        }

        /// <summary>
        /// 문자열 비교후 검색되지 않을 경우 필요한 문자열을 추가.
        /// </summary>
        /// <param name="targetValue">대상 문자열</param>
        /// <param name="searchAndConcatString">검색해서 추가하고자 하는 문자열</param>
        /// <param name="prefix">앞에 추가할 것인가?</param>
        /// <returns>대상문자열에 필요한 문자열을 추가된 문자열</returns>
        /// <remarks>
        /// [Sample Code]
        /// string targetValue = "aaa@bbb";
        /// string result1 = StringEx.SearchAndConcat(targetValue, "@", false); --> "aaa@bbb"
        /// string result2 = StringEx.SearchAndConcat(targetValue, "ccc", false); --> "aaa@bbbccc"
        /// string result3 = StringEx.SearchAndConcat(targetValue, "ccc", true); --> "cccaaa@bbb"
        /// </remarks>
        public static string SearchAndConcat(string targetValue, string searchAndConcatString, bool prefix)
        {
            // A null target returns the search string alone; the containment test uses
            // culture-sensitive IndexOf.
            if (targetValue == null)
            {
                return searchAndConcatString;
            }

            string resultString = targetValue;    

            if (prefix == true)
            {
                resultString = ((resultString.IndexOf(searchAndConcatString) < 0) ? searchAndConcatString : "") + resultString;
            }
            else
            {
                resultString += ((resultString.IndexOf(searchAndConcatString) < 0) ? searchAndConcatString : "");
            }

            return resultString;
        }

        /// <summary>
        /// 문자열 비교후 검색되지 않을 경우 필요한 문자열을 추가.
        /// </summary>
        /// <param name="targetValue">대상 문자열</param>
        /// <param name="searchAndConcatString">검색해서 추가하고자 하는 문자열</param>
        /// <returns>대상문자열에 필요한 문자열을 추가된 문자열</returns>
        public static string SearchAndConcat(string targetValue, string searchAndConcatString)
        {
            return SearchAndConcat(targetValue, searchAndConcatString, false);
        }

        /// <summary>
        /// DateTime 형식의 문자열로 변환
        /// </summary>
        /// <param name="dateString">날짜 문자열</param>
        /// <returns>‘yyyy/MM/dd’ 형식의 날짜 문자열</returns>
        public static string ConvertToDateString(string dateString)
        {
            string dtString =  dateString.Trim();

            // Only 6- or 8-character input is reformatted, and it must parse as an int: "123456"
            // gives "1234/56" and "12345678" gives "1234/56/78". Any other length is returned
            // trimmed.
            if (dtString.Length == 6)
            {
                return int.Parse(dtString).ToString("####/##");
            }
            else if (dtString.Length == 8)
            {
                return int.Parse(dtString).ToString("####/##/##");
            }
            else 
            {
                return dtString;
            }
        }

        /// <summary>
        /// DateTime 형식으로 변환 처리
        /// </summary>
        /// <param name="dateString">날짜 문자열</param>
        /// <param name="format">형식 포멧 문자패턴</param>
        /// <returns>format형식의 날짜 문자열</returns>
        public static string ConvertToDateString(string dateString, string format)
        {
            // DateTime.Parse follows the current culture's date rules, so the text from the
            // overload above must be valid in that culture.
            return DateTime.Parse(ConvertToDateString(dateString)).ToString(format);
        }

        /// <summary>
        /// DateTime 형식으로 변환 처리
        /// </summary>
        /// <param name="date">날짜 객체</param>
        /// <param name="format">형식 포멧 문자패턴</param>
        /// <returns>format형식의 날짜 문자열</returns>
        public static string ConvertToDateString(DateTime date, string format)
        {
            return date.ToString(format); 
        }

        /// <summary>
        /// Currency 형식으로 변환 처리
        /// </summary>
        /// <param name="valueString">숫자 문자열</param>
        /// <returns>‘#,#’ 형식의 숫자 문자열</returns>
        public static string ConvertToCurrencyString(string valueString)
        {
            // "0" is returned early because the "#,#" format renders zero as an empty string.
            if (valueString == "0") 
            {
                return valueString;
            }

            string numString = valueString.Trim();

            if (!string.IsNullOrEmpty(numString))
            {
                // A new NumberFormatInfo has invariant separators, so grouping always uses ',';
                // the pattern has no decimal places, so fractions are rounded, e.g. "1234.5" gives
                // "1,235".
                System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                nfi.NumberDecimalDigits = 0;
                return (Convert.ToDecimal(numString)).ToString("#,#", nfi);
            }
            else
            {
                return numString;
            }
        }

        /// <summary>
        /// Currency 형식으로 변환 처리
        /// </summary>
        /// <param name="valueString">숫자 문자열</param>
        /// <param name="pointSize">소숫점 0.000일 경우 3</param>
        /// <returns>‘#,#.#…’ 형식의 숫자 문자열</returns>
        public static string ConvertToCurrencyString(string valueString, int pointSize)
        {
            string format = "";
            // format becomes pointSize zeros, e.g. 2 gives "#,#.00", so 1234 becomes "1,234.00"; a
            // negative pointSize makes PadLeft throw ArgumentOutOfRangeException.
            format = format.PadLeft(pointSize, '0');

            if (!string.IsNullOrEmpty(valueString))
            {
                return long.Parse(valueString).ToString("#,#." + format);
            }
            else
            {
                return valueString;
            }
        }

        /// <summary>
        /// Format문자를 모두 삭제 처리.
        /// </summary>
        /// <param name="val">숫자 문자열</param>
        /// <returns>삭제 결과 문자배열</returns>
        /// <remarks>
        /// [Sample Code]
        /// StringEx.RemoveFormats("1024.1"); --> "10241"
        /// </remarks>
        public static string RemoveFormats(string val)
        {
            // Inside the character class, %-/ is a range covering every character from '%' to '/',
            // which includes '&', '(', ')', '*' and '+'.
            return ReplacePatterns(val, @"[\,.%-/:;]", "");
        }

        /// <summary>
        /// 지정된 패턴을 지정된 문자로 모두 교체
        /// </summary>
        /// <param name="val">원천 문자열</param>
        /// <param name="pattern">교체할 패턴</param>
        /// <param name="replace">대상 문자열</param>
        public static string ReplacePatterns(string val, string pattern, string replace)
        {            
            // pattern is a regular expression, not literal text.
            return Regex.Replace(val, pattern, replace);
        }

        /// <summary>
        /// 지정된 패턴을 지정된 문자로 모두 교체
        /// </summary>
        /// <param name="val">원천 문자열</param>
        /// <param name="patterns">교체할 패턴배열</param>
        /// <param name="replaces">대상 문자열배열</param>
        public static string ReplacePatterns(string val, string[] patterns, string[] replaces)
        {
            string returnValue = val;

            // Patterns are applied in order, each to the previous result; replaces must be at
            // least as long as patterns.
            for (int i = 0; i < patterns.Length; i++)
            {
                returnValue = ReplacePatterns(returnValue, patterns[i], replaces[i]);
            }

            return returnValue;
        }

        /// <summary>
        /// 파라미터로 전달된 문자열의 xss취약점 공격을 대비해 처리합니다.
        /// </summary>
        /// <param name="val">문자열</param>
        /// <returns>xss취약점 공격 처리된 문자열</returns>
        public static string ReplaceInjectionPatterns(string val)
        {
            // Removes opening <script ...> tags and closing </script> tags, keeping the text
            // between them, and removes on... event-handler attributes inside tags (a '<' and a
            // letter, closed by '>'), so text such as "SBP <90 onset=2d" is kept; matching is
            // case-insensitive.
            return ReplacePatterns(val,
                new string[] { @"(?i)(\<script(.|\n)*?\>)|(\</script\s*\>)", @"(?i)(?<=<[a-z][^<>]*)[\s/]+on\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]*)(?=[^<>]*>)" },
                new string[] { string.Empty, string.Empty });
        }

        /// <summary>
        /// HTML 문자열을 변환 처리하고 몇몇문자는 돌려놓는 처리를 한다.
        /// </summary>
        /// <param name="val">변환 할 문자열</param>
        /// <returns>변환된 문자열</returns>
        public static string ReplaceInjections(string val)
        {
            // Everything is encoded first; only the exact tags <b>, </b>, <i> and </i> are
            // restored, so tags with attributes or other casing stay encoded.
            StringBuilder sb = new StringBuilder(HttpUtility.HtmlEncode(val));
            sb.Replace("&lt;b&gt;", "<b>");
            sb.Replace("&lt;/b&gt;", "</b>");
            sb.Replace("&lt;i&gt;", "<i>");
            sb.Replace("&lt;/i&gt;", "</i>");
            return sb.ToString();
        }

        /// <summary>
        /// HTML 문자열을 제거
        /// </summary>
        /// <param name="val">문자열</param>
        /// <returns>HTML 제거 문자</returns>
        public static string StripTags(string val)
        {
            // The lazy match removes each <...> span, including spans that cross line breaks; a
            // '<' with no following '>' is kept.
            return Regex.Replace(val, "<(.|\n)*?>", string.Empty);
        }

        /// <summary>
        /// 한글과 영문 길이를 고려한 문자열 절삭.
        /// </summary>
        /// <param name="src">문자열</param>
        /// <param name="length">절삭 길이</param>
        /// <param name="suffixStr">문자열 후에 대체 문자열</param>
        /// <returns>절삭된 문자열</returns>
        public static string GetShortString(string src, int length, string suffixStr)
        {
            if (src == null || src.Length == 0)
            {
                return string.Empty;
            }
            else
            {
                /*** 단말에게 실제로 영향을 주는 부분은 platform encoding일 것임. ***/
                /*** 은하계 단말(sh661)은 실제로 사용된 문자열보다 더 긴 수가 계산됨 ***/
                /*** length는 최종적으로 표시될 문자열의 상한임. 따라서 suffix만큼 빼줌 ***/
                length -= 15;

                bool isCut = false;
                // The budget is length minus 15 minus the suffix length, e.g. length 30 with
                // suffix "..." leaves 12 units.
                string tailedString = GetStringNoneBroken(length - suffixStr.Length, src, out isCut);

                if (isCut)
                {
                    tailedString += suffixStr;
                }

                return tailedString;
            }
        }       

        // substring들이 multibyte 케릭터를 중간에서 끊지 않도록 한다
        // unicode여야 multibyte 케릭터가 있는지 확인 가능
        // unicode값이 255이상일 경우 unicode decomposition을 하는 경우가 있으므로
        // 보수적으로 255보다 크면 multibyte 케릭터로 인식한다.
        private static string GetStringNoneBroken(int reqLength, string src, out bool isCut)
        {
            char[] srcArray = src.ToCharArray();
            int length = 0;
            string returnedString = "";

            foreach (char c in srcArray)
            {
                // Characters above 255 cost 2 units and others 1; e.g. with a budget of 5, "ab가나"
                // returns "ab가", because '나' would bring the count to 6.
                if (c > 255)
                {
                    /*** unicode decomposition문제를 해결하기 위해 ***/
                    if (length + 2 > reqLength)
                    {
                        isCut = true;
                        return returnedString;
                    }
                    else
                    {
                        length += 2;
                        returnedString += c.ToString();
                    }
                }
                else
                {
                    length++;
                    returnedString += c.ToString();
                }


                if (length >= reqLength)
                {
                    isCut = true;
                    return returnedString;
                }
            }

            isCut = false;
            return returnedString;
        }
    }
}
