namespace ZalraRia.eForm.Base.Document
{
	using System;

	/// <summary>
	/// 텍스트컨트롤을 바탕으로 상속하는 
	/// 컨트롤에 value attribute 정의 속성
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class InnerValueAttribute : Attribute
	{
		/// <summary>
		/// The true default is always replaced, because the only constructor sets the value from
		/// its argument.
		/// </summary>
		private bool _isInnerValue = true;

		public InnerValueAttribute(bool isInnerValue)
		{
			this._isInnerValue = isInnerValue;
		}

		#region 속성
		/// <summary>
		/// 텍스트 컨트롤 속성
		/// </summary>
		public bool IsInnerValue
		{
			get { return _isInnerValue; }
			set { _isInnerValue = value; }
		}
		#endregion
	}
}
