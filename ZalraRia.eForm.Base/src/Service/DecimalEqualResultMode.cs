namespace ZalraRia.eForm.Base.Service
{
    /// <summary>
    /// Result of comparing two decimal values: the first is equal to, bigger or smaller than the
    /// second.
    /// </summary>
    public enum DecimalEqualResultMode
    {
        Equal = 0,
        Bigger = 1,
        Smaller = 2
    }
}
