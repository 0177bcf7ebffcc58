using System.Drawing;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    /// <summary>
    /// Colours shared by every calendar: text, hover highlight, disabled days, the selection and
    /// today's mark.
    /// </summary>
    public static class CustomCalendarColor
    {
        static CustomCalendarColor()
        {
            TextColor = Color.Black;
            HighlightColor = Color.LightSkyBlue;
            DisableColor = Color.DarkGray;
            SelectedColor = Color.SteelBlue;
            TodayColor = Color.OrangeRed;
        }

        public static Color TextColor { get; set; }

        public static Color HighlightColor { get; set; }

        public static Color DisableColor { get; set; }

        public static Color SelectedColor { get; set; }

        public static Color TodayColor { get; set; }
    }
}
