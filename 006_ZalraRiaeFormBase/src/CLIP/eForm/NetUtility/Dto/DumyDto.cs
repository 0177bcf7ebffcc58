// PENDING SKELETON: to be written for real
namespace CLIP.eForm.NetUtility.Dto
{
    /// <summary>
    /// Empty request of the form repository (see lib-status.md).
    /// </summary>
    public class DumyDto
    {
    }
}
