namespace ZalraRia.eForm.Base.Document
	{
	using System;
	using System.Text.RegularExpressions;
	using ZalraRia.eForm.Base.Controls;
	using ZalraRia.eForm.Base.ValueTypes;

	/// <summary>
	/// 필드의 정보를 실제로 가져오는 클래스
	/// </summary>
	internal class FieldValueUtility
		{
		/// <summary>
		/// 저장 대상 문서
		/// </summary>
		FormDocument formDocument = null;

		/// <summary>
		/// 문서
		/// </summary>
		public FormDocument MainFormDocument = null;

		/// <summary>
		/// 토도 소속 페이지의 현재 페이지 번호 (시스템 필드에서 사용)
		/// </summary>
		public string CurrentPageIndex
			{
			get;
			set;
			}

		/// <summary>
		/// 토도 소속 페이지의 전체 페이지 번호 (시스템 필드에서 사용)
		/// </summary>
		public string TotalPageIndex
			{
			get;
			set;
			}

		/// <summary>
		/// 컨트롤
		/// </summary>
		private ControlBase targetControl = null;

		/// <summary>
		/// 데이터 바인딩 개체
		/// </summary>
		/// <param name="mainFormDocument">
		/// 문서
		/// </param>
		/// <param name="formDocument">
		/// 차후 처리할 폼문서
		/// </param>
		/// <param name="control">
		/// 컨트롤
		/// </param>
		public FieldValueUtility(FormDocument mainFormDocument, FormDocument formDocument, ControlBase control)
			{
			// formDocument is where global, parameter and transform fields are looked up.
			// MainFormDocument supplies dates, the description and page numbering.
			MainFormDocument = mainFormDocument;
			this.formDocument = formDocument;
			targetControl = control;
			}

		/// <summary>
		/// 트랜스폼 태그에서 필드값을 구한다
		/// </summary>
		/// <param name="fieldName">
		/// 필드 이름
		/// </param>
		/// <returns>
		/// 트랜스폼 필드 값
		/// </returns>
		public string GetTransformFieldValue(string fieldName)
			{
			FieldSet fieldSet = null;

			// 컨트롤이 컨트롤 그룹 소속인지를 확인하여 소속 컨트롤 그룹이 있다면 해당 컨테이너에서, 
			// 없다면 컨트롤 그룹 소속이 아닌 필드를 가져오는 . 
			ExternalGroup control = null;

			// Without a target control there is no group to look for, so the document-wide
			// transform set is used.
			if(targetControl != null)
				{
				control = ControlBase.GetExternalGroup(targetControl);
				}

			// 컨트롤 컨트롤 그룹 안에 없다면 필드를 가져온다
			if(control == null)
				{
				fieldSet = formDocument.Global.Fields.GetFieldSet("transform");
				}

			// 컨트롤 그룹 안에 있다면 컨트롤 그룹 내부에 있는 필드를 참조하도록 한다.
			else
				{
				fieldSet = control.GetTransformFieldSet();

				// 렌더러의 경우 컨트롤의 FlatForm용 더미 컨트롤이 그룹 컨트롤이 직접 참조하고 있기 때문에
				// 실제 문서에 있는 그룹 컨트롤을 찾아서 참조 하도록 한다.
				if(formDocument != null && formDocument.Form != null)
					{
					// The group found through the control is replaced by the one with the same Id
					// in the real form. If no control with that Id is found, the set read from the
					// original group is kept.
					control = formDocument.Form.FindControlById(control.Id, null, false, false, false) as ExternalGroup;
					if(control != null)
						{
						fieldSet = control.GetTransformFieldSet();
						}
					}
				}

			if(fieldSet == null)
				{
				return string.Empty;
				}

			// Names are compared case-insensitively and the first match wins, so a duplicate name
			// further down is never used. The stored value is then expanded through the '+' rules.
			foreach(TransformField field in fieldSet.FieldList)
				{
				if(field.Name.ToLower().Equals(fieldName.ToLower()))
					{
					return GetCalculateTransformFieldValue(field.Value);
					}
				}

			// 문서에 존재하지 않는 필드 정보의 경우 공백문자열을 리턴한다. 
			return string.Empty;
			}

		/// <summary>
		/// 해당 페이지의 타입이 페이지인지를 확인한다.
		/// </summary>
		/// <returns>
		/// 해당 페이지의 타입이 페이지이면 true, 아니면 false
		/// </returns>
		private bool IsPageType(SectionElementBase nowSection = null)
			{
			// Returns false only when the section resolves to a page whose type is Normal. Callers
			// take true as "not a normal page", and an unresolved section or page also gives true.
			SectionElementBase hostSection = nowSection;
			if(hostSection == null)
				{
				hostSection = GetHostSection(targetControl);
				}

			Page page = null;
			if(hostSection is Page)
				{
				page = (Page)hostSection;
				}
			else if(hostSection is Background)
				{
				page = ((Background)hostSection).RelatePage;
				}
			else if(hostSection is Header)
				{
				page = ((Header)hostSection).RelatePage;
				}
			else if(hostSection is Footer)
				{
				page = ((Footer)hostSection).RelatePage;
				}

			if(page == null)
				{
				return true;
				}

			if(page.PageType == PageType.Normal)
				{
				return false;
				}

			return true;
			}

		/// <summary>
		/// 시스템 필드의 값을 구한다
		/// </summary>
		/// <param name="systemField">
		/// 시스템 필드
		/// </param>
		/// <returns>
		/// 시스템 필드를 문자열로 변경한 값
		/// </returns>
		public string GetSystemFieldValue(SystemFieldType systemField)
			{
			// The section is resolved once here. Background, header and footer sections answer
			// through the page they belong to.
			SectionElementBase hostSection = GetHostSection(targetControl);

			Page page = null;
			if(hostSection is Page)
				{
				page = (Page)hostSection;
				}
			else if(hostSection is Background)
				{
				page = ((Background)hostSection).RelatePage;
				}
			else if(hostSection is Header)
				{
				page = ((Header)hostSection).RelatePage;
				}
			else if(hostSection is Footer)
				{
				page = ((Footer)hostSection).RelatePage;
				}

			switch(systemField)
				{
				// 현재 문서 조정 날짜
				case SystemFieldType.NowDate:
					return MainFormDocument.Form.NowDate;

				// 문서 최초 조정 날짜
				case SystemFieldType.FirstInitializeDate:
					return MainFormDocument.FirstInitializeDate;

				// 현재 문서 페이지 인덱스
				case SystemFieldType.CurrentPageIndex:
					{
					// 페이지 타입이 아닐 경우에는 별지를 리턴한다.
					if(IsPageType(hostSection))
						{
						return "별지";
						}

					int pageIndex = 0;
					int displayIndex = 0;

					// IsPageType already returns true for a missing page. This return keeps page
					// from being dereferenced below.
					if(page == null)
						{
						return "별지";
						}

					// Designer version 1.0 documents map the page index to the shown page number
					// through the form. Later versions take the number straight from the page
					// manager by page id.
					if(MainFormDocument.DesignerVersion == 1.0f)
						{
						pageIndex = page.Index;

						// UI 상에서 보여지는 쪽번호
						displayIndex = MainFormDocument.Form.GetDisplayIndexByFormIndex(pageIndex);
						}
					else
						{
						// 보정된 실제 페이지 번호
						pageIndex = MainFormDocument.Form.PageManager.GetPageNumberIndex(page.Id);

						// UI 상에서 보여지는 쪽번호
						displayIndex = pageIndex;
						}

					return displayIndex.ToString();
					}

				// 문서의 총 페이지 번호
				case SystemFieldType.TotalPageCount:
					{
					if(MainFormDocument.DesignerVersion == 1.0f)
						{
						return MainFormDocument.Form.TotalPageCount.ToString();
						}
					else
						{
						return MainFormDocument.Form.PageManager.GetPageCount(true).ToString();
						}
					}

				// 문서의 현재 페이지 번호, 총 페이지 번호
				case SystemFieldType.PageNofM:
					{
					// 페이지 타입이 아닐 경우에는 별지를 리턴한다.
					if(IsPageType(hostSection))
						{
						return "별지";
						}

					// Each half is computed by a recursive call. For example, page 3 of 10 gives
					// "3 / 10".
					return GetSystemFieldValue(SystemFieldType.CurrentPageIndex) + " / " + GetSystemFieldValue(SystemFieldType.TotalPageCount);
					}

				// 프로그램이 실행 중인 시스템의 호스트 명
				case SystemFieldType.HostName:
					return System.Environment.MachineName;

				// 문서 설명
				case SystemFieldType.DocumentDescription:
					return MainFormDocument.Description;

				// None yields an empty string. Unknown types yield a readable message rather than
				// "trans-error", so the transform chain does not stop on it.
				case SystemFieldType.None:
					return "";

				default:
					return "해당 시스템 필드가 존재하지 않습니다.";
				}
			}

		/// <summary>
		/// 파라미터 필드의 값을 구한다
		/// </summary>
		/// <param name="fieldName">
		/// 파라미터 필드 이름
		/// </param>
		/// <param name="findField">
		/// 문서에서 필드를 찾았는지를 나타냄
		/// </param>
		/// <returns>
		/// 파라미터 필드 값
		/// </returns>
		public string GetParameterFieldValue(string fieldName, out bool findField)
			{
			// Matching is case-insensitive, and GetFieldValue passes an already lowercased name.
			// findField separates a parameter that exists with an empty value from one that does
			// not exist.
			foreach(ParameterField field in formDocument.Global.Fields.GetFieldSet("Parameter").FieldList)
				{
				// 파라미터 조회
				if(field.Name.ToLower().Equals(fieldName.ToLower()))
					{
					findField = true;
					return field.Value;
					}
				}

			findField = false;
			return string.Empty;
			}

		/// <summary>
		/// 트랜스폼 필드 모두 가져오기
		/// </summary>
		/// <returns>
		/// 트랜스폼 필드
		/// </returns>
		public FieldSet GetTransformAllField()
			{
			// This is null when the document has no "transform" field set.
			FieldSet fieldSet = formDocument.Global.Fields.GetFieldSet("transform");

			if(fieldSet != null)
				{
				return fieldSet;
				}

			return null;
			}
		
		/// <summary>
		/// transform에서 정의된 문자열 연결로 얻게된 최종 결과를 얻는다
		/// </summary>
		/// <param name="beforeCalculateValue">
		/// 연산전 값
		/// </param>
		/// <returns>
		/// 필드 값이 연결된 최종 문자열을 리턴한다
		/// </returns>
		private string GetCalculateTransformFieldValue(string beforeCalculateValue)
			{
			// + 연산자 기준으로 문자열 + 연산해야 할 문자열을 분리한다.
			string[] arrayValues = beforeCalculateValue.Split(new char[] { '+' });

			// Every '+' splits the value, including one inside quotes or function arguments, so a
			// literal plus sign cannot appear in an operand. For example, "\"No.\" +
			// %System.CurrentPageIndex%" on page 3 gives "No.3".
			string realValue = string.Empty;

			foreach(string operand in arrayValues)
				{
				string operandRealValue = GetOperandFieldValue(operand);

				// One failing operand makes the whole value "trans-error" instead of a partial
				// string.
				if(operandRealValue.Equals("trans-error"))
					{
					return operandRealValue;
					}

				realValue += operandRealValue;
				}

			return realValue;
			}

		/// <summary>
		/// 연산자 문자열의 값을 구한다.
		/// </summary>
		/// <param name="operand">
		/// 연산자 문자열 (예 : &quot;%Sheet1._A1%&quot;)
		/// </param>
		/// <returns>
		/// 연산자 문자열의 실제 값 (예 : Sheet1._A1의 실제 컨트롤의 값을 리턴한다)
		/// </returns>
		/// <remarks>
		/// <code>
		/// % 표시로 감싼 문자열은 연산자를 지칭 한다.
		/// </code>
		/// </remarks>
		private string GetOperandFieldValue(string operand)
			{
			// Trimming makes spaces around '+' irrelevant. The function forms below are matched on
			// a lowercased copy, so their format strings and quoted literals reach the helpers in
			// lower case.
			operand = operand.Trim();

			// Fn.NumFormat 지원
			Match formatMatch = Regex.Match(operand.ToLower(), @"^fn.numformat\((.*)\,(.*)\)$");
			if(formatMatch.Success)
				{
				// The match is anchored at both ends, so Value is the whole operand. The prefix
				// and the final ')' are removed next.
				string paramString = formatMatch.Value;
				paramString = paramString.Replace("fn.numformat(", string.Empty);
				paramString = paramString.Substring(0, paramString.Length - 1);
				// The first argument must be quoted. The greedy pattern runs to the last "\"," in
				// the text.
				Match paramMatch = Regex.Match(paramString, "^\"(.*)\",");
				if(paramMatch.Success)
					{
					string formatArgument = paramMatch.Value;
					string operand2 = paramString.Substring(formatArgument.Length);
					// This drops the opening quote and the trailing "\",". For example,
					// fn.numformat("{0:d3}",%system.currentpageindex%) on page 3 gives "003".
					formatArgument = formatArgument.Substring(1, formatArgument.Length - 3);
					return GetNumFormatValue(formatArgument, operand2);
					}
				}

			// Fn.Lpad 지원
			Match lpadMatch = Regex.Match(operand.ToLower(), @"^fn.lpad\((.*)\,(.*)\,(.*)\)$");
			if(lpadMatch.Success)
				{
				string paramString = lpadMatch.Value;
				paramString = paramString.Replace("fn.lpad(", string.Empty);
				paramString = paramString.Substring(0, paramString.Length - 1);
				// The greedy "(.*)," ends at the last comma, so the padding text is always the
				// last argument. A second match on the rest splits off the length.
				Match paramMatch = Regex.Match(paramString, "(.*),");
				if(paramMatch.Success)
					{
					string paddingStrArgument = paramMatch.Value;
					string paddingString = paramString.Substring(paddingStrArgument.Length).Trim();
					if(Regex.IsMatch(paddingString, "^\"(.*)\"$"))
						{
						paddingString = paddingString.Replace("\"", string.Empty);
						}

					paddingStrArgument = paddingStrArgument.Substring(0, paddingStrArgument.Length - 1).Trim();
					Match paramMatch2 = Regex.Match(paddingStrArgument, "(.*),");
					if(paramMatch2.Success)
						{
						string fieldArgument = paramMatch2.Value;

						if(Regex.IsMatch(fieldArgument, "^\"(.*)\"$"))
							{
							fieldArgument = fieldArgument.Replace("\"", string.Empty);
							}

						// Worked case fn.lpad(%param.no%,5,"0") with no = 42: the field is
						// %param.no%, the length is "5", the pad is 0, and the result is "00042".
						string paddingLengthStr = paddingStrArgument.Substring(fieldArgument.Length).Trim();
						fieldArgument = fieldArgument.Substring(0, fieldArgument.Length - 1).Trim();

						int paddingLen = 0;
						// A length that does not parse leaves paddingLen at 0, so the value comes
						// back unpadded.
						int.TryParse(paddingLengthStr, out paddingLen);

						return this.Lpad(fieldArgument, paddingLen, paddingString);
						}
					}
				}

			// Fn.Rpad 지원
			Match rpadMatch = Regex.Match(operand.ToLower(), @"^fn.rpad\((.*)\,(.*)\,(.*)\)$");
			if(rpadMatch.Success)
				{
				string paramString = rpadMatch.Value;
				paramString = paramString.Replace("fn.rpad(", string.Empty);
				paramString = paramString.Substring(0, paramString.Length - 1);
				// This is parsed exactly like Fn.Lpad. Only the side the pad is added on differs.
				Match paramMatch = Regex.Match(paramString, "(.*),");
				if(paramMatch.Success)
					{
					string paddingStrArgument = paramMatch.Value;
					string paddingString = paramString.Substring(paddingStrArgument.Length).Trim();
					if(Regex.IsMatch(paddingString, "^\"(.*)\"$"))
						{
						paddingString = paddingString.Replace("\"", string.Empty);
						}

					paddingStrArgument = paddingStrArgument.Substring(0, paddingStrArgument.Length - 1).Trim();
					Match paramMatch2 = Regex.Match(paddingStrArgument, "(.*),");
					if(paramMatch2.Success)
						{
						string fieldArgument = paramMatch2.Value;

						if(Regex.IsMatch(fieldArgument, "^\"(.*)\"$"))
							{
							fieldArgument = fieldArgument.Replace("\"", string.Empty);
							}

						string paddingLengthStr = paddingStrArgument.Substring(fieldArgument.Length).Trim();
						fieldArgument = fieldArgument.Substring(0, fieldArgument.Length - 1).Trim();

						int paddingLen = 0;
						int.TryParse(paddingLengthStr, out paddingLen);

						return this.Rpad(fieldArgument, paddingLen, paddingString);
						}
					}
				}

			// Fn.NumAdd 지원
			Match addMatch = Regex.Match(operand.ToLower(), @"^fn.numadd\((.*)\,(.*)\)$");
			if(addMatch.Success)
				{
				string paramString = addMatch.Value;
				paramString = paramString.Replace("fn.numadd(", string.Empty);
				paramString = paramString.Substring(0, paramString.Length - 1);
				// The greedy match splits at the last comma.
				// fn.numadd(%system.currentpageindex%,"1") on page 3 gives "4".
				Match paramMatch = Regex.Match(paramString, "(.*),");
				if(paramMatch.Success)
					{
					string operand1 = paramMatch.Value;
					string operand2 = paramString.Substring(operand1.Length).Trim();

					operand1 = operand1.Substring(0, operand1.Length - 1).Trim();

					return GetNumAddValue(operand1, operand2);
					}
				}

			// 연산자는 %로 묶은 필드명으로 표기
			if(Regex.IsMatch(operand, @"^%(.*)\.(.*)%$"))
				{
				// Every '%' is removed. GetFieldValue then needs exactly one dot, as in
				// System.NowDate or Param.Name.
				string fieldName = operand.Replace("%", "");
				return GetFieldValue(fieldName);
				}

			// 일반 문자열은 쌍따옴표로 둠
			if(Regex.IsMatch(operand, "^\"(.*)\"$"))
				{
				// Every double quote is removed, not only the outer pair.
				return operand.Replace("\"", string.Empty);
				}

			// "trans-error" is the marker that GetCalculateTransformFieldValue and the numeric
			// helpers check to stop.
			return "trans-error";
			}

		/// <summary>
		/// 왼쪽에 빠진 길이 만큼 원하는 문자열로 채운다.
		/// </summary>
		/// <param name="str">패딩할 문자열</param>
		/// <param name="len">총 문자열 길이</param>
		/// <param name="addStr">패딩 문자열</param>
		/// <returns>Padding 이 완료된 문자열</returns>
		/// <remarks>
		/// <code>
		/// ex) 
		/// string lpad = Lpad("\"한\"", 2, "0");
		/// 결과 -> 0한
		/// </code>
		/// </remarks>
		private string Lpad(string str, int len, string addStr)
			{
			string ret = GetOperandFieldValue(str);

			int padCount = len - ret.Length;

			for(int i = 0; i < padCount; i++)
				{
				// The whole addStr is added on each pass, so a pad longer than one character
				// overshoots len. For example, "7" with len 3 and "ab" gives "abab7". A value
				// already at or over len is returned unchanged and not cut.
				ret = addStr + ret;
				}

			return ret;
			}

		/// <summary>
		/// 오른쪽에 빠진 길이 만큼 원하는 문자열로 채운다.
		/// </summary>
		/// <param name="str">패딩할 문자열</param>
		/// <param name="len">총 문자열 길이</param>
		/// <param name="addStr">패딩 문자열</param>
		/// <returns>Padding 이 완료된 문자열</returns>
		/// <remarks>
		/// <code>
		/// ex) 
		/// string rpad = Rpad("\"한\"", 2, "0");
		/// 결과 -> 한0
		/// </code>
		/// </remarks>
		private string Rpad(string str, int len, string addStr)
			{
			string ret = GetOperandFieldValue(str);

			int padCount = len - ret.Length;

			for(int i = 0; i < padCount; i++)
				{
				// A multi-character addStr overshoots len the same way as in Lpad.
				ret += addStr;
				}

			return ret;
			}

		/// <summary>
		/// 숫자값 더하기
		/// </summary>
		/// <param name="operand1">
		/// 숫자값1
		/// </param>
		/// <param name="operand2">
		/// 숫자값2
		/// </param>
		/// <returns>
		/// 덧셈값을 문자열로 변환한다.
		/// </returns>
		private string GetNumAddValue(string operand1, string operand2)
			{
			string str1 = GetOperandFieldValue(operand1);
			string str2 = GetOperandFieldValue(operand2);

			int value1 = -1;
			// Both operands must parse as int. Text such as "1,000" or "3.5" makes the sum
			// "trans-error".
			if(int.TryParse(str1, out value1) == false)
				{
				return "trans-error";
				}

			int value2 = -1;
			if(int.TryParse(str2, out value2) == false)
				{
				return "trans-error";
				}

			// A sum outside the int range wraps around in the default unchecked context.
			return (value1 + value2).ToString();
			}

		/// <summary>
		/// 숫자 포멧에 해당하는 값을 얻는다
		/// </summary>
		/// <param name="formatString">
		/// C# 포멧 문자열
		/// </param>
		/// <param name="operand">
		/// 연산자 문자열 (예 : %System.CurrentPageIndex%)
		/// </param>
		/// <returns>
		/// 숫자 포멧에 해당하는 값
		/// </returns>
		private string GetNumFormatValue(string formatString, string operand)
			{
			long check = 0;

			string str = GetOperandFieldValue(operand);

			if(str.Equals("trans-error"))
				{
				return "trans-error";
				}

			// The value must parse as long before formatting. A malformed format string makes
			// string.Format throw instead of returning the marker.
			if(long.TryParse(str, out check))
				{
				return string.Format(formatString, check);
				}

			return "trans-error";
			}

		/// <summary>
		/// 실제 필드의 값을 얻는다
		/// </summary>
		/// <param name="fieldInfo">
		/// 필드 이름 (ex : System.NowDate)
		/// </param>
		/// <returns>
		/// 실제 필드의 값
		/// </returns>
		private string GetFieldValue(string fieldInfo)
			{
			// 필드명을 .으로 분리
			string[] fieldSplitInfo = fieldInfo.Split(new char[] { '.' });

			// 필드명은 .을 기준으로 Type과 필드명 2가지로 정의된다.
			if(fieldSplitInfo.Length != 2)
				{
				return "trans-error";
				}

			string fieldType = fieldSplitInfo[0].ToLower();
			string fieldName = fieldSplitInfo[1].ToLower();

			// 시스템 필드 조회
			if(fieldType.Equals("system"))
				{
				// Names are compared with the lowercased enum names, so %System.PageNofM% and
				// %system.pagenofm% are the same field. None cannot be reached from here.
				if(fieldName.Equals(SystemFieldType.NowDate.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.NowDate);
					}
				else if(fieldName.Equals(SystemFieldType.FirstInitializeDate.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.FirstInitializeDate);
					}
				else if(fieldName.Equals(SystemFieldType.CurrentPageIndex.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.CurrentPageIndex);
					}
				else if(fieldName.Equals(SystemFieldType.PageNofM.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.PageNofM);
					}
				else if(fieldName.Equals(SystemFieldType.TotalPageCount.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.TotalPageCount);
					}
				else if(fieldName.Equals(SystemFieldType.HostName.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.HostName);
					}
				else if(fieldName.Equals(SystemFieldType.DocumentDescription.ToString().ToLower()))
					{
					return GetSystemFieldValue(SystemFieldType.DocumentDescription);
					}

				return "trans-error";
				}

			// 파라미터 필드 조회
			else if(fieldType.Equals("param"))
				{
				bool findField = false;
				string value = GetParameterFieldValue(fieldName, out findField);

				if(findField)
					{
					return value;
					}

				return "trans-error";
				}

			return "trans-error";
			}

		/// <summary>
		/// 요소가 소속된 섹션을 구한다
		/// </summary>
		/// <param name="element">
		/// 문서 요소
		/// </param>
		/// <returns>
		/// 요소가 소속된 섹션
		/// </returns>
		private SectionElementBase GetHostSection(DocumentElementBase element)
			{
			// Walks up through ParentElement until a section is found. Past the top of the tree
			// (no section among the ancestors) it returns null.
			if(element == null)
				{
				return null;
				}

			if(element.ParentElement is SectionElementBase)
				{
				return (SectionElementBase)element.ParentElement;
				}

			return GetHostSection(element.ParentElement);
			}
		}
	}
