/*
 * Defines the enumerations behind control and page properties. These cover borders, image layout
 * and storage, formatting, alignment, pen dash style, required input mode, line position, page
 * type and orientation, input devices, identity card types and popup size ratios. Most members
 * carry a DescriptionAttribute holding the Korean label for that choice, and every member has an
 * explicit number. PageType.Attach is also marked Browsable(false), which hides it from a property
 * grid.
 */
using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    /// <summary>
    /// TopBottom draws lines above and below only, while Rectangle draws all four sides, as the
    /// labels say.
    /// </summary>
    public enum GroupBoxBorderType
    {
        [System.ComponentModel.Description("위 아래 선")]
        TopBottom = 0,

        [System.ComponentModel.Description("사각형")]
        Rectangle = 1
    }

    /// <summary>
    /// Stretch and Zoom use 3 and 4 here, as in CameraDisplayLayout, so the two enums agree on
    /// those numbers.
    /// </summary>
    public enum ImageDisplayLayout
    {
        [System.ComponentModel.Description("기본")]
        None = 0,

        [System.ComponentModel.Description("바둑판식 배열")]
        Tile = 1,

        [System.ComponentModel.Description("가운데")]
        Center = 2,

        [System.ComponentModel.Description("영역에 맞추기")]
        Stretch = 3,

        /// <summary>
        /// 확대(비율고정)
        /// </summary>
        [System.ComponentModel.Description("확대(비율고정)")]
        Zoom = 4
    }

    public enum ImageLoadType
    {
        ImageFile = 0,
        FieldImage = 1
    }

    public enum ImageSaveType
    {
        [System.ComponentModel.Description("PNG")]
        Png = 0,

        [System.ComponentModel.Description("JPG")]
        Jpg = 1
    }

    /// <summary>
    /// Base64String keeps the image data inside the form, while Path points outside it, as the
    /// labels say.
    /// </summary>
    public enum ImageSourceType
    {
        [System.ComponentModel.Description("서식 내부에 저장")]
        Base64String = 0,

        [System.ComponentModel.Description("외부 경로")]
        Path = 1
    }

    /// <summary>
    /// IDataFormatting holds one of these in its FormattingType property, alongside its Format code
    /// and Culture.
    /// </summary>
    public enum FormattingType
    {
        [System.ComponentModel.Description("없음")]
        None = 0,

        [System.ComponentModel.Description("숫자")]
        Number = 1,

        [System.ComponentModel.Description("백분율")]
        Percent = 2,

        [System.ComponentModel.Description("통화")]
        Currency = 3,

        [System.ComponentModel.Description("날짜")]
        Date = 4,

        [System.ComponentModel.Description("시간")]
        Time = 5,

        [System.ComponentModel.Description("사용자 정의")]
        Custom = 6
    }

    public enum HttpMethodType
    {
        [System.ComponentModel.Description("POST")]
        Post = 0,

        [System.ComponentModel.Description("GET")]
        Get = 1
    }

    /// <summary>
    /// Even and Both add distributed and two-sided alignment to left, center and right.
    /// </summary>
    public enum HorizontalAlign
    {
        [System.ComponentModel.Description("왼쪽")]
        Left = 0,

        [System.ComponentModel.Description("가운데")]
        Center = 1,

        [System.ComponentModel.Description("오른쪽")]
        Right = 2,

        [System.ComponentModel.Description("균등")]
        Even = 3,

        [System.ComponentModel.Description("양쪽")]
        Both = 4
    }

    /// <summary>
    /// 페이지의 세로방향 정렬 방식
    /// </summary>
    public enum PageVerticalAlign
    {
        [System.ComponentModel.Description("위쪽")]
        Top = 0,

        [System.ComponentModel.Description("중앙")]
        Middle = 1,

        [System.ComponentModel.Description("아래쪽")]
        Bottom = 2
    }

    /// <summary>
    /// 페이지의 가로 방향 정렬 방식
    /// </summary>
    public enum PageHorizontalAlign
    {
        [System.ComponentModel.Description("왼쪽")]
        Left = 0,

        [System.ComponentModel.Description("중앙")]
        Middle = 1,

        [System.ComponentModel.Description("오른쪽")]
        Right = 2
    }

    /// <summary>
    /// The form's own dash style, used by IBorderControl and the signature popup border. DashDot
    /// and DashDotDot are the one-dot and two-dot chain lines.
    /// </summary>
    public enum PenDashStyle
    {
        [System.ComponentModel.Description("실선")]
        Solid = 0,

        [System.ComponentModel.Description("파선")]
        Dash = 1,

        [System.ComponentModel.Description("점선")]
        Dot = 2,

        [System.ComponentModel.Description("일점 쇄선")]
        DashDot = 3,

        [System.ComponentModel.Description("이점 쇄선")]
        DashDotDot = 4
    }

    public enum SectionType
    {
        Body = 0,
        Template = 1
    }

    /// <summary>
    /// Works with IRequiredInput: PageCheck checks on page moves and LastCheck on save, as the
    /// labels say.
    /// </summary>
    public enum RequiredMode
    {
        [System.ComponentModel.Description("없음")]
        None = 0,

        [System.ComponentModel.Description("페이지 이동시 체크")]
        PageCheck = 1,

        [System.ComponentModel.Description("저장시 체크")]
        LastCheck = 2
    }



    /// <summary>
    /// The four sides come first, then the two diagonals at 4 and 5. None is last at 6 rather than
    /// 0, so a default value of 0 means Left.
    /// </summary>
    public enum LinePosition
    {
        Left = 0,
        Right = 1,
        Top = 2,
        Bottom = 3,
        DiagonalLeft =4,
        DiagonalRight = 5,
        None = 6
    }

    public enum PageType
    {
        [System.ComponentModel.Description("서식")]
        Normal = 0,

        [System.ComponentModel.Description("별지")]
        Annex = 1,

        /// <summary>
        /// Grids hide this member, but value 2 remains valid in code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("첨지")]
        Attach = 2
    }

    /// <summary>
    /// Values fall as the labeled thickness rises (thin 7, default 5, thick 3), so a larger number
    /// does not mean a thicker line.
    /// </summary>
    public enum CheckBoxCheckShapeWidthType
    {
        [System.ComponentModel.Description("얇은 선")]
        ThinLine = 7,

        [System.ComponentModel.Description("보통 선")]
        DefaultLine = 5,

        [System.ComponentModel.Description("굵은 선")]
        ThickLine = 3
    }

    /// <summary>
    /// Custom at 2 is the user-defined choice besides portrait and landscape.
    /// </summary>
    public enum PageOrientation
    {
        [System.ComponentModel.Description("세로 방향")]
        Portrait = 0,

        [System.ComponentModel.Description("가로 방향")]
        Landscape = 1,

        [System.ComponentModel.Description("사용자 정의")]
        Custom = 2
    }

    /// <summary>
    /// None at 0 means no multi-point device kind is chosen.
    /// </summary>
    public enum MultiPointDeviceType
    {
        None = 0,
        Accu = 1,
        Wacom = 2
    }

    /// <summary>
    /// 주민등록증 종류
    /// </summary>
    public enum IdentityCardType
    {
        [System.ComponentModel.Description("해당없음")]
        None = 0,

        /// <summary>
        /// 주민등록증
        /// </summary>
        [System.ComponentModel.Description("주민등록증")]
        ResidentRegistrationCard = 1,

        /// <summary>
        /// 운전면허증 신형
        /// </summary>
        [System.ComponentModel.Description("운전면허증 신형")]
        NewDriverLicense = 2,

        /// <summary>
        /// 운전면허증 구형
        /// </summary>
        [System.ComponentModel.Description("운전면허증 구형")]
        OldDriverLicense = 3,

        /// <summary>
        /// 여권
        /// </summary>
        [System.ComponentModel.Description("여권")]
        Passport = 4,

        /// <summary>
        /// 외국인등록증
        /// </summary>
        [System.ComponentModel.Description("외국인등록증")]
        CertificateOfAlienRegistration = 5,
        
        /// <summary>
        /// 공무원증
        /// </summary>
        [System.ComponentModel.Description("공무원증")]
        Microgenesis = 6
    }

    /// <summary>
    /// Ratios go from 100% at 1 down to 50% at 6 in 10% steps, so a member's number is not its
    /// percentage. None is 0.
    /// </summary>
    public enum PopupWindowsRatioType
    {
	    [System.ComponentModel.Description("None")]
        None = 0,

        [System.ComponentModel.Description("100%")]
        Ratio_100 = 1,

        [System.ComponentModel.Description("90%")]
        Ratio_90 = 2,

        [System.ComponentModel.Description("80%")]
        Ratio_80 = 3,

        [System.ComponentModel.Description("70%")]
        Ratio_70 = 4,

        [System.ComponentModel.Description("60%")]
        Ratio_60 = 5,

        [System.ComponentModel.Description("50%")]
        Ratio_50 = 6
    }

   
   
}
