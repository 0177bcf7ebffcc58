namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// 도형 그리기 종류
    /// </summary>
    public enum DrawingOrderType
    {
        /// <summary>
        /// None (0) draws nothing, and AllDrawing (1) draws both background and border.
        /// </summary>
        None = 0,
        AllDrawing =1,
        Background = 2,
        Border = 3
    }
}
