using System;
using System.IO;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web;
using System.Reflection;

namespace ZalraRia.Vo
{
	/// <summary>
	/// VoBase에 대한 요약 설명입니다.
	/// </summary>
	[Serializable]
	public abstract class VoBase
	{
        /// <summary>
        /// VoBase 초기화
        /// </summary>
        public VoBase()
        {
        }

		/// <summary>
		/// VO Class를 String형태로 직렬화한 텍스트를 반환한다.
		/// </summary>
		/// <returns>VO Class 직렬화 텍스트</returns>
		public string GetSerializeString() 
		{
            // StringWriter reports UTF-16, so the XML declaration in the result says
            // encoding="utf-16".
            XmlSerializer serializer = new XmlSerializer(this.GetType());
			StringBuilder stringBuilder = new StringBuilder();
			StringWriter  stringWriter  = new StringWriter(stringBuilder);
			serializer.Serialize(stringWriter, this);
			return stringBuilder.ToString();
		}


		/// <summary>
		/// VO Class의 직렬화 텍스트를 VO Class 역직렬화 하여 반환한다.
		/// </summary>
		/// <param name="serializeValue">직렬화 텍스트</param>
		/// <returns>역직렬화된 VO Class</returns>
        public static T GetDeserializeObject<T>(string serializeValue)
            where T : VoBase
		{
            // Malformed XML makes Deserialize throw InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            return serializer.Deserialize(new StringReader(serializeValue)) as T;
		}

		/// <summary>
		/// VO Class를 URL Query String으로 변환한다.
		/// </summary>
		/// <returns>Url Query String</returns>
		public string GetUrlTypeParam()
		{
			string resultParam = string.Empty;

			PropertyInfo[] objInfo = this.GetType().GetProperties();

			foreach (PropertyInfo mInfo in objInfo)
			{
				string name = mInfo.Name;
				string value = string.Empty;

				// Null properties are left out, and only values are URL-encoded, not names; e.g.
				// Id=7 and Name="a b" give "Id=7&Name=a+b".
				if (mInfo.GetValue(this, null) != null)
				{
					value = mInfo.GetValue(this, null).ToString();
					resultParam += string.Format("{0}={1}&", name, System.Web.HttpUtility.UrlEncode(value));
				}
			}

			if (resultParam.Length > 0)
			{
				// Drops the trailing '&' that the loop leaves after the last pair.
				resultParam = resultParam.Substring(0, resultParam.Length-1);
			}

			return resultParam;
		}
	}
}
