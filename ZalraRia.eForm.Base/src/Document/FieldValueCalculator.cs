/*
 * Evaluates transform expressions and looks up system and parameter field values for a form
 * document. A transform field's value is split on plus signs into operands. Each operand is an
 * fn.numformat, fn.lpad, fn.rpad or fn.numadd call, a %group.name% field reference, or a quoted
 * constant, and the results are concatenated. Function arguments go back through the same operand
 * parser, so calls can take references and constants as arguments. System values come from the
 * document's form or, when the constructor flag is set, from the CurrentPageIndex and
 * TotalPageIndex properties the caller assigns.
 */
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.ValueTypes;
using System.Text.RegularExpressions;

namespace ZalraRia.eForm.Base.Document
{
    public class FieldValueCalculator
    {
        private FormDocument _formDocument;
        private DocumentElementBase _elementBase;
        /// <summary>
        /// When true, GetSystemFieldValue answers from GetOwnSystemFieldValue and the two page
        /// properties instead of the form.
        /// </summary>
        private bool _useOwnPageIndex;
        /// <summary>
        /// Read only when the constructor flag is set; held as text and returned unchanged, so
        /// whatever string the caller assigns appears in the output.
        /// </summary>
        public string CurrentPageIndex { get; set; }
        public string TotalPageIndex { get; set; }

        /// <summary>
        /// Control whose external group, if it has one, supplies the transform set for
        /// GetTransformFieldValue; when it is null the global set is used.
        /// </summary>
        public DocumentElementBase TargetControl
        {
            get { return _elementBase; }
            set { _elementBase = value; }
        }

        public FieldValueCalculator(FormDocument formDocument, bool useOwnPageIndex = false)
        {
            _useOwnPageIndex = useOwnPageIndex;
            _formDocument = formDocument;
        }

        /// <summary>
        /// Finds the transform field named fieldName, compared case-insensitively with the first
        /// match winning, and returns its evaluated expression; an unknown name gives an empty
        /// string, while a failing expression gives "trans-error".
        /// </summary>
        public string GetTransformFieldValue(string fieldName)
        {
            ExternalGroup externalGroup = null;
            if (TargetControl != null)
            {
                externalGroup = ControlBase.GetExternalGroup(TargetControl);
            }
            FieldSet transformGroup;

            // Controls outside any external group read the document-wide transform set.
            if (externalGroup == null)
            {
                transformGroup = _formDocument.Global.Fields.GetFieldSet("transform");
            }
            else
            {
                transformGroup = externalGroup.GetTransformFieldSet();
            }

            // With no transform set found every name is unknown and gives an empty string.
            if (transformGroup == null)
            {
                return string.Empty;
            }

            foreach (TransformField field in transformGroup.FieldList)
            {
                if (field.Name.ToLower().Equals(fieldName.ToLower()))
                {
                    return GetCalculateTransformFieldValue(field.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// With the own-page-index flag set, every request is diverted; otherwise values come from
        /// the form and document, and an enum value not listed returns a fixed message text.
        /// </summary>
        public string GetSystemFieldValue(SystemFieldType systemField)
        {
            if (_useOwnPageIndex)
            {
                return GetOwnSystemFieldValue(systemField);
            }
            switch (systemField)
            {
                case SystemFieldType.NowDate:
                    return _formDocument.Form.NowDate;
                case SystemFieldType.FirstInitializeDate:
                    return _formDocument.FirstInitializeDate;
                case SystemFieldType.CurrentPageIndex:
                    // Outside print time the index is recomputed from the header and written back
                    // to the form, so this getter also changes shared form state; during print
                    // time the stored value is returned as is.
                    if (!_formDocument.Form.IsPrintTime)
                    {
                        _formDocument.Form.CurrentPageIndex = _formDocument.Form.Header.GetPageIndex();
                    }

                    return _formDocument.Form.CurrentPageIndex.ToString();
                case SystemFieldType.TotalPageCount:
                    return _formDocument.Form.TotalPageCount.ToString();
                case SystemFieldType.PageNofM:
                    // Built from the two cases above, e.g. page 3 of 10 gives "3 / 10".
                    return GetSystemFieldValue(SystemFieldType.CurrentPageIndex) + " / " + GetSystemFieldValue(SystemFieldType.TotalPageCount);
                case SystemFieldType.HostName:
                    return GetHostName();
                case SystemFieldType.DocumentDescription:
                    return _formDocument.Description;
                case SystemFieldType.None:
                    return "";
                default:
                    return "해당 시스템 필드가 존재하지 않습니다.";
            }
        }

        private string GetHostName()
        {
            return System.Environment.MachineName;
        }

        /// <summary>
        /// Answers from the caller-set CurrentPageIndex and TotalPageIndex; FirstInitializeDate,
        /// HostName and None all give null here, unlike the form-based path.
        /// </summary>
        public string GetOwnSystemFieldValue(SystemFieldType type)
        {
            switch (type)
            {
                case SystemFieldType.None:
                    return null;

                case SystemFieldType.CurrentPageIndex:
                    return CurrentPageIndex;

                case SystemFieldType.NowDate:
                    return _formDocument.Form.NowDate;

                case SystemFieldType.PageNofM:
                    return string.Format("{0} / {1}", CurrentPageIndex, TotalPageIndex);

                case SystemFieldType.TotalPageCount:
                    return TotalPageIndex;

                case SystemFieldType.DocumentDescription:
                    return _formDocument.Description;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks up a name in the global "Parameter" set case-insensitively; findField separates a
        /// missing field from one whose value is empty, which GetFieldValue uses to decide on
        /// "trans-error".
        /// </summary>
        public string GetParameterFieldValue(string fieldName, out bool findField)
        {
            FieldSet parameterGroup = _formDocument.Global.Fields.GetFieldSet("Parameter");

            foreach (ParameterField field in parameterGroup.FieldList)
            {
                if (field.Name.ToLower().Equals(fieldName.ToLower()))
                {
                    findField = true;
                    return field.Value;
                }
            }

            findField = false;
            return string.Empty;
        }

        /// <summary>
        /// Returns the global transform set, or null when there is none.
        /// </summary>
        public FieldSet GetTransformAllField()
        {
            FieldSet transformGroup = _formDocument.Global.Fields.GetFieldSet("transform");

            if (transformGroup != null)
                return transformGroup;
            else
                return null;
        }
        /// <summary>
        /// Same lookup as GetTransformAllField, for the "system" set.
        /// </summary>
        public FieldSet GetSystemAllField()
        {
            FieldSet transformGroup = _formDocument.Global.Fields.GetFieldSet("system");

            if (transformGroup != null)
                return transformGroup;
            else
                return null;
        }
        /// <summary>
        /// Same lookup as GetTransformAllField, for the "script" set.
        /// </summary>
        public FieldSet GetScriptAllField()
        {
            FieldSet transformGroup = _formDocument.Global.Fields.GetFieldSet("script");

            if (transformGroup != null)
                return transformGroup;
            else
                return null;
        }


        /// <summary>
        /// Splits on every plus sign before any other parsing, so a plus inside a quoted constant
        /// or a function argument also splits the expression. E.g. "No. " +
        /// %system.currentpageindex% gives the trimmed operands "No. " and
        /// %system.currentpageindex%, which yield No. 3 on page 3.
        /// </summary>
        private string GetCalculateTransformFieldValue(string beforeCalculateValue)
        {
            string[] operandArray = beforeCalculateValue.Split('+');

            string resultValue = string.Empty;

            foreach (string operand in operandArray)
            {
                string convertValue = GetOperandFieldValue(operand.Trim());

                // Any failing operand makes the whole value "trans-error", and the pieces already
                // joined are dropped.
                if (convertValue.Equals("trans-error"))
                {
                    return convertValue;
                }

                resultValue += convertValue;
            }

            return resultValue;
        }

        /// <summary>
        /// Tries each form in turn. Each function check matches only its own prefix, so when a
        /// call's arguments cannot be split the operand falls through to the later checks, usually
        /// ending as "trans-error". Function names are matched on the lowercased operand, so they
        /// ignore case, and their arguments are taken from that lowercased text too.
        /// </summary>
        private string GetOperandFieldValue(string operand)
        {
            #region fn.NumFormat function process

            // E.g. fn.NumFormat("{0:N0}", %param.amount%) leaves "{0:n0}", %param.amount% once the
            // prefix and closing parenthesis are cut; the greedy quote match then takes "{0:n0}",
            // so the remainder %param.amount% is the operand.
            Match numFormatMatch = Regex.Match(operand.ToLower(), "^fn.numformat\\((.*)\\,(.*)\\)$");

            if (numFormatMatch.Success)
            {
                string str = numFormatMatch.Value;
                str = str.Replace("fn.numformat(", string.Empty);
                str = str.Substring(0, str.Length - 1);

                Match firstArgumentMatch = Regex.Match(str, "^\"(.*)\",");

                if (firstArgumentMatch.Success)
                {
                    string firstArgument = firstArgumentMatch.Value;

                    string secondArgument = str.Substring(firstArgument.Length).Trim();

                    // Drops the leading quote and the trailing quote-comma pair, so "{0:n0}", (9
                    // characters) becomes {0:n0}.
                    firstArgument = firstArgument.Substring(1, firstArgument.Length - 3);

                    return GetNumFormatValue(firstArgument, secondArgument);
                }
            }
            #endregion

            #region fn.Lpad function process
            Match lpadMatch = Regex.Match(operand.ToLower(), "^fn.lpad\\((.*)\\,(.*)\\,(.*)\\)$");

            if (lpadMatch.Success)
            {
                string str = lpadMatch.Value;
                str = str.Replace("fn.lpad(", string.Empty);
                str = str.Substring(0, str.Length - 1);

                // A greedy match up to the last comma splits off the pad text. E.g. for
                // %param.no%, 5, "0" it takes %param.no%, 5, and leaves "0", whose quotes are
                // removed.
                Match thirdarg = Regex.Match(str, "(.*),");
                if (thirdarg.Success)
                {
                    string _thirdarg = thirdarg.Value;
                    string cover = str.Substring(_thirdarg.Length).Trim();
                    if (Regex.IsMatch(cover, "^\"(.*)\"$"))
                    {
                        cover = cover.Replace("\"", string.Empty);
                    }

                    _thirdarg = _thirdarg.Substring(0, _thirdarg.Length - 1).Trim();

                    // A second greedy match splits the source from the length: %param.no%, 5 gives
                    // source %param.no% and length 5. A length that does not parse stays 0, which
                    // pads nothing.
                    Match secoundarg = Regex.Match(_thirdarg, "(.*),");
                    if (secoundarg.Success)
                    {
                        string _secoundarg = secoundarg.Value;
                        if (Regex.IsMatch(_secoundarg, "^\"(.*)\"$"))
                        {
                            _secoundarg = _secoundarg.Replace("\"", string.Empty);
                        }
                        string totLen = _thirdarg.Substring(_secoundarg.Length).Trim();
                        _secoundarg = _secoundarg.Substring(0, _secoundarg.Length - 1).Trim();

                        int tlen = 0;
                        int.TryParse(totLen, out tlen);

                        // Here Lpad with source %param.no%, length 5 and pad 0 turns 42 into
                        // 00042.
                        return Lpad(_secoundarg, tlen, cover);
                    }
                }



            }
            #endregion
            #region fn.Rpad function proces
            // Parsed exactly like fn.lpad above; only the padding side differs.
            Match rpadMatch = Regex.Match(operand.ToLower(), "^fn.rpad\\((.*)\\,(.*)\\,(.*)\\)$");

            if (rpadMatch.Success)
            {
                string str = rpadMatch.Value;
                str = str.Replace("fn.rpad(", string.Empty);
                str = str.Substring(0, str.Length - 1);

                Match thirdarg = Regex.Match(str, "(.*),");
                if (thirdarg.Success)
                {
                    string _thirdarg = thirdarg.Value;

                    string cover = str.Substring(_thirdarg.Length).Trim();
                    if (Regex.IsMatch(cover, "^\"(.*)\"$"))
                    {
                        cover = cover.Replace("\"", string.Empty);
                    }
                    _thirdarg = _thirdarg.Substring(0, _thirdarg.Length - 1).Trim();

                    Match secoundarg = Regex.Match(_thirdarg, "(.*),");
                    if (secoundarg.Success)
                    {
                        string _secoundarg = secoundarg.Value;
                        if (Regex.IsMatch(_secoundarg, "^\"(.*)\"$"))
                        {
                            _secoundarg = _secoundarg.Replace("\"", string.Empty);
                        }
                        string totLen = _thirdarg.Substring(_secoundarg.Length).Trim();
                        _secoundarg = _secoundarg.Substring(0, _secoundarg.Length - 1).Trim();

                        int tlen = 0;
                        int.TryParse(totLen, out tlen);

                        return Rpad(_secoundarg, tlen, cover);
                    }
                }



            }
            #endregion


            #region fn.NumAdd function process

            // Both arguments pass through the operand parser, so a bare number is not an accepted
            // operand and constants need quotes, e.g. fn.numadd(%system.currentpageindex%, "1")
            // gives 4 on page 3.
            Match numAddContainer = Regex.Match(operand.ToLower(), "^fn.numadd\\((.*)\\,(.*)\\)$");

            if (numAddContainer.Success)
            {
                string str = numAddContainer.Value;
                str = str.Replace("fn.numadd(", string.Empty);
                str = str.Substring(0, str.Length - 1);

                Match numAddArg1 = Regex.Match(str, "(.*),");
                if (numAddArg1.Success)
                {
                    string arg1 = numAddArg1.Value;
                    string arg2 = str.Substring(arg1.Length).Trim();
                    arg1 = arg1.Substring(0, arg1.Length - 1).Trim();

                    return GetNumAddValue(arg1, arg2);
                }
            }

            #endregion

            #region Field Value Check
            // A %group.name% reference; every percent sign is stripped, and GetFieldValue then
            // requires exactly one dot.
            Match isFieldInfomation = Regex.Match(operand, "^%(.*)\\.(.*)%$");

            if (isFieldInfomation.Success)
            {
                string fieldInfomation = operand.Replace("%", "");

                return GetFieldValue(fieldInfomation);
            }
            #endregion

            #region Constant Value Check
            // A quoted constant, checked on the original-case operand; every double quote is
            // removed and spaces inside the quotes are kept.
            Match isQuatationMatch = Regex.Match(operand, "^\"(.*)\"$");

            if (isQuatationMatch.Success)
            {
                return operand.Replace("\"", string.Empty);
            }
            #endregion

            return "trans-error";
        }

        /// <summary>
        /// Prepends addStr once per missing character, so a pad text longer than one character can
        /// push the result past len; a value already at or beyond len comes back unchanged.
        /// </summary>
        private string Lpad(string str, int len, string addStr)
        {
            string value = GetOperandFieldValue(str);
            int padNum = len - value.Length;
            for (int i = 0; i < padNum; i++)
            {
                value = addStr + value;
            }
            return value;
        }
        /// <summary>
        /// Same as Lpad but appends the pad text.
        /// </summary>
        private string Rpad(string str, int len, string addStr)
        {
            string value = GetOperandFieldValue(str);
            int padNum = len - value.Length;
            for (int i = 0; i < padNum; i++)
            {
                value = value + addStr;
            }
            return value;
        }
        /// <summary>
        /// Both operands must evaluate to text that int.TryParse accepts, otherwise the result is
        /// "trans-error"; the sum is done in int.
        /// </summary>
        private string GetNumAddValue(string operand1, string operand2)
        {
            string convertOperand1 = GetOperandFieldValue(operand1);
            string convertOperand2 = GetOperandFieldValue(operand2);

            int numOperand1 = -1;

            if (int.TryParse(convertOperand1, out numOperand1) == false)
            {
                return "trans-error";
            }

            int numOperand2 = -1;

            if (int.TryParse(convertOperand2, out numOperand2) == false)
            {
                return "trans-error";
            }

            return (numOperand1 + numOperand2).ToString();
        }

        /// <summary>
        /// Evaluates the operand, parses it as a long and applies formatString with string.Format,
        /// e.g. {0:n0} with 1234567 gives 1,234,567 under a culture that groups digits with commas;
        /// text that is not numeric gives "trans-error".
        /// </summary>
        private string GetNumFormatValue(string formatString, string operand)
        {
            long numValue = 0;

            string convertValue = GetOperandFieldValue(operand);

            if (convertValue.Equals("trans-error"))
            {
                return "trans-error";
            }

            if (long.TryParse(convertValue, out numValue))
            {
                return string.Format(formatString, numValue);
            }

            return "trans-error";
        }

        /// <summary>
        /// Maps group.name to a source: the system group to a fixed list of SystemFieldType names,
        /// and the param group to the parameter lookup. Any other group, an unknown name, or a part
        /// count other than two gives "trans-error". E.g. system.PageNofM gives "3 / 10".
        /// </summary>
        private string GetFieldValue(string fieldInfo)
        {
            string[] fieldInfomation = fieldInfo.Split('.');

            if (fieldInfomation.Length != 2)
            {
                return "trans-error";
            }

            string fieldGroupName = fieldInfomation[0].ToLower();
            string fieldName = fieldInfomation[1].ToLower();

            if (fieldGroupName.Equals("system"))
            {
                if (fieldName.Equals("nowdate"))
                {
                    return GetSystemFieldValue(SystemFieldType.NowDate);
                }
                if (fieldName.Equals("firstinitializedate"))
                {
                    return GetSystemFieldValue(SystemFieldType.FirstInitializeDate);
                }
                if (fieldName.Equals("currentpageindex"))
                {
                    return GetSystemFieldValue(SystemFieldType.CurrentPageIndex);
                }
                if (fieldName.Equals("pagenofm"))
                {
                    return GetSystemFieldValue(SystemFieldType.PageNofM);
                }
                if (fieldName.Equals("totalpagecount"))
                {
                    return GetSystemFieldValue(SystemFieldType.TotalPageCount);
                }
                if (fieldName.Equals("hostname"))
                {
                    return GetSystemFieldValue(SystemFieldType.HostName);
                }
                if (fieldName.Equals("documentdescription"))
                {
                    return GetSystemFieldValue(SystemFieldType.DocumentDescription);
                }

                return "trans-error";
            }
            else if (fieldGroupName.Equals("param"))
            {
                bool findField = false;
                string fieldValue = GetParameterFieldValue(fieldName, out findField);
                if (findField)
                    return fieldValue;
                else
                    return "trans-error";
            }

            return "trans-error";
        }
    }
}
