// Stand-in for the form repository server and the drop-down item service, which are not part of
// this project. Written from the 006 clients: ExternalDefinitionUtility (form posts OP and PD),
// ExternalControlController through RemoteMethodUtility (XML posts to .../ExternalControl/{method})
// and DropDownItemsServiceClient (form posts to /items/{list}). An HTTP server on 127.0.0.1 that
// keeps everything in a data folder:
//   external/{id}/{version}.xml   one version of a definition: <entry name category comment>, its
//                                 text the whole externalControl document
//   items/{list}.xml              a drop-down list: <DropDownItems><Item caption selected ...>
// An item is answered when every posted field it names as an attribute has the posted value;
// "?format=json" answers in the JSON form DropDownSelect reads. Answers use the Accept-Charset
// encoding when the request names one.
// Usage: mono FormRepository.exe [port (8093)] [data folder (formrepository-data)]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;

namespace FormRepository
{
    static class Program
    {
        static string _root;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8093;
            _root = Path.GetFullPath(args.Length > 1 ? args[1] : "formrepository-data");
            Directory.CreateDirectory(Path.Combine(_root, "external"));
            Directory.CreateDirectory(Path.Combine(_root, "items"));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("FormRepository on http://127.0.0.1:" + port + "/, data in " + _root);
            // One request at a time, so the files need no locking.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Handle(context); }
                catch (Exception ex) { Reply(context, 500, "text/plain", ex.Message); }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding))
                body = reader.ReadToEnd();
            string path = request.Url.AbsolutePath;
            Match match = Regex.Match(path, "/ExternalControl/([A-Za-z]+)$");
            if (match.Success)
            {
                XmlDocument dto = new XmlDocument();
                dto.LoadXml(body);
                Reply(context, 200, "text/xml", Envelope(() => Method(match.Groups[1].Value, dto)));
                return;
            }
            NameValueCollection fields = HttpUtility.ParseQueryString(body, request.ContentEncoding);
            if (path.StartsWith("/items/"))
            {
                Items(context, path.Substring("/items/".Length), fields);
                return;
            }
            if (fields["OP"] != "EXTENRNAL_CONTROL")
            {
                Reply(context, 404, "text/plain", "unknown request");
                return;
            }
            XmlDocument pd = new XmlDocument();
            pd.LoadXml(fields["PD"]);
            Reply(context, 200, "text/xml", Envelope(() => Action(pd)));
        }

        /// <summary>result/message/code and description, and result/data with what get returns.</summary>
        static string Envelope(Func<string> get)
        {
            string data, code = "0", description = string.Empty;
            try { data = get(); }
            catch (Exception ex) { data = string.Empty; code = "1"; description = ex.Message; }
            return "<result><message><code>" + code + "</code><description>" + SecurityElement.Escape(description)
                + "</description></message><data>" + data + "</data></result>";
        }

        // The methods of ExternalControlController; the value goes back as XmlSerializer writes it.
        static string Method(string method, XmlDocument dto)
        {
            string id = Field(dto, "FormId");
            switch (method)
            {
                case "GetExternald":
                    string counter = Path.Combine(_root, "lastid");
                    long last = File.Exists(counter) ? long.Parse(File.ReadAllText(counter)) : 0;
                    foreach (string dir in Directory.GetDirectories(Path.Combine(_root, "external")))
                        last = Math.Max(last, long.TryParse(Path.GetFileName(dir), out long n) ? n : 0);
                    File.WriteAllText(counter, (last + 1).ToString());
                    return "<long>" + (last + 1) + "</long>";
                case "New":
                case "NewVersion":
                    int latest = Latest(id);
                    if (method == "New" && latest > 0)
                        throw new InvalidOperationException("definition " + id + " already exists");
                    if (method == "NewVersion" && latest == 0)
                        throw new InvalidOperationException("no definition " + id);
                    Save(id, latest + 1, Field(dto, "FormName"), Field(dto, "formCategoryId"), Field(dto, "CommitComment"), Field(dto, "FormData"));
                    return Dto(id, latest + 1);
                case "GetRecent":
                    return "<int>" + Latest(id) + "</int>";
                case "Get":
                    return Load(id, int.Parse(Field(dto, "FormVersion"))) == null ? string.Empty : Dto(id, int.Parse(Field(dto, "FormVersion")));
                case "GetListAll":
                    return "<ArrayOfExternalControlDto>" + string.Concat(Ids().Where(i => int.TryParse(i, out int n)).Select(i => Dto(i, Latest(i))))
                        + "</ArrayOfExternalControlDto>";
            }
            throw new InvalidOperationException("unknown method " + method);
        }

        // The actions of the form posts: SET, GET, GET_LIST and DEL.
        static string Action(XmlDocument pd)
        {
            string action = pd.SelectSingleNode("data/action").InnerText;
            string guid = Param(pd, "guid");
            switch (action)
            {
                case "SET":
                    // The externalControl document as SetExternalControl builds it for the other protocol.
                    int version = Latest(guid) + 1;
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = doc.CreateElement("externalControl");
                    doc.AppendChild(root);
                    root.SetAttribute("name", Param(pd, "name"));
                    root.SetAttribute("size", Param(pd, "size"));
                    root.SetAttribute("guid", guid);
                    root.SetAttribute("id", Param(pd, "control_id"));
                    root.SetAttribute("description", Param(pd, "description"));
                    root.SetAttribute("version", version.ToString());
                    Append(root, "controls", Param(pd, "control_xml"));
                    XmlElement fields = Append(root, "fields", string.Empty);
                    Append(fields, "datafields", Param(pd, "data_fields"));
                    Append(fields, "parameterfields", Param(pd, "parameter_fields"));
                    Append(fields, "transformfields", Param(pd, "transform_fields"));
                    Append(fields, "scriptfields", Param(pd, "script_fields"));
                    Append(root, "customdialogs", Param(pd, "customdialogs"));
                    Append(root, "changecontrolsvaluebycondition", Param(pd, "changecontrolsvaluebycondition"));
                    Append(root, "saveerrorcondition", Param(pd, "saveErrorCondition"));
                    Save(guid, version, Param(pd, "name"), Param(pd, "category_rid"), string.Empty, doc.OuterXml);
                    return string.Empty;
                case "GET":
                    int wanted = int.Parse(Param(pd, "version"));
                    if (wanted == -1)
                        wanted = Latest(guid);
                    XmlElement entry = Load(guid, wanted);
                    if (entry == null)
                        throw new InvalidOperationException("no definition " + guid + " version " + wanted);
                    return "<version>" + wanted + "</version>" + Definition(entry).InnerXml;
                case "GET_LIST":
                    StringBuilder list = new StringBuilder("<externalControls>");
                    foreach (string id in Ids())
                    {
                        XmlElement definition = Definition(Load(id, Latest(id)));
                        list.AppendFormat("<externalControl id=\"{0}\" name=\"{1}\" description=\"{2}\" size=\"{3}\" version=\"{4}\"/>", SecurityElement.Escape(id),
                            SecurityElement.Escape(definition.GetAttribute("name")), SecurityElement.Escape(definition.GetAttribute("description")),
                            SecurityElement.Escape(definition.GetAttribute("size")), Latest(id));
                    }
                    return list.Append("</externalControls>").ToString();
                case "DEL":
                    if (Latest(guid) == 0)
                        throw new InvalidOperationException("no definition " + guid);
                    Directory.Delete(Folder(guid), true);
                    return string.Empty;
            }
            throw new InvalidOperationException("unknown action " + action);
        }

        static void Items(HttpListenerContext context, string list, NameValueCollection fields)
        {
            string file = Path.Combine(_root, "items", SafeName(list) + ".xml");
            if (!File.Exists(file))
            {
                Reply(context, 404, "text/plain", "no list " + list);
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement item in doc.SelectNodes("DropDownItems/Item").Cast<XmlElement>().ToList())
                if (fields.AllKeys.Any(key => key != null && item.HasAttribute(key) && item.GetAttribute(key) != fields[key]))
                    item.ParentNode.RemoveChild(item);

            if (context.Request.QueryString["format"] != "json")
            {
                Reply(context, 200, "text/xml", doc.OuterXml);
                return;
            }
            var items = doc.SelectNodes("DropDownItems/Item").Cast<XmlElement>().Select(item => new Dictionary<string, object> {
                { "Item", new Dictionary<string, object> {
                    { "Caption", item.GetAttribute("caption") },
                    { "ItemValue", item.SelectSingleNode("ItemValue")?.InnerText ?? string.Empty },
                    { "Selected", item.GetAttribute("selected").ToLower() == "true" ? "true" : "false" },
                    { "RelatedPostParameters", item.SelectNodes("RelatedPostParameters/PostParameter").Cast<XmlElement>().Select(p => new Dictionary<string, object> {
                        { "PostParameter", new Dictionary<string, object> { { "Key", p.GetAttribute("key") }, { "Value", p.InnerText } } } }).ToList() } } } }).ToList();
            Reply(context, 200, "application/json", new JavaScriptSerializer().Serialize(new Dictionary<string, object> { { "DropDownItems", items } }));
        }

        static XmlElement Append(XmlElement parent, string name, string innerXml)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            element.InnerXml = innerXml;
            parent.AppendChild(element);
            return element;
        }

        static string Field(XmlDocument dto, string name)
        {
            return dto.DocumentElement[name] == null ? string.Empty : dto.DocumentElement[name].InnerText;
        }

        static string Param(XmlDocument pd, string name)
        {
            XmlNode node = pd.SelectSingleNode("data/params/param[@name='" + name + "']");
            return node == null ? string.Empty : node.InnerText;
        }

        static string SafeName(string name)
        {
            if (!Regex.IsMatch(name, "^[A-Za-z0-9_-]+$"))
                throw new ArgumentException("invalid name " + name);
            return name;
        }

        static string Folder(string id)
        {
            return Path.Combine(_root, "external", SafeName(id));
        }

        static IEnumerable<string> Ids()
        {
            return Directory.GetDirectories(Path.Combine(_root, "external")).Select(Path.GetFileName).OrderBy(i => i);
        }

        static int Latest(string id)
        {
            if (!Directory.Exists(Folder(id)))
                return 0;
            return Directory.GetFiles(Folder(id), "*.xml").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).DefaultIfEmpty(0).Max();
        }

        static void Save(string id, int version, string name, string category, string comment, string formData)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement entry = doc.CreateElement("entry");
            entry.SetAttribute("name", name);
            entry.SetAttribute("category", category);
            entry.SetAttribute("comment", comment);
            entry.InnerText = formData;
            doc.AppendChild(entry);
            Directory.CreateDirectory(Folder(id));
            doc.Save(Path.Combine(Folder(id), version + ".xml"));
        }

        static XmlElement Load(string id, int version)
        {
            string file = Path.Combine(Folder(id), version + ".xml");
            if (!File.Exists(file))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement;
        }

        /// <summary>The externalControl element stored as the text of an entry.</summary>
        static XmlElement Definition(XmlElement entry)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(entry.InnerText);
            return doc.DocumentElement;
        }

        static string Dto(string id, int version)
        {
            XmlElement entry = Load(id, version);
            string category = entry.GetAttribute("category");
            return "<ExternalControlDto><FormId>" + id + "</FormId><FormVersion>" + version + "</FormVersion><FormName>"
                + SecurityElement.Escape(entry.GetAttribute("name")) + "</FormName><FormData>" + SecurityElement.Escape(entry.InnerText)
                + "</FormData><formCategoryId>" + (category == string.Empty ? "0" : category) + "</formCategoryId><CommitComment>"
                + SecurityElement.Escape(entry.GetAttribute("comment")) + "</CommitComment></ExternalControlDto>";
        }

        static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            Encoding encoding = Encoding.UTF8;
            try { encoding = Encoding.GetEncoding(context.Request.Headers["Accept-Charset"] ?? "utf-8"); }
            catch (ArgumentException) { }
            byte[] bytes = encoding.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=" + encoding.WebName;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
