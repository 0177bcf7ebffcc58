namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// Marks the design canvas (PageDesign).
    /// </summary>
    public interface IPageDesign
    {
    }
}
