/*
 * Converts between text, loosely typed values and typed values, and between millimeter,
 * decimillimeter, point, inch and pixel units for form layout. TypeParseUtility.DynamicParse reads
 * text such as "{x=3, y=4}" by erasing labels and brackets with regular expressions and then
 * splitting on commas, so the numbers must arrive in a fixed order. The other helpers in that
 * class cover null and DBNull values, empty tables and date differences. Unit holds one shared DPI
 * value, which is read from the screen before the class is first used and can be set afterwards;
 * every conversion to or from pixels uses it unless the caller passes its own nonzero dpi
 * argument. UseCheckMouseEventArgs extends the standard mouse event data with a flag and a tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

using System.Data.OleDb;
using System.Data.Common;
using ZalraRia.eForm.Base.Controls;




namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// Every member is static and the class keeps no state, so calls can be made in any order.
    /// </summary>
    public class TypeParseUtility
    {
        /// <summary>
        /// 입력된 값이 null이거나 DBNull Type이면 True를 리턴한다.
        /// </summary>
        /// <param name="targetValue"></param>
        /// <returns></returns>
        public static bool CheckDBNull(object targetValue)
        {
            // Only a value that is DBNull.Value gives true; a plain null reference is not equal to
            // DBNull.Value, so it falls through to false.
            if (targetValue == DBNull.Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 입력된 값을 지정된 형식으로 형변환 하여 리턴 한다.
        /// Nullable형식은 Exception 처리를 하지 않는다.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="type"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static object GetChangeTypeValue(object val, Type type, object defValue)
        {
            // A null input never reaches Convert.ChangeType; the caller's default is returned
            // instead, after the adjustments below.
            if (val == null)
            {
                if (defValue == null)
                {
                    // With no default given, the method builds one: string.Empty for a type whose
                    // Name is String, otherwise Activator.CreateInstance, which yields 0, false
                    // and similar zero values for value types.
                    defValue = type.Name.Equals("String") ? string.Empty : Activator.CreateInstance(type);
                }
                else if (!type.Name.Equals("String") && defValue.Equals(string.Empty))
                {
                    defValue = Activator.CreateInstance(type);
                }
                return defValue;
            }

            try
            {
                // Convert.ChangeType throws on unconvertible input (for example "abc" to int) and
                // on null targets of value type; the catch below turns every such failure into the
                // default.
                val = Convert.ChangeType(val, type);
            }
            catch
            {
                // The failure path builds its default in the same way as the null path, so
                // GetChangeTypeValue("abc", typeof(int), null) returns 0.
                if (defValue == null)
                {
                    defValue = type.Name.Equals("String") ? string.Empty : Activator.CreateInstance(type);
                }
                else if (!type.Name.Equals("String") && defValue.Equals(string.Empty))
                {
                    defValue = Activator.CreateInstance(type);
                }

                return defValue;
            }

            return val;
        }

        /// <summary>
        /// 입력 값(checkValue)이 null 또는 DBNull 이면 초기값(defaultValue)을 사용하고
        /// 그렇지 않으면 checkValue값을 숫자형식으로 변환하여 리턴 한다.
        /// 숫자형식이 아니면 지원하지 않는다.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="checkValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T GetNullCheckValue<T>(object checkValue, T defaultValue)
        {
            // Both null and DBNull produce the caller's default, so database cells can be passed
            // in directly.
            if (checkValue == null)
            {
                return defaultValue;
            }

            if (Convert.IsDBNull(checkValue))
            {
                return defaultValue;
            }

            if (checkValue.GetType() is T)
            {
                return (T)checkValue;
            }

            // Conversion goes through Convert.ChangeType with no catch, so bad input propagates as
            // an exception. For example, GetNullCheckValue<int>("12", 0) returns 12, while "x"
            // throws a FormatException.
            return (T)Convert.ChangeType(checkValue, typeof(T));
        }

        /// <summary>
        /// Guid를 새롭게 생성하여 문자열로 리턴한다.
        /// </summary>
        /// <returns></returns>
        public static string GetNewGuidString()
        {            
            // The "N" format gives 32 hexadecimal digits with no hyphens or braces.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// A table that exists but has zero rows counts as empty, the same as null.
        /// </summary>
        public static bool IsNullOrEmpty(DataTable dt)
        {
            if (dt == null)
            {
                return true;
            }

            if (dt.Rows.Count <= 0)
            {
                return true;
            }

            return false;
        }

        public static bool IsNullOrEmpty(DataSet ds, int tableIndex)
        {
            if (ds == null)
            {
                return true;
            }

            // An index at or past the table count is treated as empty instead of being passed to
            // the Tables indexer. For example, a set with 2 tables and tableIndex 2 returns true.
            if (ds.Tables.Count <= tableIndex)
            {
                return true;
            }

            if (IsNullOrEmpty(ds.Tables[tableIndex]))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 입력된 날짜의 차이를 DateIntervals 단위로 구한다.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static long DateDiff(DateIntervals interval, DateTime StartDate, DateTime EndDate)
        {
            long lngDateDiffValue = 0;
            // The span is End minus Start, so every result is negative when EndDate comes before
            // StartDate.
            TimeSpan TS = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
            // An interval value that has no case here leaves the result at 0.
            switch (interval)
            {
                case DateIntervals.Day:
                    // TimeSpan.Days counts whole days only; 1 day 23 hours gives 1.
                    lngDateDiffValue = (long)TS.Days;
                    break;

                case DateIntervals.Hour:
                    // The Total* values are fractional, and the long cast truncates toward zero,
                    // so 90 minutes gives 1 hour.
                    lngDateDiffValue = (long)TS.TotalHours;
                    break;

                case DateIntervals.Minute:
                    lngDateDiffValue = (long)TS.TotalMinutes;
                    break;

                case DateIntervals.Millisecond:
                    lngDateDiffValue = (long)TS.TotalMilliseconds;
                    break;

                case DateIntervals.Month:
                    // Months are counted as 30-day blocks, not calendar months. Jan 1 to Mar 1 of
                    // a non-leap year is 59 days, which gives 59 / 30 = 1.
                    lngDateDiffValue = (long)TS.Days / 30;
                    break;

                case DateIntervals.Quarter:
                    // Two integer divisions make this a count of 90-day blocks; 200 days gives 200
                    // / 30 = 6, then 6 / 3 = 2.
                    lngDateDiffValue = (long)TS.Days / 30 / 3;
                    break;

                case DateIntervals.Second:
                    lngDateDiffValue = (long)TS.TotalSeconds;
                    break;

                case DateIntervals.Week:
                    // Example: 59 days gives 59 / 7 = 8 weeks.
                    lngDateDiffValue = (long)TS.Days / 7;
                    break;

                case DateIntervals.Year:
                    // Years are 365-day blocks, so a span that crosses a leap day can land one day
                    // short of a full year.
                    lngDateDiffValue = (long)TS.Days / 365;
                    break;
            }

            return lngDateDiffValue;
        }

        /// <summary>
        /// numberString이 숫자이면 True, 그렇지 않으면 false를 리턴 한다.
        /// </summary>
        /// <param name="numberString"></param>
        /// <returns></returns>
        public static bool IsNumeric(string numberString)
        {
            // char.IsNumber accepts every Unicode numeric character, but it rejects signs and
            // separators, so "-1" and "1.5" return false. An empty string has no characters to
            // reject and returns true; a null argument throws on ToCharArray.
            foreach (char c in numberString.ToCharArray())
            {
                if (char.IsNumber(c) == false)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 입력된 type형식에 맞춰 각 형식에 맞는 객체를 리턴 해준다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="stringValue"></param>
        /// <returns></returns>
        public static object DynamicParse(Type type, string stringValue)
        {
            // The default is null, which is returned unchanged for an empty font or bool string.
            Object retObj = null;

            // Dispatch compares exact types, so a subclass or a nullable form of a listed type
            // reaches the unsupported-type exception.
            if (type == typeof(System.Drawing.Size))
            {
                retObj = SizeParse(stringValue);
            }
            else if (type == typeof(System.Drawing.Font))
            {
                // A control without a font (an image box) is saved with font="" (DynamicFormatting
                // of null) and loads back without one.
                if (string.IsNullOrEmpty(stringValue))
                    return retObj;

                retObj = FontParse(stringValue);
            }
            else if (type == typeof(System.Drawing.Color))
            {
                retObj = ColorParse(stringValue);
            }
            else if (type == typeof(System.Drawing.Point))
            {
                retObj = PointParse(stringValue);
            }
            else if (type == typeof(System.Windows.Forms.Padding))
            {
                retObj = PaddingParse(stringValue);
            }
            else if (type == typeof(bool))
            {
                // Empty text for a bool gives null, not false, so callers must cope with a null
                // result.
                if (string.IsNullOrEmpty(stringValue))
                    return retObj;

                retObj = bool.Parse(stringValue);
            }
            else if (type == typeof(int))
            {
                // The numeric and DateTime parses use the current culture and throw
                // FormatException or OverflowException on bad text, with no fallback.
                retObj = int.Parse(stringValue);
            }
            else if (type == typeof(uint))
            {
                retObj = uint.Parse(stringValue);
            }
            else if (type == typeof(short))
            {
                retObj = short.Parse(stringValue);
            }
            else if (type == typeof(float))
            {
                retObj = float.Parse(stringValue);
            }
            else if (type == typeof(double))
            {
                retObj = double.Parse(stringValue);
            }
            else if (type == typeof(DateTime))
            {
                retObj = DateTime.Parse(stringValue);
            }
            else if (type == typeof(string))
            {
                retObj = stringValue;
            }
            else if (type == typeof(SignatureInputTextSplitLineAttribute))
            {
                retObj = new SignatureInputTextSplitLineAttribute(stringValue);
            }
            else if (type.BaseType == typeof(Enum))
            {
                try
                {
                    // The name is matched case-insensitively; a numeric string is also accepted by
                    // Enum.Parse.
                    retObj = Enum.Parse(type, stringValue, true);
                }
                catch
                {
                    // When the text matches no member, the first name Enum.GetNames reports is
                    // used, so loading never fails on an unknown enum value.
                    retObj = Enum.Parse(type, Enum.GetNames(type)[0]);
                }
            }
            else
            {
                // Every type without a branch above ends here, so a new persisted property type
                // needs its own branch.
                throw new Exception("DynamicParse 함수에서 지원하지 않는 형식 입니다. 소스코드를 확인 하세요.");
            }

            return retObj;
        }

        private static Padding PaddingParse(string stringValue)
        {
            // The labels are erased rather than read, so the four numbers must come in left, top,
            // right, bottom order: "{left=1, top=2, right=3, bottom=4}" becomes "1,2,3,4".
            String erasePattern = "{|left=|top=|right=|bottom=|}|\\s";
            stringValue = Regex.Replace(stringValue, erasePattern, String.Empty);
            String[] splitStringValues = stringValue.Split(',');

            return new Padding(int.Parse(splitStringValues[0]), int.Parse(splitStringValues[1]), int.Parse(splitStringValues[2]), int.Parse(splitStringValues[3]));
        }

        private static Point PointParse(string stringValue)
        {
            // Two passes allow either braces or square brackets around the values: "{x=3, y=4}"
            // and "[x=3, y=4]" both become "3,4". The label match is case-sensitive.
            String erasePattern = "\\{|x=|y=|\\}|\\s";
            String erasePattern2 = "\\[|x=|y=|\\]|\\s";

            stringValue = Regex.Replace(stringValue, erasePattern, String.Empty);
            stringValue = Regex.Replace(stringValue, erasePattern2, String.Empty);
            String[] splitStringValues = stringValue.Split(',');

            return new Point(int.Parse(splitStringValues[0]), int.Parse(splitStringValues[1]));
        }

        private static Color ColorParse(string stringValue)
        {
            Color syncColor;
            // Text containing "a=" is read as four ARGB numbers; any other text is treated as a
            // color name.
            if (stringValue.Contains("a="))
            {
                String erasePattern = "color|\\{|a=|r=|g=|b=|\\}|\\s";
                String erasePattern2 = "color|\\[|a=|r=|g=|b=|\\]|\\s";
                stringValue = Regex.Replace(stringValue, erasePattern, String.Empty);
                stringValue = Regex.Replace(stringValue, erasePattern2, String.Empty);
                String[] splitStringValues = stringValue.Split(',');

                // The values are positional in a, r, g, b order: "{a=255, r=10, g=20, b=30}"
                // becomes "255,10,20,30", which gives FromArgb(255, 10, 20, 30).
                syncColor = Color.FromArgb(int.Parse(splitStringValues[0]), int.Parse(splitStringValues[1]), int.Parse(splitStringValues[2]), int.Parse(splitStringValues[3]));
            }
            else
            {
                String erasePattern = "color|\\{|\\}|\\s";
                String erasePattern2 = "color|\\[|\\]|\\s";
                stringValue = Regex.Replace(stringValue, erasePattern, String.Empty);
                stringValue = Regex.Replace(stringValue, erasePattern2, String.Empty);

                // After the word color, the brackets and the whitespace are erased, what is left,
                // for example "Red", goes to Color.FromName.
                syncColor = Color.FromName(stringValue);
            }

            return syncColor;
        }

        private static Font FontParse(string stringValue)
        {
            String fontname = string.Empty;
            float fontsize = 9.0f;
            FontStyle fontstyle = FontStyle.Regular;

            // The opening bracket is removed only at the start of the string, but a closing
            // bracket is removed wherever it appears.
            String erasePattern = "^\\{|\\}";
            String erasePattern2 = "^\\[|\\]";

            stringValue = Regex.Replace(stringValue, erasePattern, String.Empty);
            stringValue = Regex.Replace(stringValue, erasePattern2, String.Empty);
            String[] splitStringValues = stringValue.Split(',');
            // Each comma-separated piece must be a key=value pair; the keys are case-sensitive and
            // are trimmed by StringArrayToDic.
            Dictionary<string, string> splitValues = StringArrayToDic('=', splitStringValues);

            // The name and size keys are required; if either is missing, the dictionary indexer
            // throws KeyNotFoundException. The size goes through float.Parse in the current
            // culture.
            fontname = splitValues["name"] ;
            fontsize = float.Parse(splitValues["size"]);

            if (splitValues.ContainsKey("style"))
            {
                // Style words are found as case-insensitive substrings and OR'ed together, so
                // "style=Bold" adds Bold to Regular. Any style without a recognised word stays
                // Regular.
                if (splitValues["style"].ToLower().Contains("bold"))
                {
                    fontstyle |= FontStyle.Bold;
                }
                if (splitValues["style"].ToLower().Contains("italic"))
                {
                    fontstyle |= FontStyle.Italic;
                }
                if (splitValues["style"].ToLower().Contains("strikeout"))
                {
                    fontstyle |= FontStyle.Strikeout;
                }
                if (splitValues["style"].ToLower().Contains("underline"))
                {
                    fontstyle |= FontStyle.Underline;
                }
            }
            
            return new Font(fontname, fontsize, fontstyle);
        }

        private static Size SizeParse(string stringValue)
        {
            // Width comes first, then height: "{width=10, height=20}" becomes "10,20", which gives
            // Size(10, 20).
            String erasePattern = "{|width=|height=|}|\\s";
            String erasePattern2 = "\\[|width=|height=|\\]|\\s";

            stringValue = Regex.Replace(stringValue, erasePattern, String.Empty);
            stringValue = Regex.Replace(stringValue, erasePattern2, String.Empty);
            String[] splitStringValues = stringValue.Split(',');

            return new Size(int.Parse(splitStringValues[0]), int.Parse(splitStringValues[1]));
        }

        /// <summary>
        /// This turns each "key=value" string into a dictionary entry, trimming both sides of the
        /// separator.
        /// </summary>
        private static Dictionary<string, string> StringArrayToDic(char separator, string[] stringArray)
        {
            Dictionary<string, string> retHash = new Dictionary<string, string>();

            foreach (string val in stringArray)
            {
                string[] splitVal = val.Split(separator);
                // An item without the separator throws IndexOutOfRangeException at splitVal[1],
                // and a repeated key throws ArgumentException from Add. Text after a second
                // separator is dropped.
                retHash.Add(splitVal[0].Trim(), splitVal[1].Trim());
            }

            return retHash;
        }
    
    }

    /// <summary>
    /// All unit conversions go through the shared CurrentDpi unless a method is given its own dpi.
    /// The constants below are inches expressed in other units.
    /// </summary>
    public static class Unit
    {
        /// <summary>
        /// 25.4 mm per inch, so at 96 DPI one millimeter is 96 / 25.4 ≈ 3.78 pixels.
        /// </summary>
        public const double INCH_2_MILLIMETER = 25.4; // 1inch -> 밀리
        /// <summary>
        /// 254 tenths of a millimeter per inch; decimillimeter values are ten times the millimeter
        /// values.
        /// </summary>
        public const double  INCH_2_DECIMILLIMETER = 254.0f;// 1inch -> 데시 밀리
        public const double INCH_2_PT = 72.0f; // 1inch -> 72pt

        /// <summary>
        /// This is shared by every conversion that is not given a dpi, so setting CurrentDpi
        /// changes the results of all later calls.
        /// </summary>
        static int _currentDpi = 0;

        /// <summary>
        /// These are the GetDeviceCaps indexes for logical pixels per inch horizontally and
        /// vertically.
        /// </summary>
        static readonly int LOGPIXELSX = 88;
        static readonly int LOGPIXELSY = 90;

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [System.Runtime.InteropServices.DllImport("user32.dll",ExactSpelling = true)]
        static extern IntPtr GetDC(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        static Unit()
        {
            // Only the horizontal DPI is kept, and conversions use it for both axes.
            _currentDpi = GetSystemDpi().X;
        }

        public static int CurrentDpi
        {
            get { return _currentDpi; }
            set { _currentDpi = value; }
        }

        public static Point GetSystemDpi()
        {
            Point ptDpi = new Point();
            // GetDC with a zero window handle gives the screen device context. It must be paired
            // with the ReleaseDC below, or the context is not released.
            IntPtr hdc = GetDC(IntPtr.Zero);
            ptDpi.X = GetDeviceCaps(hdc, LOGPIXELSX);
            ptDpi.Y = GetDeviceCaps(hdc, LOGPIXELSY);
            ReleaseDC(IntPtr.Zero, hdc);

            return ptDpi;
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Rectangle Millimeter2Pixel(Rectangle rect, double scale = 1f)
        {
            // Example at 96 DPI: X = 10 mm gives 10 * 96 / 25.4 ≈ 37.795 pixels before rounding.
            double cutX = ((rect.X * CurrentDpi) / INCH_2_MILLIMETER) * scale;
            double cutY = ((rect.Y * CurrentDpi) / INCH_2_MILLIMETER) * scale;
            double cutW = ((rect.Width * CurrentDpi) / INCH_2_MILLIMETER) * scale;
            double cutH = ((rect.Height * CurrentDpi) / INCH_2_MILLIMETER) * scale;


            // Only the position is rounded at this point; the width and height absorb the rounding
            // error below.
            double roundX = Math.Round(cutX);
            double roundY = Math.Round(cutY);
            double roundXOverAndderValue = cutX - roundX;
            double roundYOverAndderValue = cutY - roundY;

            // Carrying X's rounding error into the width keeps the right edge where the true edge
            // rounds to. X = 10 mm rounds from 37.795 to 38 (error -0.205), and width 20 mm
            // (75.591) becomes round(75.386) = 75, so the right edge is 113, matching round(30 mm)
            // = 113.
            double roundCutW = Math.Round(cutW + roundXOverAndderValue);
            double roundCutH = Math.Round(cutH + roundYOverAndderValue);

            return new Rectangle((int)roundX, (int)roundY, (int)roundCutW, (int)roundCutH);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static RectangleF Millimeter2Pixel(RectangleF rect, double scale = 1f)
        {
            // The float version keeps fractional pixels and does no rounding or error carrying.
            float cutX = (float)(((rect.X * CurrentDpi) / INCH_2_MILLIMETER) * scale);
            float cutY = (float)(((rect.Y * CurrentDpi) / INCH_2_MILLIMETER) * scale);
            float cutW = (float)(((rect.Width * CurrentDpi) / INCH_2_MILLIMETER) * scale);
            float cutH = (float)(((rect.Height * CurrentDpi) / INCH_2_MILLIMETER) * scale);

            return new RectangleF(cutX, cutY, cutW, cutH);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static PointF Millimeter2Pixel(PointF point, double scale = 1f)
        {
            float cutX = (float)(((point.X * CurrentDpi) / INCH_2_MILLIMETER) * scale);
            float cutY = (float)(((point.Y * CurrentDpi) / INCH_2_MILLIMETER) * scale);

            return new PointF(cutX, cutY);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Point Millimeter2Pixel(Point point, double scale = 1f)
        {
            // Point and Size round each value on its own, unlike the Rectangle overload, so a
            // right edge can drift by one pixel.
            int cutX = (int)Math.Round((point.X * CurrentDpi) / INCH_2_MILLIMETER * scale);
            int cutY = (int)Math.Round((point.Y * CurrentDpi) / INCH_2_MILLIMETER * scale);

            return new Point(cutX, cutY);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static SizeF Millimeter2Pixel(SizeF size, double scale = 1f)
        {
            float cutW = (float)(((size.Width * CurrentDpi) / INCH_2_MILLIMETER) * scale);
            float cutH = (float)(((size.Height * CurrentDpi) / INCH_2_MILLIMETER) * scale);

            return new SizeF(cutW, cutH);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Size Millimeter2Pixel(Size size, double scale = 1f)
        {
            int cutW = (int)Math.Round((size.Width * CurrentDpi) / INCH_2_MILLIMETER * scale);
            int cutH = (int)Math.Round((size.Height * CurrentDpi) / INCH_2_MILLIMETER * scale);

            return new Size(cutW, cutH);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static int Millimeter2Pixel(int val, double scale = 1f)
        {
            // Example at 96 DPI: 50 mm gives 50 * 96 / 25.4 ≈ 188.98, which rounds to 189 pixels.
            return (int)Math.Round(((val * CurrentDpi) / INCH_2_MILLIMETER) * scale);
        }

        /// <summary>
        /// 밀리미터 단위를 픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static float Millimeter2Pixel(float val, double scale = 1f)
        {
            // Unlike the other float overloads, this one rounds to a whole pixel while still
            // returning float.
            return (float)Math.Round(((val * CurrentDpi) / INCH_2_MILLIMETER) * scale);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="padding"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Padding Decimillimeter2Pixel(Padding padding, double scale = 1f)
        {
            // The results are passed to the Padding constructor in its left, top, right, bottom
            // order, not in the order they are computed here.
            int top = Decimillimeter2Pixel(padding.Top, scale);
            int left = Decimillimeter2Pixel(padding.Left, scale);
            int bottom = Decimillimeter2Pixel(padding.Bottom, scale);
            int right = Decimillimeter2Pixel(padding.Right, scale);

            return new Padding(left, top, right, bottom);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Rectangle Decimillimeter2Pixel(Rectangle rect, double scale = 1f, float dpi = 0f)
        {
            // Each edge is rounded separately by the int overload, with no error carrying. A dpi
            // of 0 means CurrentDpi is used.
            int cutX = (int)Decimillimeter2Pixel(rect.X, scale, dpi);
            int cutY = (int)Decimillimeter2Pixel(rect.Y, scale, dpi);
            int cutW = (int)Decimillimeter2Pixel(rect.Width, scale, dpi);
            int cutH = (int)Decimillimeter2Pixel(rect.Height, scale, dpi);

            return new Rectangle(cutX, cutY, cutW, cutH);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static RectangleF Decimillimeter2Pixel(RectangleF rect, double scale = 1f, float dpi = 0f)
        {
            float cutX = Decimillimeter2Pixel(rect.X, scale, dpi);
            float cutY = Decimillimeter2Pixel(rect.Y, scale, dpi);
            float cutW = Decimillimeter2Pixel(rect.Width, scale, dpi);
            float cutH = Decimillimeter2Pixel(rect.Height, scale, dpi);

            return new RectangleF(cutX, cutY, cutW, cutH);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static PointF Decimillimeter2Pixel(PointF point, double scale = 1f)
        {
            // This overload has no dpi parameter and always uses CurrentDpi.
            float cutX = Decimillimeter2Pixel(point.X, scale);
            float cutY = Decimillimeter2Pixel(point.Y, scale);

            return new PointF(cutX, cutY);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Point Decimillimeter2Pixel(Point point, double scale = 1f)
        {
            int cutX = Decimillimeter2Pixel(point.X, scale);
            int cutY = Decimillimeter2Pixel(point.Y, scale);

            return new Point(cutX, cutY);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static SizeF Decimillimeter2Pixel(SizeF size, double scale = 1f)
        {
            float cutW = Decimillimeter2Pixel(size.Width, scale);
            float cutH = Decimillimeter2Pixel(size.Height, scale);

            return new SizeF(cutW, cutH);
        }
        /// <summary>
        /// This separate name lets a Size be converted at a given dpi; the Size overload below has
        /// no dpi parameter.
        /// </summary>
        public static Size Decimillimeter2PixelDpi(Size size, double scale = 1f, float dpi = 0) 
        {
            int cutW = Decimillimeter2Pixel(size.Width, scale, dpi);
            int cutH = Decimillimeter2Pixel(size.Height, scale, dpi);

            return new Size(cutW, cutH);
        }
        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Size Decimillimeter2Pixel(Size size, double scale = 1f)
        {
            int cutW = Decimillimeter2Pixel(size.Width, scale);
            int cutH = Decimillimeter2Pixel(size.Height, scale);

            return new Size(cutW, cutH);
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static int Decimillimeter2Pixel(int val, double scale = 1f, float dpi = 0f)
        {
            int retVal;
            // A dpi of 0 is the sentinel for "use CurrentDpi". Example: 100 decimillimeters at 96
            // DPI gives 100 * 96 / 254 ≈ 37.8, which rounds to 38 pixels.
            if (dpi != 0)
            {
                retVal = (int)Math.Round((((val * dpi) / INCH_2_DECIMILLIMETER) * scale));
            }
            else
            {
                retVal = (int)Math.Round((((val * CurrentDpi) / INCH_2_DECIMILLIMETER) * scale));
            }

            return retVal;
        }

        /// <summary>
        /// 데시 밀리미터 단위를  픽셀 단위로 변환 한다.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static float Decimillimeter2Pixel(float val, double scale = 1f, float dpi = 0f)
        {
            float retVal;
            if (dpi != 0)
            {
                // The float overload keeps the fraction: 100 at 96 DPI returns about 37.795.
                retVal = (float)(((val * dpi) / INCH_2_DECIMILLIMETER) * scale);
            }
            else
                retVal = (float)(((val * CurrentDpi) / INCH_2_DECIMILLIMETER) * scale);

            return retVal;
        }

        /// <summary>
        /// 픽셀 단위를 데시 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixelPoint"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Point Pixel2Decimillimeter(Point pixelPoint, double scale = 1f)
        {
            // This is the inverse of the int decimillimeter conversion: 38 pixels at 96 DPI gives
            // 38 / 96 * 254 ≈ 100.54, which rounds to 101. A round trip can therefore be off by
            // one.
            int roundValueX = (int)Math.Round((((float)pixelPoint.X / (float)CurrentDpi) * INCH_2_DECIMILLIMETER) * scale);
            int roundValueY = (int)Math.Round((((float)pixelPoint.Y / (float)CurrentDpi) * INCH_2_DECIMILLIMETER) * scale);


            return new Point(roundValueX, roundValueY);
        }

        /// <summary>
        /// 픽셀 단위를 데시 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixelPoint"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static PointF Pixel2Decimillimeter(PointF pixelPoint, double scale = 1f, float dpi = 0f)
        {
            float roundValueX = 0;
            float roundValueY = 0;
            // A zero dpi means CurrentDpi; no rounding is done, so the fractions survive.
            if (dpi != 0f)
            {
                roundValueX = ((pixelPoint.X / dpi) * 254f) * (float)scale;
                roundValueY = ((pixelPoint.Y / dpi) * 254f) * (float)scale;
            }
            else
            {
                roundValueX = ((pixelPoint.X / (float)CurrentDpi) * 254f) * (float)scale;
                roundValueY = ((pixelPoint.Y / (float)CurrentDpi) * 254f) * (float)scale;
            }

            return new PointF(roundValueX, roundValueY);
        }

        /// <summary>
        /// 픽셀 단위를 데시 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixelSize"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Size Pixel2Decimillimeter(Size pixelSize, double scale = 1f, float dpi = 0f)
        {
            int roundValueW = Pixel2Decimillimeter(pixelSize.Width, scale, dpi);
            int roundValueH = Pixel2Decimillimeter(pixelSize.Height, scale, dpi);

            return new Size(roundValueW, roundValueH);
        }

        /// <summary>
        /// 픽셀 단위를 데시 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixelSize"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Size Pixel2Decimillimeter(SizeF pixelSize, double scale = 1f, float dpi = 0f)
        {
            // With three arguments, this call binds to the int-returning float overload, so each
            // value is already rounded and the cast changes nothing.
            int roundValueW = (int)Pixel2Decimillimeter(pixelSize.Width, scale, dpi);
            int roundValueH = (int)Pixel2Decimillimeter(pixelSize.Height, scale, dpi);

            return new Size(roundValueW, roundValueH);
        }

        /// <summary>
        /// 픽셀 단위를 데시 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static int Pixel2Decimillimeter(int pixel, double scale = 1f, float dpi = 0f)
        {
            int returnValue;
            // Example: 96 pixels at 96 DPI gives 96 / 96 * 254 = 254 decimillimeters.
            if (dpi != 0)
                returnValue = (int)Math.Round(((pixel / (float)dpi) * INCH_2_DECIMILLIMETER) * scale);
            else
                returnValue = (int)Math.Round((((float)pixel / (float)CurrentDpi) * INCH_2_DECIMILLIMETER) * scale);

            return returnValue;
        }

        /// <summary>
        /// 픽셀 단위를 데시 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static int Pixel2Decimillimeter(float pixel, double scale = 1f, float dpi = 0f)
        {
            int returnValue;
            if (dpi != 0)
                returnValue = (int)Math.Round((pixel / dpi) * INCH_2_DECIMILLIMETER * scale);
            else
                returnValue = (int)Math.Round((pixel / (float)CurrentDpi) * INCH_2_DECIMILLIMETER * scale);

            return returnValue;
        }

        /// <summary>
        /// Overload resolution picks this method only when the fourth argument is passed; with
        /// three or fewer, the int-returning overload above is a better match. The value returned
        /// here is not rounded.
        /// </summary>
        public static float Pixel2Decimillimeter(float pixel, double scale = 1f, float dpi = 0f, bool isOrgnalReturnValue = false)
        {
            float returnValue;
            if (dpi != 0)
                returnValue = (pixel / dpi) * 254.0f * (float)scale;
            else
                returnValue = (pixel / (float)CurrentDpi) * 254.0f * (float)scale;

            return returnValue;
        }

        /// <summary>
        /// 픽셀 단위를 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static SizeF Pixel2Millimeter(SizeF size, double scale = 1f)
        {
            // The result is divided by scale, so Pixel2Millimeter(Millimeter2Pixel(x, s), s) comes
            // back to about x.
            double roundValueW = ((size.Width / CurrentDpi) * (double)INCH_2_MILLIMETER) / scale;
            double roundValueH = ((size.Height / CurrentDpi) * (double)INCH_2_MILLIMETER) / scale;

            return new SizeF((float)roundValueW, (float)roundValueH);
        }

        /// <summary>
        /// 픽셀 단위를 밀리미터 단위로 변환 한다.
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static float Pixel2Millimeter(float pixel, double scale = 1f)
        {
            return (float)(((pixel / CurrentDpi) * INCH_2_MILLIMETER) / scale);
        }

        /// <summary>
        /// 1포인트 단위를 데시단위로 변환한다.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static float Pt2Decimillimeter(float point)
        {
            // 72 points make an inch, so 72 pt gives 254 decimillimeters and 1 pt is about 3.53.
            return (float)(point * INCH_2_DECIMILLIMETER / INCH_2_PT);
        }

        /// <summary>
        /// 1포인트 단위를 밀리미터 단위로 변환한다.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static float Pt2Millimeter(float point)
        {
            return (float)(point * INCH_2_MILLIMETER / INCH_2_PT);
        }

        /// <summary>
        /// 1포인트 단위를 픽셀단위로 변환 한다.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static float Pt2Pixel(float pt)
        {
            // This does not depend on scale: 12 pt at 96 DPI gives 12 * 96 / 72 = 16 pixels.
            return (float)((pt * CurrentDpi / INCH_2_PT));
        }

        /// <summary>
        /// 픽셀 단위를 1포인트로 변환 한다.
        /// </summary>
        /// <param name="pixel"></param>
        /// <returns></returns>
        public static float Pixel2Pt(float pixel)
        {
            // This is the inverse of Pt2Pixel: 16 pixels at 96 DPI gives 12 pt.
            return (float)((pixel * INCH_2_PT) / CurrentDpi);
        }
        /// <summary>
        /// A call with one argument binds to the single-parameter Pt2Pixel above; this overload
        /// runs only when a dpi is passed, and a dpi of 0 falls back to CurrentDpi.
        /// </summary>
        public static float Pt2Pixel(float pt, float dpi = 0)
        {
            float retVal;
            if (dpi != 0)
            {
                retVal = (float)(pt * dpi / INCH_2_PT);
            }
            else
            {
                retVal = (float)(pt * CurrentDpi / INCH_2_PT);
            }

            return retVal;
        }

        /// <summary>
        /// 인치단위를 픽셀단위로 변환 한다.
        /// </summary>
        /// <param name="inch"></param>
        /// <returns></returns>
        public static float Inch2Pixel(float inch)
        {
            // Example: 2 inches at 96 DPI gives 192 pixels.
            return inch * CurrentDpi;
        }
    }

    /// <summary>
    /// This adds a settable flag and an object tag to the standard mouse data; both start as false
    /// and null, and their meaning depends on the code that raises and handles the event.
    /// </summary>
    public class UseCheckMouseEventArgs : MouseEventArgs
    {
        bool _isUseEvent;
        object _tag;
        public UseCheckMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool IsUseEvent
        {
            get { return _isUseEvent; }
            set { _isUseEvent = value; }
        }
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }
}
