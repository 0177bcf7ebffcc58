/*
 * Stores, fetches and deletes XML definitions of external controls kept by a repository server,
 * and edits a local externalControls XML document at ServiceUrl. It uses two transports.
 * ExternalControlController calls first push the URL, encodings and cookies into the shared static
 * RemoteAccess.RemoteMethodUtility. Raw HTTP POSTs carry, in their OP and PD fields, a
 * data/action/params envelope built by GetParamsXmlDocument, and the reply holds
 * result/message/code and result/data, where a code of "0" means success. ServiceUrl falls back to
 * the repositoryServerUrl app variable until it is assigned, and GetVersionExternalControls with a
 * server argument redirects it for a while so that its nested version lookup reaches the same
 * server.
 */
using System;
using System.Xml;
using System.Web;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalraRia.Exceptions;

using ZalraRia.Utility;
using System.Net;
using System.Net.Sockets;
using System.Data;
using CLIP.eForm.NetUtility.Dto;
using CLIP.eForm.NetUtility.Controller;
using RemoteAccess = CLIP.eForm.NetUtility.RemoteAccess;
using ZalraRia.eForm.Base.Dialog;
using ZalraRia.eForm.Base;
using System.Xml.XPath;

namespace ZalraRia.eForm.Base
{
    public class ExternalDefinitionUtility
    {
        /// <summary>
        /// When set, it is copied into RemoteMethodUtility's static CookieContainer before each
        /// controller call. When left null, whatever container that static already holds stays in
        /// use. The raw POST calls in this class do not pass it.
        /// </summary>
        public CookieContainer CookieContainer;
        
        /// <summary>
        /// RepositoryHttpRequestEncode
        /// </summary>
        private string RepositoryHttpRequestEncode
        {
            // Read from the application variables on every access, so a changed variable takes
            // effect on the next call. A value that is not a string yields null through the as
            // cast.
            get { return TheApp.GetAppVariable(AppVariableKeys.repositoryHttpRequestEncode) as string; }
        }
        /// <summary>
        /// RepositoryHttpResposeEncode
        /// </summary>
        private string RepositoryHttpResposeEncode
        {
            get { return TheApp.GetAppVariable(AppVariableKeys.repositoryHttpResposeEncode) as string; }
        }
        /// <summary>
        /// While _serviceUrl is the empty string, the getter falls back to the repositoryServerUrl
        /// app variable. Any other assigned value, null included, is returned instead, and
        /// assigning string.Empty restores the fallback. The same value serves as a request URL and
        /// as the document location used by the Load and Save methods near the end of the class.
        /// </summary>
        private string ServiceUrl
        {
            get
            {
                if (this._serviceUrl == string.Empty)
                    return TheApp.GetAppVariable(AppVariableKeys.repositoryServerUrl) as string; ;
                return _serviceUrl;
            }
            set { _serviceUrl = value; }
        }
        private string _serviceUrl = string.Empty;

        /// <summary>
        /// Only the "form" key is read. Its value replaces "defaultadapter" as the adaptername sent
        /// with GET_LIST and GET requests.
        /// </summary>
        private Dictionary<string, string> _AdapterList = new Dictionary<string, string>();
        
        /// <summary>
        /// 어댑터 목록
        /// </summary>
        public Dictionary<string, string> AdapterList
        {
            get { return _AdapterList; }
            set { _AdapterList = value; }
        }

        public ExternalDefinitionUtility()
        {

        }

        /// <summary>
        /// Builds the externalControl document that SetExternalControl stores, without contacting
        /// the server, with an empty name and description and a version of -1. Each fragment
        /// argument goes through InnerXml, so it must be well-formed XML content: an empty string
        /// gives an empty element and malformed markup throws XmlException. OuterXml carries no XML
        /// declaration, so the result can be embedded in another element's InnerXml.
        /// </summary>
        public string GetExternalXmlText(string guid, string control_id, string control_xml, string data_fields, string parameter_fields, string transform_fields, string script_fields, string customdialogs, string changecontrolsvaluebycondition, string saveErrorCondition, string size)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode root = xmlDoc.CreateElement("externalControl");
            XmlAttribute nameAttr = xmlDoc.CreateAttribute("name");
            nameAttr.Value = "";
            root.Attributes.Append(nameAttr);
            XmlAttribute sizeAttr = xmlDoc.CreateAttribute("size");
            sizeAttr.Value = size;
            root.Attributes.Append(sizeAttr);
            XmlAttribute guidAttr = xmlDoc.CreateAttribute("guid");
            guidAttr.Value = guid;
            root.Attributes.Append(guidAttr);
            XmlAttribute idAttr = xmlDoc.CreateAttribute("id");
            idAttr.Value = control_id;
            root.Attributes.Append(idAttr);
            XmlAttribute descAttr = xmlDoc.CreateAttribute("description");
            descAttr.Value = "";
            root.Attributes.Append(descAttr);

            // -1 is the value that GetVersionExternalControls with a server argument resolves to
            // the most recent stored version.
            int newVersion = -1;

            XmlAttribute versionAttr = xmlDoc.CreateAttribute("version");
            versionAttr.Value = newVersion.ToString();
            root.Attributes.Append(versionAttr);

            // The root gets the attributes name, size, guid, id, description and version. Its
            // children follow in this order: controls, then fields (datafields, parameterfields,
            // transformfields, scriptfields), customdialogs, changecontrolsvaluebycondition and
            // saveerrorcondition.
            XmlNode nodeControls = xmlDoc.CreateElement("controls");
            nodeControls.InnerXml = control_xml;
            root.AppendChild(nodeControls);

            XmlNode nodeFields = xmlDoc.CreateElement("fields");
            XmlNode nodeDatafields = xmlDoc.CreateElement("datafields");
            nodeDatafields.InnerXml = data_fields;
            nodeFields.AppendChild(nodeDatafields);

            XmlNode nodeParameterFields = xmlDoc.CreateElement("parameterfields");
            nodeParameterFields.InnerXml = parameter_fields;
            nodeFields.AppendChild(nodeParameterFields);

            XmlNode nodeTransformFields = xmlDoc.CreateElement("transformfields");
            nodeTransformFields.InnerXml = transform_fields;
            nodeFields.AppendChild(nodeTransformFields);

            XmlNode nodeScriptFields = xmlDoc.CreateElement("scriptfields");
            nodeScriptFields.InnerXml = script_fields;
            nodeFields.AppendChild(nodeScriptFields);

            root.AppendChild(nodeFields);

            XmlNode nodeCustomDialogs = xmlDoc.CreateElement("customdialogs");
            nodeCustomDialogs.InnerXml = customdialogs;            
            root.AppendChild(nodeCustomDialogs);

            XmlNode nodeChangeControlsValueByCondition = xmlDoc.CreateElement("changecontrolsvaluebycondition");
            nodeChangeControlsValueByCondition.InnerXml = changecontrolsvaluebycondition;
            root.AppendChild(nodeChangeControlsValueByCondition);
            XmlNode nodeSaveErrorCondition = xmlDoc.CreateElement("saveerrorcondition");
            nodeSaveErrorCondition.InnerXml = saveErrorCondition;

            root.AppendChild(nodeSaveErrorCondition);

            xmlDoc.AppendChild(root);
            return xmlDoc.OuterXml;
        }

        /// <summary>
        /// Builds the same document as GetExternalXmlText, with the given name and description and
        /// a real version, and saves it through ExternalControlController: New when isVersionUp is
        /// false, NewVersion otherwise. guid must be the decimal form of an integer, as
        /// GetExternalControlGuid returns it, because int.Parse throws FormatException or
        /// OverflowException on anything else. The method either returns true or throws
        /// UserException with the controller's message, so it never returns false.
        /// </summary>
        public bool SetExternalControl(string guid, string name, string description, string control_id, string control_xml, string data_fields, string parameter_fields, string transform_fields, string script_fields, string customdialogs,string changecontrolsvaluebycondition, string saveErrorCondition, string size, string category_rid, bool isVersionUp)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode root = xmlDoc.CreateElement("externalControl");
            XmlAttribute nameAttr = xmlDoc.CreateAttribute("name");
            nameAttr.Value = name;
            root.Attributes.Append(nameAttr);
            XmlAttribute sizeAttr = xmlDoc.CreateAttribute("size");
            sizeAttr.Value = size;
            root.Attributes.Append(sizeAttr);
            XmlAttribute guidAttr = xmlDoc.CreateAttribute("guid");
            guidAttr.Value = guid;
            root.Attributes.Append(guidAttr);
            XmlAttribute idAttr = xmlDoc.CreateAttribute("id");
            idAttr.Value = control_id;
            root.Attributes.Append(idAttr);
            XmlAttribute descAttr = xmlDoc.CreateAttribute("description");
            descAttr.Value = description;
            root.Attributes.Append(descAttr);

            // A fresh definition starts at 1. With isVersionUp the server's latest version is
            // fetched and incremented, so a latest version of 3 gives 4. That lookup configures
            // RemoteMethodUtility itself, and the steps below configure it again before the save.
            int newVersion = 1;
            if (isVersionUp)
            {
                newVersion = GetExternalControlRecentVersion(guid, RepositoryHttpRequestEncode, RepositoryHttpResposeEncode);
                newVersion++;
            }

            XmlAttribute versionAttr = xmlDoc.CreateAttribute("version");
            versionAttr.Value = newVersion.ToString();
            root.Attributes.Append(versionAttr);

            XmlNode nodeControls = xmlDoc.CreateElement("controls");
            nodeControls.InnerXml = control_xml;
            root.AppendChild(nodeControls);

            XmlNode nodeFields = xmlDoc.CreateElement("fields");
            XmlNode nodeDatafields = xmlDoc.CreateElement("datafields");
            nodeDatafields.InnerXml = data_fields;
            nodeFields.AppendChild(nodeDatafields);

            XmlNode nodeParameterFields = xmlDoc.CreateElement("parameterfields");
            nodeParameterFields.InnerXml = parameter_fields;
            nodeFields.AppendChild(nodeParameterFields);

            XmlNode nodeTransformFields = xmlDoc.CreateElement("transformfields");
            nodeTransformFields.InnerXml = transform_fields;
            nodeFields.AppendChild(nodeTransformFields);

            XmlNode nodeScriptFields = xmlDoc.CreateElement("scriptfields");
            nodeScriptFields.InnerXml = script_fields;
            nodeFields.AppendChild(nodeScriptFields);

            root.AppendChild(nodeFields);

            XmlNode nodeCustomDialogs = xmlDoc.CreateElement("customdialogs");
            nodeCustomDialogs.InnerXml = customdialogs;
            root.AppendChild(nodeCustomDialogs);

            XmlNode nodeChangeControlsValueByCondition = xmlDoc.CreateElement("changecontrolsvaluebycondition");
            nodeChangeControlsValueByCondition.InnerXml = changecontrolsvaluebycondition;
            root.AppendChild(nodeChangeControlsValueByCondition);

            XmlNode nodeSaveErrorCondition = xmlDoc.CreateElement("saveerrorcondition");
            nodeSaveErrorCondition.InnerXml = saveErrorCondition;
            root.AppendChild(nodeSaveErrorCondition);

            xmlDoc.AppendChild(root);
            // RemoteMethodUtility keeps its URL, encodings and cookies in static state. They are
            // therefore set right before the controller is created, and another caller changing
            // them in between would redirect this call.
            if (CookieContainer != null)
                RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
            RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(ServiceUrl,
                                                                    RepositoryHttpRequestEncode,
                                                                    RepositoryHttpResposeEncode);
            // FormData carries the whole serialized externalControl document, so the version
            // attribute travels inside it.
            ExternalControlDto lc = new ExternalControlDto();
            lc.FormId = int.Parse(guid);
            lc.FormData = xmlDoc.OuterXml;
            lc.FormName = name;
            // A null or empty category_rid leaves formCategoryId at the DTO's default. A
            // non-numeric value throws from int.Parse.
            if (!string.IsNullOrEmpty(category_rid))
                lc.formCategoryId = int.Parse(category_rid);
            lc.CommitComment = string.Empty;

            string errMsg = string.Empty;
            ExternalControlController controller = new ExternalControlController();
            // Both controller methods report failure by returning null and filling errMsg.
            if (isVersionUp)
                lc = controller.NewVersion(lc, out errMsg);
            else
                lc = controller.New(lc, out errMsg);

            if (lc != null)
            {
                long formid = lc.FormId;
                long id1 = int.Parse(guid);
                return true;
            }
            else
            {
                throw new UserException(errMsg);
            }
        }

        /// <summary>
        /// Sends the definition over the raw POST channel with action SET. Every param name looked
        /// up below must appear in the list given to GetParamsXmlDocument, because SelectSingleNode
        /// returns null for an absent name and the following AppendChild would throw
        /// NullReferenceException. Values are wrapped in CDATA, so the XML fragments travel as
        /// unparsed text. A non-OK HTTP status throws UserException, while a non-zero result code
        /// shows an error box and returns false, so callers must handle both outcomes.
        /// </summary>
        public bool SetExternalControl(string guid, string name, string description, string control_id, string control_xml, string data_fields, string parameter_fields, string transform_fields, string script_fields, string customdialogs, string changecontrolsvaluebycondition, string saveErrorCondition, string user_id, string size, string category_rid, string sort, string commonParams)
        {
            string adapterName = "defaultadapter";
            if (AdapterList.ContainsKey("form"))
                adapterName = AdapterList["form"];

            Dictionary<string, string> htContents = new Dictionary<string, string>();
            // OP selects the server operation and PD carries the serialized envelope. Every POST
            // in this class uses these same two keys.
            htContents["OP"] = "EXTENRNAL_CONTROL";

            // The order of this list fixes the order of the param elements. The values are filled
            // in below in a different order, which does not matter because each param is located
            // by its name attribute.
            XmlDocument xresxDoc = GetParamsXmlDocument(new string[] { "guid", "name", "description", "control_id", "control_xml", "data_fields", "parameter_fields", "transform_fields", "script_fields", "user_id", "size", "customdialogs", "changecontrolsvaluebycondition", "saveErrorCondition", "category_rid", "sort" });
            XmlNode actionNode = xresxDoc.SelectSingleNode("data/action") as XmlElement;
            actionNode.InnerText = "SET";

            XmlNode guidNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"guid\"]") as XmlElement;
            guidNode.AppendChild(xresxDoc.CreateCDataSection(guid));
            XmlNode nameNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"name\"]") as XmlElement;
            nameNode.AppendChild(xresxDoc.CreateCDataSection(name));
            XmlNode descriptionNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"description\"]") as XmlElement;
            descriptionNode.AppendChild(xresxDoc.CreateCDataSection(description));
            XmlNode controlIdNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"control_id\"]") as XmlElement;
            controlIdNode.AppendChild(xresxDoc.CreateCDataSection(control_id));
            XmlNode controlXmlNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"control_xml\"]") as XmlElement;
            controlXmlNode.AppendChild(xresxDoc.CreateCDataSection(control_xml));
            XmlNode dataFieldsNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"data_fields\"]") as XmlElement;
            dataFieldsNode.AppendChild(xresxDoc.CreateCDataSection(data_fields));
            XmlNode parameterFieldsNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"parameter_fields\"]") as XmlElement;
            parameterFieldsNode.AppendChild(xresxDoc.CreateCDataSection(parameter_fields));
            XmlNode transformFieldsNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"transform_fields\"]") as XmlElement;
            transformFieldsNode.AppendChild(xresxDoc.CreateCDataSection(transform_fields));
            XmlNode scriptFieldsNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"script_fields\"]") as XmlElement;
            scriptFieldsNode.AppendChild(xresxDoc.CreateCDataSection(script_fields));

            XmlNode customFieldsNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"customdialogs\"]") as XmlElement;
            customFieldsNode.AppendChild(xresxDoc.CreateCDataSection(customdialogs));

            XmlNode categoryRidNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"category_rid\"]") as XmlElement;
            categoryRidNode.AppendChild(xresxDoc.CreateCDataSection(category_rid));

            XmlNode sortNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"sort\"]") as XmlElement;
            sortNode.AppendChild(xresxDoc.CreateCDataSection(sort));

            XmlNode changecontrolsvaluebyconditionNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"changecontrolsvaluebycondition\"]") as XmlElement;

            // Setting InnerText and then reading InnerXml escapes the markup, so "<a>" is sent as
            // "&lt;a&gt;" inside the CDATA. The server receives the condition XML as
            // entity-escaped text, unlike the other fragments, which are sent raw.
            XmlDocument tempdoc = new XmlDocument();
            XmlElement tempelement = tempdoc.CreateElement("convert");
            tempelement.InnerText = changecontrolsvaluebycondition;
            tempdoc.AppendChild(tempelement);

            changecontrolsvaluebyconditionNode.AppendChild(xresxDoc.CreateCDataSection(tempelement.InnerXml));

            XmlNode saveErrorConditionNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"saveErrorCondition\"]") as XmlElement;

            // saveErrorCondition goes through the same InnerText-to-InnerXml escaping as the
            // condition above before it is wrapped in CDATA.
            XmlDocument tempdoc2 = new XmlDocument();
            XmlElement tempelement2 = tempdoc2.CreateElement("convert");
            tempelement2.InnerText = saveErrorCondition;
            tempdoc2.AppendChild(tempelement2);

            saveErrorConditionNode.AppendChild(xresxDoc.CreateCDataSection(tempelement2.InnerXml));
            XmlNode user_idNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"user_id\"]") as XmlElement;
            user_idNode.AppendChild(xresxDoc.CreateCDataSection(user_id));

            XmlNode sizeNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"size\"]") as XmlElement;
            sizeNode.AppendChild(xresxDoc.CreateCDataSection(size));


            htContents["PD"] = xresxDoc.InnerXml;

            HttpStatusCode statusCode = HttpStatusCode.OK;

            string content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(this.ServiceUrl,
                                                                                        htContents,
                                                                                        RepositoryHttpRequestEncode,
                                                                                        RepositoryHttpResposeEncode,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);

            // Checked before parsing, so the body of a non-OK response is never handed to LoadXml.
            if (statusCode != HttpStatusCode.OK)
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);


            XmlDocument doc = new XmlDocument();
            // With no resolver, DTD and external entity references in the response are not fetched
            // during loading.
            doc.XmlResolver = null;
            doc.LoadXml(content);


            // Success is the literal text "0" in result/message/code. A response without that
            // element makes the cast yield null, and the InnerText access then throws
            // NullReferenceException, which this method does not catch.
            if (!(doc.SelectSingleNode("result/message/code") as XmlElement).InnerText.Equals("0"))
            {
                doc.SelectSingleNode("result/message/description");
                // Here a failure is reported to the user through a modal MessageBox instead of an
                // exception, and the method returns false.
                TabPointMessageBox msgBox = new TabPointMessageBox("오류", ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                MessageBox.Show(Base.Properties.Resources.msg_warn_base30, "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the controller for a new numeric identifier and returns it in decimal form, which
        /// is the form SetExternalControl and the lookup methods parse back with int.Parse. Any
        /// value of 0 or more counts as success, and a negative value throws UserException with the
        /// controller's message. The request sends a freshly constructed DumyDto with nothing set.
        /// </summary>
        public string GetExternalControlGuid()
        {
            if (CookieContainer != null)
                RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
            RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(ServiceUrl,
                                                                    RepositoryHttpRequestEncode,
                                                                    RepositoryHttpResposeEncode);
            DumyDto dto = new DumyDto();

            string errMsg = string.Empty;
            ExternalControlController controller = new ExternalControlController();

            long val = controller.GetExternald(dto, out errMsg);
            if (val > -1)
                return val.ToString();
            throw new UserException(errMsg);

        }

        /// <summary>
        /// Deletes a definition on the server with action DEL over the raw POST channel. The
        /// dictionary overload of GetParamsXmlDocument is used because it also creates
        /// data/commonparams. That element receives commonParams as parsed XML, so a malformed
        /// value throws XmlException before anything is sent. Unlike the SET overload, both a
        /// non-OK status and a non-zero code throw UserException, so a normal return means the
        /// server answered with code 0.
        /// </summary>
        public void DelExternalControl(string guid, string user_id, string commonParams)
        {
            string adapterName = "defaultadapter";
            if (AdapterList.ContainsKey("form"))
                adapterName = AdapterList["form"];

            Dictionary<string, string> htContents = new Dictionary<string, string>();
            htContents["OP"] = "EXTENRNAL_CONTROL";

            // Only the dictionary keys become param names. The values are written as CDATA in the
            // next steps.
            XmlDocument xresxDoc = GetParamsXmlDocument(new Dictionary<string, string> { { "guid", guid }, { "user_id", user_id } });
            XmlNode actionNode = xresxDoc.SelectSingleNode("data/action") as XmlElement;
            actionNode.InnerText = "DEL";

            XmlNode guidNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"guid\"]") as XmlElement;
            guidNode.AppendChild(xresxDoc.CreateCDataSection(guid));

            XmlNode user_idNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"user_id\"]") as XmlElement;
            user_idNode.AppendChild(xresxDoc.CreateCDataSection(user_id));

            XmlElement commonParamsNode = (xresxDoc.SelectSingleNode("data/commonparams") as XmlElement);
            commonParamsNode.InnerXml = commonParams;

            htContents["PD"] = xresxDoc.InnerXml;

            HttpStatusCode statusCode = HttpStatusCode.OK;

            string content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(this.ServiceUrl,
                                                                                        htContents,
                                                                                        RepositoryHttpRequestEncode,
                                                                                        RepositoryHttpResposeEncode,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);

            if (statusCode != HttpStatusCode.OK)
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);


            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(content);


            if (!(doc.SelectSingleNode("result/message/code") as XmlElement).InnerText.Equals("0"))
            {
                doc.SelectSingleNode("result/message/description");
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }
        }

        /// <summary>
        /// Fetches every stored definition through GetListAll, passing an empty DTO, and turns the
        /// returned list into a DataTable with RemoteMethodUtility.CreateDataTable. A null list
        /// means failure and throws UserException with the controller's message.
        /// </summary>
        public DataTable GetExternalControlListV2()
        {
            if (CookieContainer != null)
                RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
            RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(ServiceUrl,
                                                                     RepositoryHttpRequestEncode,
                                                                     RepositoryHttpResposeEncode);
            ExternalControlDto dto = new ExternalControlDto();
            string errMsg = string.Empty;
            ExternalControlController controller = new ExternalControlController();
            List<ExternalControlDto> lstDto = new List<ExternalControlDto>();
            lstDto = controller.GetListAll(dto, out errMsg);

            if (lstDto != null)
            {
                System.Data.DataTable tbl = RemoteAccess.RemoteMethodUtility.CreateDataTable<ExternalControlDto>(lstDto);
                return tbl;
            }
            else
            {
                throw new UserException(errMsg);
            }
        }

        /// <summary>
        /// Returns the latest stored version number for the numeric id. The app encodings replace
        /// the arguments only when both are the empty string, and if only one is empty, both are
        /// passed on unchanged. The URL is always ServiceUrl. Failure is detected by a non-empty
        /// errMsg, not by the returned number.
        /// </summary>
        public int GetExternalControlRecentVersion(string id, string requestEncoding, string responseEncoding)
        {
            if (requestEncoding == string.Empty && responseEncoding == string.Empty)
            {
                requestEncoding = RepositoryHttpRequestEncode;
                responseEncoding = RepositoryHttpResposeEncode;
            }

            if (CookieContainer != null)
                RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
            RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(ServiceUrl,
                                                                     requestEncoding,
                                                                     responseEncoding);
            ExternalControlDto dto = new ExternalControlDto();
            dto.FormId = int.Parse(id);
            string errMsg = string.Empty;

            ExternalControlController controller = new ExternalControlController();
            int newVersion = controller.GetRecent(dto, out errMsg);
            if (errMsg != string.Empty)
            {                
                throw new UserException(errMsg);
            }
            else
            {
                return newVersion;
            }
        }

        /// <summary>
        /// Requests the definition list with action GET_LIST and the adapter name taken from
        /// AdapterList. The inner markup of result/data is returned behind a fixed UTF-8 XML
        /// declaration; a data element holding one list element gives the declaration followed by
        /// that element. A response without result/data yields the empty string, and a non-OK
        /// status or non-zero code throws UserException.
        /// </summary>
        public string GetExternalControlList()
        {
            string adapterName = "defaultadapter";
            string retXml = string.Empty;
            if (AdapterList.ContainsKey("form"))
                adapterName = AdapterList["form"];

            Dictionary<string, string> htContents = new Dictionary<string, string>();
            htContents["OP"] = "EXTENRNAL_CONTROL";

            XmlDocument xresxDoc = GetParamsXmlDocument(new string[] { "adaptername" });
            XmlNode actionNode = xresxDoc.SelectSingleNode("data/action") as XmlElement;
            actionNode.InnerText = "GET_LIST";

            XmlNode adapternameNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"adaptername\"]") as XmlElement;
            adapternameNode.AppendChild(xresxDoc.CreateCDataSection(adapterName));

            htContents["PD"] = xresxDoc.InnerXml;

            HttpStatusCode statusCode = HttpStatusCode.OK;

            string content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(this.ServiceUrl,
                                                                                        htContents,
                                                                                        RepositoryHttpRequestEncode,
                                                                                        RepositoryHttpResposeEncode,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);

            if (statusCode != HttpStatusCode.OK)
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);


            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(content);


            if (!(doc.SelectSingleNode("result/message/code") as XmlElement).InnerText.Equals("0"))
            {
                doc.SelectSingleNode("result/message/description");
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }

            XmlElement dataNode = (doc.SelectSingleNode("result/data") as XmlElement);
            if (dataNode != null)
            {
                retXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + dataNode.InnerXml;
            }

            return retXml;
        }

        /// <summary>
        /// Loads one stored definition through the controller and returns its FormData, the
        /// serialized externalControl document. In design mode, a non-empty
        /// TheApp.ExternalControlDefinedPath replaces servreUrl for this call. Every exception is
        /// caught, including the UserException raised for a controller message: design mode then
        /// returns null, and otherwise a UserException with msg_warn_base30 is thrown. The empty
        /// string comes back when the controller reports no message but returns no DTO.
        /// </summary>
        public string GetVersionExternalControls(string servreUrl, string id, string requestEncoding, string responseEncoding, ref int version, bool isDesignMode)
        {
            try
            {
                if (requestEncoding == string.Empty && responseEncoding == string.Empty)
                {
                    requestEncoding = RepositoryHttpRequestEncode;
                    responseEncoding = RepositoryHttpResposeEncode;
                }
                string tempSrv = servreUrl;
                // The & evaluates both operands, but for two bools the result equals that of &&:
                // the override applies only when the path is set and isDesignMode is true.
                if (!string.IsNullOrEmpty(TheApp.ExternalControlDefinedPath) & isDesignMode)
                    tempSrv = TheApp.ExternalControlDefinedPath;

                if (CookieContainer != null)
                    RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
                RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(tempSrv,
                                                                         requestEncoding,
                                                                         responseEncoding);
                // ServiceUrl is switched too, because GetExternalControlRecentVersion reads
                // ServiceUrl, not tempSrv, when it reconfigures RemoteMethodUtility.
                this.ServiceUrl = tempSrv;
                ExternalControlDto dto = new ExternalControlDto();
                dto.FormId = int.Parse(id);
                
                // -1 stands for the latest version. If GetExternalControlRecentVersion returns 5,
                // the DTO asks for version 5 and the caller's variable holds 5 afterwards through
                // ref.
                if(version == -1)
                    version = GetExternalControlRecentVersion(id, requestEncoding, responseEncoding);
                    
                dto.FormVersion = version;
                string errMsg = string.Empty;

                ExternalControlController controller = new ExternalControlController();
                dto = controller.Get(dto, out errMsg);

                //Server Reset
                if (CookieContainer != null)
                    RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
                // Points the static settings and ServiceUrl back at servreUrl, so later calls no
                // longer reach the design-time path.
                RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(servreUrl,
                                                                         requestEncoding,
                                                                         responseEncoding);
                this.ServiceUrl = servreUrl;

                if (errMsg != string.Empty)
                {
                    throw new UserException(errMsg);
                }
                else
                {
                    if (dto != null)
                        return dto.FormData;

                    
                }
            }
            catch
            {
                if(!isDesignMode)
                    throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                else
                    return null;
            }

            return string.Empty;
        }
        /// <summary>
        /// 외부정의 파싱 정보
        /// </summary>
        public string GetVersionExternalControls(string id, int version)
        {
            if (CookieContainer != null)
                RemoteAccess.RemoteMethodUtility.CookieContainer = CookieContainer;
            RemoteAccess.RemoteMethodUtility.SetServerApplicationUrl(ServiceUrl,
                                                                    RepositoryHttpRequestEncode,
                                                                    RepositoryHttpResposeEncode);
            ExternalControlDto dto = new ExternalControlDto();
            dto.FormId = int.Parse(id);
            dto.FormVersion = version;
            string errMsg = string.Empty;

            ExternalControlController controller = new ExternalControlController();
            dto = controller.Get(dto, out errMsg);

            if (dto != null)
            {
                return dto.FormData;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 외부정의 파싱 정보
        /// </summary>
        public XmlElement GetVersionExternalControls(ref string sServerUrl, string requestEncoding, string responseEncoding, string sGuid, int version)
        {
            XmlElement ret = null;

            string adapterName = "defaultadapter";
            if (AdapterList.ContainsKey("form"))
                adapterName = AdapterList["form"];

            Dictionary<string, string> htContents = new Dictionary<string, string>();
            htContents["OP"] = "EXTENRNAL_CONTROL";

            XmlDocument xresxDoc = GetParamsXmlDocument(new string[] { "guid", "version", "adaptername" });
            XmlNode actionNode = xresxDoc.SelectSingleNode("data/action") as XmlElement;
            actionNode.InnerText = "GET";

            XmlNode guidNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"guid\"]") as XmlElement;
            guidNode.AppendChild(xresxDoc.CreateCDataSection(sGuid));

            XmlNode versionNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"version\"]") as XmlElement;
            versionNode.AppendChild(xresxDoc.CreateCDataSection(version.ToString()));

            XmlNode adapternameNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"adaptername\"]") as XmlElement;
            adapternameNode.AppendChild(xresxDoc.CreateCDataSection(adapterName));

            htContents["PD"] = xresxDoc.InnerXml;

            HttpStatusCode statusCode = HttpStatusCode.OK;

            try
            {
                string content = string.Empty;

                if (string.IsNullOrEmpty(TheApp.ExternalControlDefinedPath))
                {
                    content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(sServerUrl,
                                                                                        htContents,
                                                                                        requestEncoding,
                                                                                        responseEncoding,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);

                    if (statusCode != HttpStatusCode.OK)
                        throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                }
                else
                {
                    content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(TheApp.ExternalControlDefinedPath,
                                                                                        htContents,
                                                                                        requestEncoding,
                                                                                        responseEncoding,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);

                    if (statusCode != HttpStatusCode.OK)
                        throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                }


                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(content);


                if (!(doc.SelectSingleNode("result/message/code") as XmlElement).InnerText.Equals("0"))
                {
                    doc.SelectSingleNode("result/message/description");
                    throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                }

                XmlElement infoNode = (doc.SelectSingleNode("result/data") as XmlElement);

                if (infoNode != null)
                {
                    XmlNode versionXmlNode = infoNode.SelectSingleNode("version");
                    // If result/data has no version child, SelectSingleNode yields null and
                    // RemoveChild throws. The catch below turns that into the generic
                    // UserException.
                    infoNode.RemoveChild(versionXmlNode);
                    ret = infoNode;
                }
            }
            catch
            {
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }
            return ret;
        }

        /// <summary>
        /// 외부정의 파싱 정보
        /// </summary>
        public XmlElement GetExternalControls(ref string sServerUrl, string requestEncoding, string responseEncoding, string sGuid, ref int version, bool isDesignMode)
        {
            XmlElement ret = null;

            string adapterName = "defaultadapter";
            if (AdapterList.ContainsKey("form"))
                adapterName = AdapterList["form"];

            Dictionary<string, string> htContents = new Dictionary<string, string>();
            htContents["OP"] = "EXTENRNAL_CONTROL";

            XmlDocument xresxDoc = GetParamsXmlDocument(new string[] { "guid", "version", "adaptername" });
            XmlNode actionNode = xresxDoc.SelectSingleNode("data/action") as XmlElement;
            actionNode.InnerText = "GET";

            XmlNode guidNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"guid\"]") as XmlElement;
            guidNode.AppendChild(xresxDoc.CreateCDataSection(sGuid));

            XmlNode versionNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"version\"]") as XmlElement;
            versionNode.AppendChild(xresxDoc.CreateCDataSection(Convert.ToString(-1)));

            XmlNode adapternameNode = xresxDoc.SelectSingleNode("data/params/param[@name=\"adaptername\"]") as XmlElement;
            adapternameNode.AppendChild(xresxDoc.CreateCDataSection(adapterName));

            htContents["PD"] = xresxDoc.InnerXml;

            HttpStatusCode statusCode = HttpStatusCode.OK;

            try
            {
                string content = string.Empty;

                if (string.IsNullOrEmpty(TheApp.ExternalControlDefinedPath) || !isDesignMode)
                {
                    #region CallWebService
                    content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(sServerUrl,
                                                                                        htContents,
                                                                                        requestEncoding,
                                                                                        responseEncoding,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);

                    if (statusCode != HttpStatusCode.OK)
                    {
                        // This branch runs with design mode on only when the defined path is
                        // empty. GetVersionExternalControls therefore queries sServerUrl itself,
                        // and if the incoming version is -1 it is resolved to the latest and
                        // written back.
                        if (isDesignMode)
                        {

                            //web service 연결 오류일 경우 외부정의 가져오기
                            string strExternalDef = GetVersionExternalControls(sServerUrl, sGuid, requestEncoding, responseEncoding, ref version, isDesignMode);
                            if (strExternalDef != null && strExternalDef != string.Empty)
                            {
                                // SetExternalControl stores FormData as an externalControl
                                // document without a declaration, so it is wrapped in a temporary
                                // result element and its externalControl child is returned. This
                                // shape differs from the HTTP path, which returns the result/data
                                // element.
                                XmlDocument doc1 = new XmlDocument();
                                ret = doc1.CreateElement("result");
                                ret.InnerXml = strExternalDef;
                                doc1.AppendChild(ret);
                                ret = doc1.SelectSingleNode("result/externalControl") as XmlElement;
                                return ret;
                            }
                            else
                            {
                                // When the fallback also yields nothing, the user can enter
                                // another URL. On OK the new URL is written back to the caller
                                // through ref and the whole method is retried, which repeats as
                                // long as requests fail and the dialog is confirmed. If the dialog
                                // is cancelled, processing continues below with the body of the
                                // failed response.
                                ChangeUrlDlg changeDlg = new ChangeUrlDlg(sServerUrl, ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                                if (changeDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    sServerUrl = changeDlg.Url;
                                    ret = GetExternalControls(ref sServerUrl, requestEncoding, responseEncoding, sGuid, ref version, isDesignMode);
                                    return ret;
                                }
                            }
                        }
                        else
                        {
                            // Outside design mode, the enclosing catch receives this UserException
                            // and throws a new one with the same message.
                            throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                        }
                    }
                   #endregion
                }
                else
                {
                    #region CallWebFile
                    // The same envelope is posted to TheApp.ExternalControlDefinedPath. A non-OK
                    // status here throws with no fallback, and in design mode the catch below then
                    // returns null.
                    content = ZalraRia.Utility.WebUtility.GetResponseByPostRequest(TheApp.ExternalControlDefinedPath,
                                                                                        htContents,
                                                                                        requestEncoding,
                                                                                        responseEncoding,
                                                                                        15,
                                                                                        out statusCode,
                                                                                        false);
                    
                    if (statusCode != HttpStatusCode.OK)
                        throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                    #endregion

                }


                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(content);


                if (!(doc.SelectSingleNode("result/message/code") as XmlElement).InnerText.Equals("0"))
                {
                    doc.SelectSingleNode("result/message/description");
                    throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                }

                XmlElement infoNode = (doc.SelectSingleNode("result/data") as XmlElement);

                if (infoNode != null)
                {
                    XmlNode versionXmlNode = infoNode.SelectSingleNode("version");
                    // Convert.ToInt32 throws on non-numeric text. Like a missing version child,
                    // that ends in the catch, and version keeps its value from entry.
                    version = Convert.ToInt32(versionXmlNode.InnerText);
                    infoNode.RemoveChild(versionXmlNode);
                    ret = infoNode;
                }
            }
            catch
            {
                // The catch also receives the UserExceptions thrown above, so in design mode every
                // failure returns null, a non-zero result code included.
                if (!isDesignMode)
                    throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
                else
                    return null;
            }
            return ret;
        }

        /// <summary>
        /// Writes a definition into the externalControls document loaded from ServiceUrl and saves
        /// it back to the same location. The element is matched by an id attribute equal to guid,
        /// and only the first match changes: existing name, description and size attributes are
        /// updated and its children are replaced by control_xml. Without a match, a new element is
        /// appended. A load failure becomes UserException, and errors from control_xml or Save
        /// propagate unchanged. This local format keys on id, while the server documents above
        /// carry guid and id separately.
        /// </summary>
        public void SetExternalDefinitionXml(string guid, string name, string description, string control_xml, string size)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(this.ServiceUrl);
            }
            catch
            {
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }
            XmlNodeList infoNodes = doc.SelectNodes("externalControls/externalControl[@id=\"" + guid + "\"]");

            if (infoNodes != null && infoNodes.Count > 0)
            {
                foreach (var node in infoNodes)
                {
                    XmlElement infoNode = node as XmlElement;

                    if (infoNode == null)
                        break;
                    XmlAttribute nameAttr = infoNode.Attributes["name"];

                    if (nameAttr != null)
                        nameAttr.Value = name;

                    XmlAttribute descAttr = infoNode.Attributes["description"];

                    if (descAttr != null)
                        descAttr.Value = description;

                    XmlAttribute sizeAttr = infoNode.Attributes["size"];

                    if (sizeAttr != null)
                        sizeAttr.Value = size;

                    // InnerXml parses control_xml and replaces all existing children of the
                    // matched element. Malformed markup throws XmlException before anything is
                    // saved.
                    infoNode.InnerXml = control_xml;
                    break;
                }
            }
            else
            {
                // The loaded document must have externalControls as its root element, otherwise
                // root is null and the append below fails.
                XmlElement root = (XmlElement)doc.SelectSingleNode("externalControls");

                XmlElement infoNode = doc.CreateElement("externalControl");

                XmlAttribute attrGuid = doc.CreateAttribute("id");

                attrGuid.Value = guid;

                infoNode.Attributes.Append(attrGuid);

                XmlAttribute attrName = doc.CreateAttribute("name");

                attrName.Value = name;

                infoNode.Attributes.Append(attrName);

                XmlAttribute attrDesc = doc.CreateAttribute("description");

                attrDesc.Value = description;

                infoNode.Attributes.Append(attrDesc);

                XmlAttribute attrSize = doc.CreateAttribute("size");

                attrSize.Value = size;

                infoNode.Attributes.Append(attrSize);

                infoNode.InnerXml = control_xml;
                root.AppendChild(infoNode);
            }

            // XmlDocument.Save with a string writes to a file, so this method needs ServiceUrl to
            // name a writable local path rather than an HTTP endpoint.
            doc.Save(this.ServiceUrl);
        }

        /// <summary>
        /// Removes the first externalControl whose id equals guid from the document at ServiceUrl.
        /// The file is saved back only when such an element existed, and no match is not an error.
        /// Any load, lookup or save failure becomes UserException with msg_warn_base30.
        /// </summary>
        public void DeleteExternalDefinitionXml(string guid)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(this.ServiceUrl);

                XmlNode root = (XmlElement)doc.SelectSingleNode("externalControls");


                XmlElement infoNode = doc.SelectSingleNode("externalControls/externalControl[@id=\"" + guid + "\"]") as XmlElement;

                if (infoNode != null)
                {
                    root.RemoveChild(infoNode);
                    doc.Save(this.ServiceUrl);
                }
            }
            catch
            {
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }
        }

        /// <summary>
        /// Returns the inner markup of the externalControl whose id equals sGuid in the document at
        /// ServiceUrl, or the empty string when no element matches. Only a load failure is turned
        /// into UserException.
        /// </summary>
        public string GetExtgernalControlsXml(string sGuid)
        {
            string innerXml = string.Empty;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(this.ServiceUrl);
            }
            catch
            {
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }
            XmlElement control_field = doc.SelectSingleNode("externalControls/externalControl[@id=\"" + sGuid + "\"]") as XmlElement;

            if (control_field != null)
                innerXml = control_field.InnerXml;

            return innerXml;
        }

        /// <summary>
        /// Builds the request envelope: a data element holding an empty action and a params element
        /// with one empty param per name. For example, the names guid and version give param
        /// name="guid" followed by param name="version". Callers set the action text and append
        /// each value as CDATA afterwards. Duplicate names create duplicate elements, and the
        /// name-based lookups find only the first. This overload creates no commonparams element.
        /// </summary>
        private static XmlDocument GetParamsXmlDocument(params string[] paramNames)
        {
            XmlDocument xresxDoc = new XmlDocument();
            XmlElement root = xresxDoc.CreateElement("data");
            xresxDoc.AppendChild(root);
            XmlElement actionNode = xresxDoc.CreateElement("action");
            root.AppendChild(actionNode);
            XmlElement paramsNode = xresxDoc.CreateElement("params");
            root.AppendChild(paramsNode);

            XmlElement paramNode = null;
            XmlAttribute paramNameAttribute = null;
            foreach (string paramName in paramNames)
            {
                paramNode = xresxDoc.CreateElement("param");
                paramsNode.AppendChild(paramNode);
                paramNameAttribute = xresxDoc.CreateAttribute("name");
                paramNameAttribute.Value = paramName;
                paramNode.Attributes.Append(paramNameAttribute);
            }

            return xresxDoc;
        }

        /// <summary>
        /// Builds the same envelope from the dictionary keys, in enumeration order, and adds an
        /// empty data/commonparams element after params. DelExternalControl relies on that element.
        /// The dictionary values are not used here.
        /// </summary>
        private static XmlDocument GetParamsXmlDocument(Dictionary<string, string> Params)
        {
            XmlDocument xresxDoc = new XmlDocument();
            XmlElement root = xresxDoc.CreateElement("data");
            xresxDoc.AppendChild(root);
            XmlElement actionNode = xresxDoc.CreateElement("action");
            root.AppendChild(actionNode);
            XmlElement paramsNode = xresxDoc.CreateElement("params");
            root.AppendChild(paramsNode);

            XmlElement paramNode = null;
            XmlAttribute paramNameAttribute = null;
            foreach (KeyValuePair<string, string> kvp in Params)
            {
                paramNode = xresxDoc.CreateElement("param");
                paramsNode.AppendChild(paramNode);
                paramNameAttribute = xresxDoc.CreateAttribute("name");
                paramNameAttribute.Value = kvp.Key;
                paramNode.Attributes.Append(paramNameAttribute);
            }
            XmlElement commonParamsNode = xresxDoc.CreateElement("commonparams");
            root.AppendChild(commonParamsNode);

            return xresxDoc;
        }

        /// <summary>
        /// Obtains a definition from subscribers of OnSetExternalControls instead of the network.
        /// The handler returns a string in the server's result/message/code and result/data shape,
        /// and no handler or an empty result gives null. On success, result/data is returned
        /// without its version child. Every failure is caught below and replaced by UserException
        /// with msg_warn_base30, including the UserException built from a non-zero code's
        /// description, so that description never reaches the caller.
        /// </summary>
        internal XmlElement GetExternalControlsByLocalEvent(string guid, int version)
        {
            XmlElement ret = null;
            
            string result = string.Empty;
            // With several handlers attached, the out value seen here is the one written by the
            // last handler invoked.
            if(OnSetExternalControls != null)
                OnSetExternalControls(guid, version, out result);

            if (string.IsNullOrEmpty(result))
                return null;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(result);


                if (!(doc.SelectSingleNode("result/message/code") as XmlElement).InnerText.Equals("0"))
                {
                    throw new UserException((doc.SelectSingleNode("result/message/description") as XmlElement).InnerText);
                }

                XmlElement infoNode = (doc.SelectSingleNode("result/data") as XmlElement);

                if (infoNode != null)
                {
                    XmlNode versionXmlNode = infoNode.SelectSingleNode("version");
                    infoNode.RemoveChild(versionXmlNode);
                    ret = infoNode;
                }
            }
            catch
            {
                throw new UserException(ZalraRia.eForm.Base.Properties.Resources.msg_warn_base30);
            }

            return ret;
        }

        /// <summary>
        /// Raised only by GetExternalControlsByLocalEvent. A handler receives guid and version and
        /// supplies the response XML through its out parameter.
        /// </summary>
        public event ExternalControlsEventHandler OnSetExternalControls;
    }
}
