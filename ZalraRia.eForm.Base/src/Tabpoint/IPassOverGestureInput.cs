namespace ZalraRia.eForm.Base.Tabpoint
{
    /// <summary>
    /// Marks a control that takes pen input itself, so pen gestures are passed over to it.
    /// </summary>
    public interface IPassOverGestureInput
    {
    }
}
