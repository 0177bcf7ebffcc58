/*
 * Declares three enums: a vertical alignment, a barcode symbology selector and a word-break mode,
 * with Description attributes giving the alignment and word-break members Korean display labels.
 */
using System.ComponentModel;
using System.Drawing.Design;
using ZalraRia.eForm.Base.Controls;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZalraRia.eForm.Base.ValueTypes;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// No member has an explicit value, so Top is 0, Middle is 1 and Bottom is 2, and an unset
    /// field of this type reads as Top.
    /// </summary>
    public enum VerticalAlign
    {
        [Description("위쪽")]
        Top,
        [Description("중앙")]
        Middle,
        [Description("아래쪽")]
        Bottom
    };

    public enum TBarcodeType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member; each later member is
        /// one higher than the one before it, so Code39 is 8 and QRCode is 58.
        /// </summary>
        Code11 = 1,
        Code2Of5Standard,
        Code2Of5Interleaved,
        Code2Of5Iata,
        Code2Of5Matrix,
        Code2Of5DataLogic,
        Code2Of5Industry,
        Code39,
        Code39Extended,
        Ean8,
        Ean8With2Addon,
        Ean8With5Addon,
        Ean13,
        Ean13With2Addon,
        Ean13With5Addon,
        EanUcc128,
        Upc12,
        Codabar2,
        Codabar18,
        Code128,
        DeutschePostLeitcode,
        DeutschePostIdentcode,
        Isbn13With5Addon,
        Ismn,
        Code93,
        Issn,
        IssnWith2Addon,
        Flattermarken,
        Gs1DataBar,
        Gs1DataBarLimited,
        Gs1DataBarExpanded,
        TelepenAlpha,
        Ucc128,
        UpcA,
        UpcAWith2Addon,
        UpcAWith5Addon,
        UpcE,
        UpcEWith2Addon,
        UpcEWith5Addon,
        UspsPostnet5,
        UspsPostnet6,
        UspsPostnet9,
        UspsPostnet10,
        UspsPostnet11,
        UspsPostnet12,
        Plessey,
        Msi,
        Sscc18,
        Fim,
        Logmars,
        PharmacodeOneTrack,
        PZN7,
        PharmacodeTwoTrack,
        CEPNet,
        Pdf417,
        Pdf417Truncated,
        Maxicode,
        QRCode,
        Code128SubsetA,
        Code128SubsetB,
        Code128SubsetC,
        Code93Extended,
        AustralianPostCustom,
        AustralianPostCustom2,
        AustralianPostCustom3,
        AustralianPostReplyPaid,
        AustralianPostRouting,
        AustralianPostRedirection,
        Isbn13,
        RM4Scc,
        DataMatrix,
        Ean14,
        VIN,
        CodablockF,
        Nve18,
        JapanesePostal,
        KoreanPostalAuthority,
        Gs1DataBarTruncated,
        Gs1DataBarStacked,
        Gs1DataBarStackedOmnidirectional,
        Gs1DataBarExpandedStacked,
        Planet12,
        Planet14,
        MicroPdf417,
        UspsIntelligentMail,
        PlesseyBidirectional,
        Telepen,
        GS1_128,
        ITF14,
        KIX,
        Code32,
        Aztec,
        DAFT,
        ItalianPostal2Of5,
        ItalianPostal3Of9,
        DPD,
        MicroQRCode,
        HIBCLic128,
        HIBCLic3OF9,
        HIBCPas128,
        HIBCPas3OF9,
        HIBCLicDataMatrix,
        HIBCPasDataMatrix,
        HIBCLicQRCode,
        HIBCPasQRCode,
        HIBCLicPDF417,
        HIBCPasPDF417,
        HIBCLicMPDF417,
        HIBCPasMPDF417,
        HIBCLicCODABLOCK_F,
        HIBCPasCODABLOCK_F,
        QRCode2005,
        PZN8,
        /// <summary>
        /// Reserved_1 takes the value 114, so DotCode follows at 115; removing, inserting or
        /// reordering any member changes the number of every member after it.
        /// </summary>
        Reserved_1,
        DotCode,
        HanXin,
        /// <summary>
        /// USPSIMPackage is the last member, at 117; the trailing comma after it is allowed and
        /// adds no member.
        /// </summary>
        USPSIMPackage,
    };

    /// <summary>
    /// None is 0, so an unset field of this type reads as None; English, Korean and All follow as
    /// 1, 2 and 3.
    /// </summary>
    public enum WordBreakType
    {
        [Description("미적용")]
        None,
        [Description("영어")]
        English,
        [Description("한글")]
        Korean,
        [Description("모든단어")]
        All
    }
}
