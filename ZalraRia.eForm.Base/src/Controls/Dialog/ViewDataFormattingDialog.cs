/*
 * Lets the user choose a display format for an IDataFormatting target and writes the result to it.
 * The user picks a category (none, number, percent, currency, date, time or custom) and its
 * options, and the code builds a .NET custom format string and a culture name from them. The
 * constructor binds every option list. SetCurrntFormat then parses the target's existing Format
 * back into those controls. Every option control's change event goes to SetSampleText, which
 * rebuilds Format and Culture from the controls of the current category and previews them on the
 * sample label. The OK handler copies FormattingType, Format and Culture to the target, so those
 * three properties are the state that all handlers share.
 */
using ZalraRia.eForm.Base.ValueTypes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class ViewDataFormattingDialog : Form
    {
        /// <summary>
        /// Holds the format string last built by SetSampleText, with its escapes removed after each
        /// successful preview; it is what OK writes back.
        /// </summary>
        public string Format { get; set; } = string.Empty;
        public FormattingType FormattingType { get; set; }
        /// <summary>
        /// SetSampleText resets this to "ko-KR" on every rebuild, and only the Date and Time
        /// categories replace it with the chosen item's culture.
        /// </summary>
        public string Culture { get; set; } = "ko-KR";
        public IDataFormatting FormatControl { get; set; }

        /// <summary>
        /// This is the prefix added when grouping is on. SetCurrntFormat detects grouping by
        /// finding this substring, and SetDecimal strips it before counting decimals.
        /// </summary>
        private const string THOUSANDS_SEPARATOR = "#,##";

        /// <summary>
        /// This is a one-shot sample value taken from a custom preset. SetSampleText uses it for a
        /// single preview and then sets it back to null, so a typed custom format falls back to a
        /// default sample.
        /// </summary>
        object _sampleValue;
        
        /// <summary>
        /// The order matters: the controls must exist before initializeLocation moves them, and the
        /// lists must be bound before SetCurrntFormat can select items in them.
        /// </summary>
        public ViewDataFormattingDialog()
        {
            InitializeComponent();

            initializeLocation();

            InitializeData();            
        }

        /// <summary>
        /// The designer places the option panels side by side in a wide client area. At runtime
        /// each panel is moved into _gbNone's parent at _gbNone's position, and the form is shrunk,
        /// so all panels overlap and only the visible one shows.
        /// </summary>
        private void initializeLocation()
        {
            this.Size = new System.Drawing.Size(447, 340);

            _gbNumber.Parent = _gbNone.Parent;
            _gbPercent.Parent = _gbNone.Parent;
            _gbCurrency.Parent = _gbNone.Parent;
            _gbTime.Parent = _gbNone.Parent;
            _gbDate.Parent = _gbNone.Parent;
            _gbCustom.Parent = _gbNone.Parent;

            _gbNumber.Location = _gbNone.Location;
            _gbPercent.Location = _gbNone.Location;
            _gbCurrency.Location = _gbNone.Location;
            _gbTime.Location = _gbNone.Location;
            _gbDate.Location = _gbNone.Location;
            _gbCustom.Location = _gbNone.Location;
        }

        /// <summary>
        /// Call this after construction with a non-null control, because it reads
        /// control.FormattingType and FormatControl.Format directly. Setting the category value
        /// shows the matching panel and sets FormattingType through the category list's handler.
        /// The switch then restores the category's options from the existing format, and each
        /// restored control change redraws the sample.
        /// </summary>
        public void SetCurrntFormat(IDataFormatting control)
        {
            this.FormatControl = control;

            // For a DatePicker target, the category list is cut to None, Date and Custom, and the
            // custom preset list is emptied. This happens before the category value is set.
            if (FormatControl is DatePicker)
            {
                InitializeCategoryDatePicker();
                InitializeCustomDatePicker();
                this._tbCustom.Text = string.Empty;
            }

            _lbCategory.SelectedValue = control.FormattingType.ToString();
            switch (control.FormattingType)
            {
                case FormattingType.Number:
                    SetNegative(_lbNegativeForNumber);
                    // Grouping is recognised only when the stored format contains "#,##"
                    // literally. The check box is never cleared here.
                    if (FormatControl.Format.IndexOf(THOUSANDS_SEPARATOR) != -1)
                    {
                        this._chkIsThousandsSeparator.Checked = true;
                    }
                    SetDecimal(_nudForNumber);
                    break;
                case FormattingType.Percent:
                    SetDecimal(_nudForPercent);
                    break;
                case FormattingType.Currency:
                    SetNegative(_lbNegativeForNumber);
                    SetCurrencySymbol();
                    SetDecimal(_nudForCurrency);
                    break;
                case FormattingType.Date:
                    SetDateTime(_lbDate);
                    break;
                case FormattingType.Time:
                    SetDateTime(_lbTime);
                    break;
                case FormattingType.Custom:
                    SetCustom(_lbCustom);
                    break;
            }
        }

        /// <summary>
        /// If the stored format matches no preset with the same culture, the raw format goes into
        /// the text box. ClearSelected comes first because its selection event empties the text
        /// box, so setting the text afterwards keeps it.
        /// </summary>
        private void SetCustom(ListBox _lbCustom)
        {
            if (!SetSelectedListBoxValue(_lbCustom, FormatControl.Format, FormatControl.Culture))
            {
                _lbCustom.ClearSelected();
                _tbCustom.Text = FormatControl.Format;
            }
        }

        /// <summary>
        /// Binding each DataSource selects the first item, which can raise selection events before
        /// SetCurrntFormat runs.
        /// </summary>
        private void InitializeData()
        {
            InitializeCategory();
            InitializeNegativeNumber();
            InitializeTime();
            InitializeDate();
            InitializeCurrency();
            InitializeCurrency();
            InitializePercent();
            InitializeCustom();

            InitializeLabelSample();
        }

        /// <summary>
        /// label 샘플 초기화
        /// </summary>
        private void InitializeLabelSample()
        {
            // Matches the "100" sample that SetSampleText shows for the None category.
            this._lblSample.Text = "100";
        }

        /// <summary>
        /// 백분율 샘플 초기화
        /// </summary>
        private void InitializePercent()
        { }

        /// <summary>
        /// Replaces the full category list with three entries. Their values are the same enum
        /// names, so the later Enum.Parse in the category handler still works.
        /// </summary>
        private void InitializeCategoryDatePicker()
        {
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("일반", "None"));
            list.Add(new ComboDTO("날짜", "Date"));
            list.Add(new ComboDTO("사용자 정의", "Custom"));

            _lbCategory.DataSource = list;
            _lbCategory.DisplayMember = "text";
            _lbCategory.ValueMember = "value";
        }

        /// <summary>
        /// Binds an empty list, so a DatePicker has no custom presets, and SetCustom always falls
        /// through to the text box.
        /// </summary>
        private void InitializeCustomDatePicker()
        {
            List<ComboDTO> list = new List<ComboDTO>();

            this._lbCustom.DataSource = list;
            _lbCustom.DisplayMember = "text";
            _lbCustom.ValueMember = "value";
        }

        /// <summary>
        /// 분류(일반, 숫자, 통화) 초기화
        /// </summary>
        private void InitializeCategory()
        {
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("일반", FormattingType.None.ToString()));
            list.Add(new ComboDTO("숫자", FormattingType.Number.ToString()));
            list.Add(new ComboDTO("백분율", FormattingType.Percent.ToString()));
            list.Add(new ComboDTO("통화", FormattingType.Currency.ToString()));
            list.Add(new ComboDTO("날짜", FormattingType.Date.ToString()));
            list.Add(new ComboDTO("시간", FormattingType.Time.ToString()));
            list.Add(new ComboDTO("사용자 정의", FormattingType.Custom.ToString()));

            // The value of each item is the enum name, which SetCurrntFormat assigns through
            // SelectedValue and the category handler parses back with Enum.Parse.
            _lbCategory.DataSource = list;
            _lbCategory.DisplayMember = "text";
            _lbCategory.ValueMember = "value";
        }

        /// <summary>
        /// 음수형식 초기화
        /// </summary>
        private void InitializeNegativeNumber()
        {
            // The values "Minus" and "Bracket" are read by GetNumberNegativeSymbol and
            // SetNegative. Both list boxes are bound to this same list instance.
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("-1234.567", "Minus"));
            list.Add(new ComboDTO("(1234.567)", "Bracket"));

            _lbNegativeForCurrency.DataSource = list;
            _lbNegativeForCurrency.DisplayMember = "text";
            _lbNegativeForCurrency.ValueMember = "value";

            _lbNegativeForNumber.DataSource = list;
            _lbNegativeForNumber.DisplayMember = "text";
            _lbNegativeForCurrency.ValueMember = "value";
        }

        /// <summary>
        /// 시간 형식 초기화
        /// </summary>
        private void InitializeTime()
        {
            // Items without a third argument default to "ko-KR". The same pattern, such as "h:mm
            // tt", therefore appears once per culture, and the culture decides how "tt" is
            // rendered in the preview and how a stored format is matched back.
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("2:11", "h:mm"));
            list.Add(new ComboDTO("2:11 PM", "h:mm tt", "en-US"));
            list.Add(new ComboDTO("2:11 오후", "h:mm tt"));
            list.Add(new ComboDTO("PM 2:11", "tt h:mm", "en-US"));
            list.Add(new ComboDTO("오후 2:11", "tt h:mm"));

            list.Add(new ComboDTO("2:11:26", "h:mm:ss"));
            list.Add(new ComboDTO("2:11:26 PM", "h:mm:ss tt", "en-US"));
            list.Add(new ComboDTO("2:11:26 오후", "h:mm:ss tt"));
            list.Add(new ComboDTO("PM 2:11:26", "tt h:mm:ss", "en-US"));
            list.Add(new ComboDTO("오후 2:11:26", "tt h:mm:ss"));

            list.Add(new ComboDTO("2013-7-3 2:11", "yyyy-M-d h:mm"));
            list.Add(new ComboDTO("2013-7-3 2:11 PM", "yyyy-M-d h:mm tt", "en-US"));
            list.Add(new ComboDTO("13-07-03 2:11", "yy-MM-dd h:mm"));
            list.Add(new ComboDTO("13-07-03 2:11 PM", "yy-MM-dd h:mm tt", "en-US"));

            _lbTime.DataSource = list;
            _lbTime.DisplayMember = "text";
            _lbTime.ValueMember = "value";
        }

        /// <summary>
        /// 날짜 형식 초기화
        /// </summary>
        private void InitializeDate()
        {
            // Slashes are escaped as "\/" so they print as a literal "/" and are not replaced by
            // the culture's date separator.
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("2013년 07월 03일 수요일", "yyyy년 MM월 dd일 dddd"));
            list.Add(new ComboDTO("2013.07.03", "yyyy.MM.dd"));
            list.Add(new ComboDTO("2013.July.03", "yyyy.MMMM.dd", "en-US"));
            list.Add(new ComboDTO("2013-07-03", "yyyy-MM-dd"));           
            list.Add(new ComboDTO("2013-07-03 Wed", "yyyy-MM-dd ddd", "en-US"));
            list.Add(new ComboDTO("2013-07-03 수", "yyyy-MM-dd ddd"));
            list.Add(new ComboDTO("2013-07-03 수요일", "yyyy-MM-dd dddd"));
            list.Add(new ComboDTO("2013-7-3", "yyyy-M-d"));
            list.Add(new ComboDTO("2013-7-3 Wed", "yyyy-M-d ddd", "en-US"));
            list.Add(new ComboDTO("2013-7-3 수", "yyyy-M-d ddd"));
            list.Add(new ComboDTO("2013-7-3 수요일", "yyyy-M-d dddd"));
            list.Add(new ComboDTO("13.07.03", "yy.MM.dd"));
            list.Add(new ComboDTO("13.07.03 Wed", "yy.MM.dd ddd", "en-US"));
            list.Add(new ComboDTO("13.07.03 수", "yy.MM.dd ddd"));
            list.Add(new ComboDTO("13.07.03 수요일", "yy.MM.dd dddd"));
            list.Add(new ComboDTO("13/7/3", "yy\\/M\\/d"));
            list.Add(new ComboDTO("13/07/03", "yy\\/MM\\/dd"));
            list.Add(new ComboDTO("13/07/03 Wed", "yy\\/MM\\/dd ddd", "en-US"));
            list.Add(new ComboDTO("13/07/03 수", "yy\\/MM\\/dd ddd"));
            list.Add(new ComboDTO("13/07/03 수요일", "yy\\/MM\\/dd dddd"));
            list.Add(new ComboDTO("07/03", "MM\\/dd"));
            list.Add(new ComboDTO("07/03/13", "MM\\/dd\\/yy"));
            list.Add(new ComboDTO("07/03/2013", "MM\\/dd\\/yyyy"));
            list.Add(new ComboDTO("07-13", "MM-yy"));

            list.Add(new ComboDTO("July 03,2013", "MMMM dd,yyyy", "en-US"));
            list.Add(new ComboDTO("July 3,2013", "MMMM d,yyyy", "en-US"));

            list.Add(new ComboDTO("3 Jul 13", "d MMM yy", "en-US"));
            list.Add(new ComboDTO("3 Jul 2013", "d MMM yyyy", "en-US"));
            list.Add(new ComboDTO("3 July 2013", "d MMMM yyyy", "en-US"));

            list.Add(new ComboDTO("3/Jul/13", "d\\/MMM\\/yy", "en-US"));
            list.Add(new ComboDTO("03 Jul 13", "dd MMM yy", "en-US"));
            list.Add(new ComboDTO("03 Jul 2013", "dd MMM yyyy", "en-US"));
            list.Add(new ComboDTO("03 July 2013", "dd MMMM yyyy", "en-US"));
            list.Add(new ComboDTO("03 July 2013 Wednesday", "dd MMMM yyyy dddd", "en-US"));
            list.Add(new ComboDTO("03 July, 2013", "dd MMMM, yyyy", "en-US"));

            list.Add(new ComboDTO("03.07.13", "dd.MM.yy"));
            list.Add(new ComboDTO("03.7.13", "dd.M.yy"));
            list.Add(new ComboDTO("03.7.2013", "dd.M.yyyy"));

            list.Add(new ComboDTO("03/07/13", "dd\\/MM\\/yy"));
            list.Add(new ComboDTO("03/07/2013", "dd\\/MM\\/yyyy"));
            list.Add(new ComboDTO("03/Jul/13", "dd\\/MMM\\/yy", "en-US"));
            list.Add(new ComboDTO("03/Jul/2013", "dd\\/MMM\\/yyyy", "en-US"));
            list.Add(new ComboDTO("3/Jul/2013", "d\\/MMM\\/yyyy", "en-US"));
            list.Add(new ComboDTO("3/July/2013", "d\\/MMMM\\/yyyy", "en-US"));
            list.Add(new ComboDTO("3/July/2013", "d\\/MMMM\\/yyyy", "en-US"));

            list.Add(new ComboDTO("2013/7/3 3:09", "yyyy\\/M\\/d h:mm"));
            list.Add(new ComboDTO("2013/7/3 3:09 PM", "yyyy\\/M\\/d h:mm tt", "en-US"));
            list.Add(new ComboDTO("13/07/03 3:09", "yy\\/MM\\/dd h:mm"));
            list.Add(new ComboDTO("13/07/03 3:09 PM", "yy\\/MM\\/dd h:mm tt", "en-US"));


            _lbDate.DataSource = list;
            _lbDate.DisplayMember = "text";
            _lbDate.ValueMember = "value";
        }

        /// <summary>
        /// 통화 형식 초기화
        /// </summary>
        private void InitializeCurrency()
        {
            // The "없음" item has an empty value. The currency case then builds " #,##0…" and trims
            // off the leading space.
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("없음", ""));
            list.Add(new ComboDTO("￦ 원화", "￦"));
            list.Add(new ComboDTO("$ 달러", "$"));
            list.Add(new ComboDTO("€ 유로", "€"));
            list.Add(new ComboDTO("¥ 엔화", "¥"));
            list.Add(new ComboDTO("Ұ 위안", "Ұ"));

            _cbCurrency.DataSource = list;
            _cbCurrency.DisplayMember = "text";
            _cbCurrency.ValueMember = "value";
        }

        /// <summary>
        /// 사용자 지정 형식 초기화
        /// </summary>
        private void InitializeCustom()
        {
            // Each preset carries its own sample value, so the preview formats a number that fits
            // the pattern instead of the default.
            List<ComboDTO> list = new List<ComboDTO>();
            list.Add(new ComboDTO("###-### 우편번호", "###-###", "ko-KR", 152790));
            list.Add(new ComboDTO("######-####### 주민등록번호", "######-#######", "ko-KR", 8512311312933));
            _lbCustom.DataSource = list;
            _lbCustom.DisplayMember = "text";
            _lbCustom.ValueMember = "value";
        }

        /// <summary>
        /// Every panel is hidden first so that exactly one is visible afterwards. Enum.Parse
        /// ignores case. The sample is redrawn immediately, because FormattingType has just changed
        /// and no option control fired.
        /// </summary>
        private void _lbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboDTO item = _lbCategory.SelectedItem as ComboDTO;
            _gbNone.Visible = false;
            _gbNumber.Visible = false;
            _gbPercent.Visible = false;
            _gbCurrency.Visible = false;
            _gbTime.Visible = false;
            _gbDate.Visible = false;
            _gbCustom.Visible = false;
            FormattingType type = (FormattingType)Enum.Parse(typeof(FormattingType), item.Value, true);

            switch (type)
            {
                case FormattingType.None:
                    _gbNone.Visible = true;
                    break;
                case FormattingType.Number:
                    _gbNumber.Visible = true;
                    break;
                case FormattingType.Percent:
                    _gbPercent.Visible = true;
                    break;
                case FormattingType.Currency:
                    _gbCurrency.Visible = true;
                    break;
                case FormattingType.Date:
                    _gbDate.Visible = true;
                    break;
                case FormattingType.Time:
                    _gbTime.Visible = true;
                    break;
                case FormattingType.Custom:
                    _gbCustom.Visible = true;
                    break;
            }

            this.FormattingType = type;
            SetSampleText(new object(), new System.EventArgs());
        }

        /// <summary>
        /// The handler first sets a sample value and a Format string for the current category. It
        /// then escapes the special characters, formats the sample with the culture into the label,
        /// and removes the escapes again. Example for Number with 2 decimals, grouping on and
        /// Bracket selected: "0" becomes "0.00", then "#,##0.00", then "#,##0.00;(#,##0.00)".
        /// </summary>
        private void SetSampleText(object sender, EventArgs e)
        {
            ComboDTO selectedItem = null;
            object value = null;
            this.Culture = "ko-KR";

            switch (this.FormattingType)
            {
                case FormattingType.None:
                    value = "100";
                    break;
                case FormattingType.Number:
                    value = 1234;
                    this.Format = "0";
                    this.Format += GetDecimalString(_nudForNumber.Value);

                    if (this._chkIsThousandsSeparator.Checked)
                    {
                        this.Format = THOUSANDS_SEPARATOR + Format;
                    }

                    this.Format += GetNumberNegativeSymbol(this._lbNegativeForNumber.SelectedItem, this.Format);
                    break;
                case FormattingType.Percent:
                    // The "%" specifier multiplies the value by 100 when formatting, so 0.12 is
                    // shown as a percentage.
                    value = 0.12;
                    this.Format = "0";
                    this.Format += GetDecimalString(_nudForPercent.Value);
                    this.Format += " %";
                    break;
                // Currency always uses grouping. Example with 0 decimals, Minus selected and "￦"
                // chosen: "0" becomes "#,##0", then "￦ #,##0". The negative style is read from the
                // number list box.
                case FormattingType.Currency:
                    value = 10000;
                    this.Format = "0";
                    this.Format += GetDecimalString(_nudForCurrency.Value);
                    this.Format = THOUSANDS_SEPARATOR + Format;
                    this.Format += GetNumberNegativeSymbol(_lbNegativeForNumber.SelectedItem, this.Format);
                    this.Format = _cbCurrency.SelectedValue.ToString() + " " + this.Format;
                    this.Format = Format.Trim();
                    break;
                case FormattingType.Date:
                    value = DateTime.Now;
                    // The cast result is not null-checked here, so a date list with no selected
                    // item cannot be previewed.
                    selectedItem = _lbDate.SelectedItem as ComboDTO;
                    this.Format = selectedItem.Value;
                    this.Culture = selectedItem.Culture;
                    break;
                case FormattingType.Time:
                    value = DateTime.Now;
                    selectedItem = _lbTime.SelectedItem as ComboDTO;
                    this.Format = selectedItem.Value;
                    this.Culture = selectedItem.Culture;
                    break;
                case FormattingType.Custom:
                    this.Format = _tbCustom.Text.Trim();
                    // A preset picked from the custom list supplies its own sample value.
                    // Otherwise a date is used if the text contains a date or time letter, and a
                    // fixed integer if it does not.
                    if (_sampleValue == null)
                    {
                        if (IsDateTime())
                        {
                            value = DateTime.Now;
                        }
                        else
                        {
                            value = 1425487801;
                        }
                    }
                    else
                    {
                        value = _sampleValue;
                    }
                    break;
            }

            // If string.Format throws, the exception is swallowed and the label keeps its previous
            // text. The unescape line is skipped in that case, so Format keeps its escaped form.
            try
            {
                this.Format = this.IsCustomSpecialChar(this.Format, true);
                _lblSample.Text = string.Format(System.Globalization.CultureInfo.GetCultureInfo(this.Culture), "{0:" + this.Format + "}", value);
                this.Format = this.IsCustomSpecialChar(this.Format, false);
            }
            catch { }

            // This clears the preset sample after a single use, which is why
            // _lbCustom_SelectedIndexChanged must set _sampleValue before it changes the text.
            _sampleValue = null;
        }

        /// <summary>
        /// 날짜형식 포맷인지 체크
        /// </summary>
        /// <returns>날짜 포맷 여부</returns>
        private bool IsDateTime()
        {
            // The check looks for any of the letters y, M, d, t, H, h, m or s anywhere in the
            // custom text. For example, "###-###" contains none of them and gets the numeric
            // sample.
            if (this._tbCustom.Text.IndexOf("y") != -1 || this._tbCustom.Text.IndexOf("M") != -1 || this._tbCustom.Text.IndexOf("d") != -1 || this._tbCustom.Text.IndexOf("t") != -1
                || this._tbCustom.Text.IndexOf("H") != -1 || this._tbCustom.Text.IndexOf("h") != -1 || this._tbCustom.Text.IndexOf("m") != -1 || this._tbCustom.Text.IndexOf("s") != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 사용자 정의형식의 특수문자를 검사한다.
        /// </summary>
        /// <param name="format">사용자 정의 형식</param>
        /// <param name="isInput">사용자가 입력했는 여부</param>
        /// <returns>변경된 사용자 정의형식</returns>
        private string IsCustomSpecialChar(string format, bool isInput)
        {
            // When isInput is true, a backslash is put before ";", "." or "'". When isInput is
            // false, a backslash in front of them is removed. Each pass replaces from the original
            // format, not from result. For example, "0.00" with isInput true becomes "0\.00", and
            // the same call with false turns it back into "0.00".
            string result = format;
            foreach (string str in new string[] { ";", ".", "'" })
            {
                if (isInput)
                {
                    if (format.IndexOf(str) > -1)
                    {
                        result = format.Replace(str, @"\" + str);
                    }
                }
                else if (format.IndexOf(@"\" + str) > -1)
                {
                    result = format.Replace(@"\" + str, str);
                }
            }
            return result;
        }

        /// <summary>
        /// 음수 형식 기호 가져오기
        /// </summary>
        /// <param name="item">선택된 item</param>
        /// <param name="format">이전 포맷</param>
        /// <returns></returns>
        private string GetNumberNegativeSymbol(object item, string format)
        {
            // A "Bracket" choice adds a second format section, which .NET custom formats apply to
            // negative values. For example, "0.0" gains ";(0.0)", so negative numbers are shown in
            // parentheses without a minus sign.
            if ((item as ComboDTO).Value.Equals("Bracket"))
            {
                return ";(" + format + ")";
            }
            return string.Empty;
        }

        /// <summary>
        /// 소수점 문자열 반환
        /// </summary>
        /// <param name="count">소수점 자릿수</param>
        /// <returns>소수점</returns>
        private string GetDecimalString(decimal count)
        {
            // The count comes from a NumericUpDown capped at 10. For example, 3 gives ".000" and 0
            // gives an empty string, so no decimal point is added.
            if (count == 0)
            {
                return string.Empty;
            }
            string result = ".";
            for (int i = 0; i < count; i++)
            {
                result += "0";
            }
            return result;
        }

        /// <summary>
        /// A null item, as after ClearSelected, empties the text box. Otherwise the sample value is
        /// stored before the text is set, because the text change runs SetSampleText, which uses
        /// and then clears _sampleValue.
        /// </summary>
        private void _lbCustom_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboDTO item = _lbCustom.SelectedItem as ComboDTO;
            if (item == null)
            {
                _tbCustom.Text = string.Empty;
                return;
            }
            _sampleValue = item.SampleValue;
            _tbCustom.Text = item.Value;
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // FormatControl is set only by SetCurrntFormat, so without that call OK just closes
            // the dialog with DialogResult.OK.
            if (this.FormatControl != null)
            {
                this.FormatControl.FormattingType = this.FormattingType;
                this.FormatControl.Format = this.Format;
                this.FormatControl.Culture = this.Culture;
            }

            // Setting DialogResult closes a dialog shown with ShowDialog and returns that result.
            this.DialogResult = DialogResult.OK;
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SetDateTime(ListBox listBox)
        {
            // The match needs both the format and the culture, because the date and time lists
            // hold the same pattern under more than one culture. If nothing matches, the current
            // selection is left unchanged.
            SetSelectedListBoxValue(listBox, FormatControl.Format, FormatControl.Culture);
        }

        /// <summary>
        /// 통화 그룹(원화, 달러, 유로 .. ) 설정
        /// </summary>
        private void SetCurrencySymbol()
        {
            // The currency symbol is the first space-separated token, and it counts only if it is
            // a single character. For example, "￦ #,##0" yields "￦". "#,##0.00" yields a longer
            // token, which becomes an empty string and selects "없음".
            string currencySymbol = FormatControl.Format.Split(' ')[0];
            if (currencySymbol.Length != 1) currencySymbol = "";
            SetSelectedComboBoxValue(_cbCurrency, currencySymbol, FormatControl.Culture);
        }

        /// <summary>
        /// 소수점 자릿수 설정
        /// </summary>
        /// <param name="numericUpDown">표현할 numericUpDown 객체</param>
        private void SetDecimal(NumericUpDown numericUpDown)
        {
            // This undoes what SetSampleText builds. Example: "￦ #,##0.00;(#,##0.00)" loses "￦"
            // and becomes "#,##0.00;(#,##0.00)", then "0.00;(0.00)" once "#,##" is removed, then
            // "0.00" from the first section. The text after "." is "00", so the NumericUpDown is
            // set to 2.
            string currencySymbol = FormatControl.Format.Split(' ')[0]; // 통화 설정
            string decimalString = FormatControl.Format; // 소수 자릿수

            // 통화
            if (currencySymbol.Length == 1)
            {
                decimalString = decimalString.Replace(currencySymbol, "");
                decimalString = decimalString.Trim();
            }

            decimalString = decimalString.Replace(" %", "");
            decimalString = decimalString.Replace(THOUSANDS_SEPARATOR, "");

            decimalString = decimalString.Split(';')[0]; // 음수(ex. (1234.2322)) 처리

            if (decimalString.IndexOf(".") == -1) // 소수점 처리
            {
                numericUpDown.Value = 0;
                return;
            }

            decimalString = decimalString.Split('.')[1];
            numericUpDown.Value = decimalString.Length;
        }

        private void SetNegative(ListBox listBox)
        {
            // Any ";" in the stored format means a second section exists, so it maps to "Bracket".
            // Without one, it maps to "Minus".
            if (FormatControl.Format.Split(';').Length == 1) // 음수 형식
            {
                SetSelectedListBoxValue(listBox, "Minus", FormatControl.Culture);
                return;
            }
            SetSelectedListBoxValue(listBox, "Bracket", FormatControl.Culture);
        }

        /// <summary>
        /// The method selects the first item whose value and culture both match and reports whether
        /// it found one. SetCustom relies on that result to fall back to the text box.
        /// </summary>
        private bool SetSelectedListBoxValue(ListBox listBox, string value, string culture)
        {
            bool result = false;
            foreach (ComboDTO item in listBox.Items)
            {
                if (item.Value.Equals(value) && item.Culture.Equals(culture))
                {
                    listBox.SelectedItem = item;
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Like the list box version, but it returns no result, and on no match the combo box keeps
        /// its current selection.
        /// </summary>
        private void SetSelectedComboBoxValue(ComboBox comboBox, string value, string culture)
        {
            foreach (ComboDTO item in comboBox.Items)
            {
                if (item.Value.Equals(value) && item.Culture.Equals(culture))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Each list item carries four fields. Text is what the list shows. Value is the format or
        /// key. Culture, which defaults to "ko-KR", is used for the preview and for matching.
        /// SampleValue is an optional value to preview the format with.
        /// </summary>
        public class ComboDTO
        {
            public ComboDTO(string text, string value, string culture = "ko-KR", object sampleValue = null)
            {
                this._value = value;
                this._text = text;
                this._culture = culture;
                this._sampleValue = sampleValue;
            }

            string _value;
            string _text;
            string _culture;
            object _sampleValue;

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }
            public string Culture
            {
                get { return _culture; }
                set { _culture = value; }
            }
            public object SampleValue
            {
                get { return _sampleValue; }
                set { _sampleValue = value; }
            }
        }
    }
}
