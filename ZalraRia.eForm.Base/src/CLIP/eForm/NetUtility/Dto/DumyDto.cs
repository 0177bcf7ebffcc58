namespace CLIP.eForm.NetUtility.Dto
{
    /// <summary>
    /// Request of a repository call that takes no values, such as asking for a new id.
    /// </summary>
    public class DumyDto
    {
    }
}
