/*
 * Describes a named connection of a given type, read from XML together with its connection-prop
 * children, and lets callers find one of those properties by its type.
 */
#region Using

using System;
using ZalraRia.Exceptions;
using System.Xml;
using ZalraRia.eForm.Base.ValueTypes;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.Utility;

using System.Collections.Generic;

#endregion

namespace ZalraRia.eForm.Base.Document
{
	[ElementName("connection")]
	public class Connection : DocumentElementBase 
	{
		private string _name = string.Empty;
		private string _connectionType = string.Empty;
		private List<ConnectionProp> _connectionPropList = new List<ConnectionProp>();

		[AttributeName("name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[AttributeName("connection-type")]
		public string ConnectionType
		{
			get { return _connectionType; }
			set { _connectionType = value; }
		}

		/// <summary>
		/// Has no setter: the list is created with the object and filled only by InitializeObject.
		/// </summary>
		[IterativeElement(true)]
		[ElementName("connection-prop")]
		public List<ConnectionProp> ConnectionPropList
		{
			get { return _connectionPropList; }
		}

		public override void InitializeObject(XmlElement connectionXmlNode)
		{
			foreach (XmlAttribute attribute in connectionXmlNode.Attributes)
			{
				TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
			}

			foreach (XmlNode connectionPropNode in connectionXmlNode.SelectNodes("connection-prop"))
			{
				XmlElement connectionPropElement = connectionPropNode as XmlElement;
				if (connectionPropElement == null) continue;

				ConnectionProp connectionProp = new ConnectionProp();
				ConnectionPropList.Add(connectionProp);
				connectionProp.ParentElement = this;
				connectionProp.InitializeObject(connectionPropElement);
			}
		}

		/// <summary>
		/// Matches prop-type case-insensitively by lowering both sides and returns the first match
		/// in list order, or null when none matches; e.g. asking for "Server" finds a prop typed
		/// "server".
		/// </summary>
		public ConnectionProp GetConnectionProp(string propType)
		{
			foreach (ConnectionProp cp in _connectionPropList)
			{
				if (cp.PropType.ToLower().Equals(propType.ToLower()))
					return cp;
			}
			return null;
		}
	}
}
