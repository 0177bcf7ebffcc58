namespace CLIP.eForm.NetUtility.Dto
{
    /// <summary>
    /// One version of an external control definition in the form repository. FormData holds the
    /// whole externalControl document; it is sent and received as XML by RemoteMethodUtility.
    /// </summary>
    public class ExternalControlDto
    {
        public int FormId { get; set; }

        public int FormVersion { get; set; }

        public string FormName { get; set; }

        public string FormData { get; set; }

        public int formCategoryId { get; set; }

        public string CommitComment { get; set; }
    }
}
