/*
 * Tests of ExternalDefinitionUtility and DropDownSelect, sharing one Repository server per class.
 * repositoryServerUrl is a process-wide setting that some tests change, to a file path or to a
 * dead port, so the constructor sets it back before each test. Tests write their data into the
 * fixture's data folder and read results back through the utility, the saved file or the
 * drop-down's item list. LoadXml parses either XML text or a file path for the assertions.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.Exceptions;

namespace FormRepository.Tests
{
    /// <summary>
    /// The designer's external definitions (local file and repository) and the viewer's remote
    /// drop-down items, through ExternalDefinitionUtility and DropDownSelect against the repository
    /// stand-in.
    /// </summary>
    public class ExternalDefinitionTests : IClassFixture<Repository>
    {
        /// <summary>
        /// Minimal control body; later assertions look for its id label-1.
        /// </summary>
        const string Control = "<control control-type=\"Label\" id=\"label-1\"/>";
        readonly Repository _repository;

        public ExternalDefinitionTests(Repository repository)
        {
            _repository = repository;
            // xUnit creates a new instance for each test, so this undoes whatever a previous test
            // left in the setting.
            TheApp.SetAppVariable(AppVariableKeys.repositoryServerUrl, repository.Url);
        }

        [Fact]
        public void LocalFileSavesAndReadsBackADefinition()
        {
            string file = Path.Combine(_repository.DataFolder, "local.xml");
            File.WriteAllText(file, "<externalControls/>");
            // A file path in place of a URL makes the utility keep definitions in this file, as
            // the read of the file below shows.
            TheApp.SetAppVariable(AppVariableKeys.repositoryServerUrl, file);
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();

            utility.SetExternalDefinitionXml("g1", "block", "first", Control, "100,40");
            utility.SetExternalDefinitionXml("g1", "block", "second", "<controls/>", "100,40");

            // The second save under g1 replaced the first: "<controls/>" comes back as "<controls
            // />", and the file holds one externalControl.
            Assert.Equal("<controls />", utility.GetExtgernalControlsXml("g1"));
            Assert.Single(LoadXml(file).SelectNodes("externalControls/externalControl").Cast<XmlNode>());
        }

        [Fact]
        public void RepositoryCreatesListsVersionsAndFetchesADefinition()
        {
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();
            string id = utility.GetExternalControlGuid();

            // The last argument false creates the definition; category "3" is read back as the
            // integer 3 from the list.
            Assert.True(utility.SetExternalControl(id, "block", "desc", "ext-1", Control, "", "", "", "", "", "", "", "100,40", "3", false));
            DataRow row = utility.GetExternalControlListV2().Rows.Cast<DataRow>().Single(r => r["FormId"].ToString() == id);
            Assert.Equal("block", row["FormName"]);
            Assert.Equal(3, row["formCategoryId"]);

            // With true the same id gets a new version holding label-2.
            Assert.True(utility.SetExternalControl(id, "block", "desc", "ext-1", "<control id=\"label-2\"/>", "", "", "", "", "", "", "", "100,40", "3", true));
            int version = -1;
            XmlElement fetched = LoadXml(utility.GetVersionExternalControls(_repository.Url, id, "", "", ref version, true)).DocumentElement;
            // After two saves the ref argument holds 2, which also appears as the version
            // attribute.
            Assert.Equal(2, version);
            Assert.Equal("2", fetched.GetAttribute("version"));
            Assert.NotNull(fetched.SelectSingleNode("controls/control[@id='label-2']"));
            // Version 1 is still kept and still holds label-1.
            Assert.Contains("label-1", utility.GetVersionExternalControls(id, 1));
        }

        [Fact]
        public void FormPostProtocolSetsGetsListsAndDeletes()
        {
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();
            Assert.True(utility.SetExternalControl("legacy", "old", "desc", "ext-2", Control, "<field name=\"f\"/>", "", "", "", "", "<a>1</a>", "", "user", "80,20", "", "1", ""));

            string url = _repository.Url;
            int version = 0;
            // The result root carries controls and fields/datafields but no version child.
            XmlElement data = utility.GetExternalControls(ref url, "UTF-8", "UTF-8", "legacy", ref version, false);
            Assert.NotNull(data.SelectSingleNode("controls/control[@id='label-1']"));
            Assert.NotNull(data.SelectSingleNode("fields/datafields/field[@name='f']"));
            Assert.Null(data.SelectSingleNode("version"));
            Assert.NotNull(LoadXml(utility.GetExternalControlList()).SelectSingleNode("externalControls/externalControl[@id='legacy'][@name='old']"));

            utility.DelExternalControl("legacy", "user", "");
            // After the delete the fetch throws UserException rather than returning null, because
            // the last argument is false.
            Assert.Throws<UserException>(() => utility.GetExternalControls(ref url, "UTF-8", "UTF-8", "legacy", ref version, false));
        }

        [Fact]
        public void ARepositoryThatDoesNotAnswerGivesTheUserMessage()
        {
            // FreePort returns a just-released port, so the connection is refused.
            string url = "http://127.0.0.1:" + Repository.FreePort() + "/";
            TheApp.SetAppVariable(AppVariableKeys.repositoryServerUrl, url);
            ExternalDefinitionUtility utility = new ExternalDefinitionUtility();
            int version = 0;

            Assert.Throws<UserException>(() => utility.GetExternalControls(ref url, "UTF-8", "UTF-8", "1", ref version, false));
            Assert.Throws<UserException>(() => utility.GetExternalControlGuid());
            version = -1;
            // This overload returns null on failure instead of throwing.
            Assert.Null(utility.GetVersionExternalControls(url, "1", "", "", ref version, true));

            // In the designer the user is asked for another address; cancelling gives nothing.
            bool asked = false;
            // A WinForms timer ticks only while messages are pumped, so it can fire while the
            // GetExternalControls call below is blocked in the address dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms.OfType<ZalraRia.eForm.Base.Dialog.ChangeUrlDlg>().FirstOrDefault();
                // Stopping before Close keeps later ticks from closing anything else; closing the
                // dialog cancels it.
                if (dialog != null) { asked = true; timer.Stop(); dialog.Close(); }
            };
            timer.Start();
            Assert.Null(utility.GetExternalControls(ref url, "UTF-8", "UTF-8", "1", ref version, true));
            // Stops the timer in case the dialog never showed, so it cannot fire during later
            // tests.
            timer.Stop();
            Assert.True(asked);
        }

        [Theory]
        [InlineData("XML", "")]
        [InlineData("JSON", "?format=json")]
        public void DropDownLoadsItemsFromTheService(string format, string query)
        {
            Directory.CreateDirectory(Path.Combine(_repository.DataFolder, "items"));
            // Three items, two in dept IM and one in GS; Kim carries a related post parameter and
            // Lee is marked selected.
            File.WriteAllText(Path.Combine(_repository.DataFolder, "items", "doctors.xml"),
                "<DropDownItems><Item caption=\"Kim\" dept=\"IM\"><ItemValue><![CDATA[D01]]></ItemValue><RelatedPostParameters>"
                + "<PostParameter key=\"doctor\"><![CDATA[D01]]></PostParameter></RelatedPostParameters></Item>"
                + "<Item caption=\"Lee\" dept=\"IM\" selected=\"true\"><ItemValue><![CDATA[D02]]></ItemValue></Item>"
                + "<Item caption=\"Park\" dept=\"GS\"><ItemValue><![CDATA[D03]]></ItemValue></Item></DropDownItems>");

            DropDownSelect dropDown = LoadDropDown(_repository.Url + "items/doctors" + query, format);

            // Park is dropped because the request info asks for dept='IM'; Kim's parameter reads
            // doctor='D01' and Lee has none. XML and JSON responses give the same list.
            Assert.Equal(new[] { "Kim=D01=doctor='D01'", "Lee=D02=" }, dropDown.ItemList.Select(i => i.ItemText + "=" + i.ItemValue + "=" + i.RelatePostParam));
            // The value is taken from the item marked selected.
            Assert.Equal("D02", dropDown.Value);
        }

        [Fact]
        public void DropDownShowsTheErrorItemWhenTheServiceDoesNotAnswer()
        {
            DropDownSelect dropDown = LoadDropDown("http://127.0.0.1:" + Repository.FreePort() + "/items/doctors", "XML");

            Assert.True(dropDown.InitializationError);
            // On failure the list holds exactly one item, with an empty value.
            Assert.Equal("", dropDown.ItemList.Single().ItemValue);
        }

        /// <summary>A drop-down as a document holds it, asked for its items as a dynamic condition does.</summary>
        static DropDownSelect LoadDropDown(string url, string format)
        {
            // The element carries the service URL, request info and response format as attributes,
            // with an empty value.
            XmlElement element = LoadXml("<control control-type=\"DropDownSelect\" value=\"\" items-service-url=\"" + url + "\" items-service-request-info=\"dept='IM'\" items-service-response-format=\"" + format + "\"/>").DocumentElement;
            DropDownSelect dropDown = new DropDownSelect();
            dropDown.InitializeObject(element);
            // Both flags are set after InitializeObject, so the service is asked with the URL,
            // request info and format already read from the element.
            dropDown.IsDynamicChangePropertiesSettingMode = true;
            dropDown.ExecuteService = true;
            return dropDown;
        }

        static XmlDocument LoadXml(string xmlOrFile)
        {
            XmlDocument doc = new XmlDocument();
            // Text starting with "<" is parsed as XML, anything else is loaded as a file path.
            if (xmlOrFile.StartsWith("<"))
                doc.LoadXml(xmlOrFile);
            else
                doc.Load(xmlOrFile);
            return doc;
        }
    }
}
