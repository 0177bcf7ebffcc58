/*
 * Holds one typed connection property with a value, a data-post key and a list of post parameters
 * read from post-param children; SetPostParam updates or adds parameters afterwards.
 */
#region Using

using System;
using ZalraRia.Exceptions;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;

using System.Collections.Generic;

#endregion

namespace ZalraRia.eForm.Base.Document
{
	[ElementName("connection-prop")]
	public class ConnectionProp : DocumentElementBase 
	{
		private string _propType = string.Empty;
		private string _innerValue = string.Empty;
		private string _dataPostKey = string.Empty;

		private List<PostParam> _postParamList = new List<PostParam>();

		[AttributeName("prop-type")]
		public string PropType
		{
			get { return _propType; }
			set { _propType = value; }
		}

		[AttributeName("value")]
		public string Value
		{
			get { return _innerValue; }
			set { _innerValue = value; }
		}

		[AttributeName("data-post-key")]
		public string DataPostKey
		{
			get { return _dataPostKey; }
			set { _dataPostKey = value; }
		}

		[IterativeElement(true)]
		[ElementName("post-param")]
		public List<PostParam> PostParamList
		{
			get { return _postParamList; }
			set { _postParamList = value; }
		}

		public override void InitializeObject(XmlElement xmlNode)
		{
			foreach (XmlAttribute attribute in xmlNode.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
			}

			foreach (XmlNode propNode in xmlNode.SelectNodes("post-param"))
			{
				XmlElement propElement = propNode as XmlElement;
				if (propElement == null) continue;

				// Each post-param is parented and loaded before it is appended.
				PostParam post = new PostParam();
				post.ParentElement = this;
				post.InitializeObject(propElement);
				PostParamList.Add(post);
			}
		}

		/// <summary>
		/// Updates the first parameter whose Key equals key, compared case-sensitively, and stops
		/// there. When none matches, it appends a new parameter with that key and value, so a
		/// second call with the same key updates that parameter instead of adding another.
		/// </summary>
		public void SetPostParam(string key, string value)
		{
			bool b = false;
			foreach (PostParam pp in PostParamList)
			{
				if (pp.Key.Equals(key))
				{
					pp.Value = value;
					b = true;
				}
				if (b) break;
			}

			if (!b)
			{
				PostParam post = new PostParam();
				post.Key = key;
				post.Value = value;
				PostParamList.Add(post);
			}

		}
	}
}
