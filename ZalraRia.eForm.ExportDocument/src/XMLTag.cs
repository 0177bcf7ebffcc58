namespace ZalraRia.eForm.Export.Document
{
    /// <summary>
    /// Element and attribute names of the export description handed to the native exporter. Each
    /// value is its own name, since ExportPages and ExportPage also look the same elements up by
    /// the literal names ("ControlList", "PictureList", "Picture").
    /// </summary>
    static class XMLTag
    {
        public const string Page = "Page";
        public const string ControlList = "ControlList";
        public const string PictureList = "PictureList";
        public const string Picture = "Picture";
        public const string Image = "Image";
        public const string Line = "Line";
        public const string ID = "ID";
        public const string PictureID = "PictureID";
        public const string URL = "URL";
        public const string DataType = "DataType";
        public const string FileFormat = "FileFormat";
        public const string X1 = "X1";
        public const string Y1 = "Y1";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string LineStyle = "LineStyle";
        public const string LineWidth = "LineWidth";
        public const string LineColor = "LineColor";
    }
}
