/*
 * Lists barcode kinds with numbers grouped in gapped blocks. Values 7 to 9, 14 to 19 and 22 to 39
 * match no member.
 */
namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// 바코드 타입
    /// </summary>
    public enum BarcodeType
    {
        Code39 = 1,
        Code39A = 2,
        Code93 = 3,
        Code93A = 4,
        Codabar = 5,
        Code11 = 6,
        Code128 = 10,
        Code128A = 11,
        Code128B = 12,
        Code128C = 13,
        EAN8 = 20,
        EAN13 = 21,
        KoreanPostalCode =40
    }
}
