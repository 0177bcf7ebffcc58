// Part of the TBarCode stand-in (see Barcode.cs): the symbology names. 010's facade parses the
// name it is handed into this enum, so it holds the names of 006's TBarcodeType, the barcode types
// that the TBarCode control offers; Barcode.Draw says which of them ZXing can draw.
namespace TECIT.TBarCode
{
    public enum BarcodeType
    {
        Code11, Code2Of5Standard, Code2Of5Interleaved, Code2Of5Iata, Code2Of5Matrix,
        Code2Of5DataLogic, Code2Of5Industry, Code39, Code39Extended, Ean8, Ean8With2Addon,
        Ean8With5Addon, Ean13, Ean13With2Addon, Ean13With5Addon, EanUcc128, Upc12, Codabar2,
        Codabar18, Code128, DeutschePostLeitcode, DeutschePostIdentcode, Isbn13With5Addon, Ismn,
        Code93, Issn, IssnWith2Addon, Flattermarken, Gs1DataBar, Gs1DataBarLimited,
        Gs1DataBarExpanded, TelepenAlpha, Ucc128, UpcA, UpcAWith2Addon, UpcAWith5Addon, UpcE,
        UpcEWith2Addon, UpcEWith5Addon, UspsPostnet5, UspsPostnet6, UspsPostnet9, UspsPostnet10,
        UspsPostnet11, UspsPostnet12, Plessey, Msi, Sscc18, Fim, Logmars, PharmacodeOneTrack, PZN7,
        PharmacodeTwoTrack, CEPNet, Pdf417, Pdf417Truncated, Maxicode, QRCode, Code128SubsetA,
        Code128SubsetB, Code128SubsetC, Code93Extended, AustralianPostCustom, AustralianPostCustom2,
        AustralianPostCustom3, AustralianPostReplyPaid, AustralianPostRouting,
        AustralianPostRedirection, Isbn13, RM4Scc, DataMatrix, Ean14, VIN, CodablockF, Nve18,
        JapanesePostal, KoreanPostalAuthority, Gs1DataBarTruncated, Gs1DataBarStacked,
        Gs1DataBarStackedOmnidirectional, Gs1DataBarExpandedStacked, Planet12, Planet14,
        MicroPdf417, UspsIntelligentMail, PlesseyBidirectional, Telepen, GS1_128, ITF14, KIX,
        Code32, Aztec, DAFT, ItalianPostal2Of5, ItalianPostal3Of9, DPD, MicroQRCode, HIBCLic128,
        HIBCLic3OF9, HIBCPas128, HIBCPas3OF9, HIBCLicDataMatrix, HIBCPasDataMatrix, HIBCLicQRCode,
        HIBCPasQRCode, HIBCLicPDF417, HIBCPasPDF417, HIBCLicMPDF417, HIBCPasMPDF417,
        HIBCLicCODABLOCK_F, HIBCPasCODABLOCK_F, QRCode2005, PZN8, Reserved_1, DotCode, HanXin,
        USPSIMPackage
    }
}
