using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Tests
{
    /// <summary>
    /// The property-grid converters and editors of the control properties, reached as the grid
    /// reaches them (TypeDescriptor, with a grid entry as context), and the condition dialogs they
    /// open. Modal dialogs are driven by a timer, one step per tick.
    /// </summary>
    public class PropertyEditorTests
    {
        private static FormDocument LoadDocument()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<document designer-version='2'><global><fields>"
                + "<field-set field-type='data'><field name='patientName' description='' value=''/><field name='agree' description='' value=''/></field-set>"
                + "<field-set field-type='parameter'><field name='pid' description='' value='1'/></field-set>"
                + "</fields><connection/></global><form><pagemanager><order><page id='P1'/></order></pagemanager>"
                + "<background/><header/><body><page id='P1'>"
                + "<control control-type='InlineLabel' id='lbl'/><control control-type='PopupHelper' id='pop'/><control control-type='DropDownSelect' id='dd' value=''/>"
                + "</page></body><footer/></form></document>");
            FormDocument doc = new FormDocument();
            doc.InitializeObject(xml.DocumentElement);
            return doc;
        }

        private static ControlBase Control(FormDocument doc, string id)
        {
            return doc.Form.Body.PageList[0].ControlList.First(c => c.Id == id);
        }

        /// <summary>
        /// What a property grid entry hands to converters and editors; its drop-down is the test's.
        /// </summary>
        private class GridEntry : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public GridEntry(object instance, string property)
            {
                Instance = instance;
                PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
            }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public Action<ListBox> DropDown;
            public IContainer Container { get { return null; } }
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { DropDown((ListBox)control); }
            public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
            public object Convert(string text) { return PropertyDescriptor.Converter.ConvertFrom(this, null, text); }
            public object Edit(object value) { return ((UITypeEditor)PropertyDescriptor.GetEditor(typeof(UITypeEditor))).EditValue(this, this, value); }
        }

        /// <summary>
        /// Drives the modal dialogs the test opens: on each timer tick the next step is offered
        /// the top open form, and runs once it is the form the step waits for. It runs posted to
        /// that form, not in the tick itself, since a timer does not tick again while its tick
        /// handler waits in a nested dialog. A failing step, or one whose form does not come within
        /// 20 s, closes the open forms, innermost first, and is rethrown by Check.
        /// </summary>
        private static Exception _stepError;

        private static void Steps(params Func<Form, Action>[] steps)
        {
            int next = 0, ticks = 0;
            Timer timer = new Timer { Interval = 200 };
            Action<Exception> fail = e => { _stepError = e; timer.Stop(); foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close(); };
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                Action step = next < steps.Length && top != null && top.Visible ? steps[next](top) : null;
                if (step == null)
                {
                    if (++ticks > 100) fail(new TimeoutException("no form for step " + next));
                    return;
                }
                if (++next == steps.Length) timer.Stop();
                top.BeginInvoke((MethodInvoker)delegate
                {
                    try { step(); }
                    catch (Exception e) { fail(e); }
                });
            };
            timer.Start();
        }

        private static Func<Form, Action> When<T>(Action<T> step) where T : Form
        {
            return top => top is T ? () => step((T)top) : (Action)null;
        }

        /// <summary>A refusal shows a warning box; this step closes it as its OK would.</summary>
        private static readonly Func<Form, Action> CloseWarning = top => top.GetType().Name.Contains("MessageBox") ? top.Close : (Action)null;

        private static void Check()
        {
            Exception e = _stepError;
            _stepError = null;
            if (e != null) throw new Exception("dialog step failed", e);
        }

        private static T Find<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        [Fact]
        public void ConvertersRoundTripTheGridText()
        {
            FormDocument doc = LoadDocument();
            GridEntry dataField = new GridEntry(Control(doc, "lbl"), "DataField");
            Assert.Equal("patientName", dataField.Convert("PATIENTNAME"));
            Assert.Equal("patientName", dataField.PropertyDescriptor.Converter.ConvertToString(dataField, "patientName"));
            Assert.Equal("", dataField.Convert(""));
            Assert.Throws<Exception>(() => dataField.Convert("pid"));
            Assert.Equal("pid", new GridEntry(Control(doc, "lbl"), "ParameterField").Convert("pid"));

            GridEntry encoding = new GridEntry(Control(doc, "dd"), "ItemsServiceRequestEncode");
            Assert.Contains("EUC-KR", encoding.PropertyDescriptor.Converter.GetStandardValues(encoding).Cast<string>());
            Assert.Equal("euc-kr", encoding.Convert("euc-kr"));
            Assert.Throws<ArgumentException>(() => encoding.Convert("no-such-encoding"));

            GridEntry saveError = new GridEntry(doc.Form, "SaveErrorCondition");
            string conditions = "[tasks][task name=\"동의 확인\" type=\"script\"]<![CDATA[return true;]]>[/task][task type=\"xml\"][conditions][condition]a==b[/condition][/conditions][/task][/tasks]";
            Assert.Equal("(2) 동의 확인", saveError.PropertyDescriptor.Converter.ConvertToString(saveError, conditions));
            Assert.False(saveError.PropertyDescriptor.Converter.CanConvertFrom(saveError, typeof(string)));
        }

        [Fact]
        public void APropertyMadeReadOnlyAtRunTimeLeavesTheOthersEditable()
        {
            FormDocument doc = LoadDocument();
            Control(doc, "lbl").SetReadOnlyProperty("Tag", true);
            Assert.True(TypeDescriptor.GetProperties(Control(doc, "lbl"))["Tag"].IsReadOnly);
            Assert.False(TypeDescriptor.GetProperties(Control(doc, "lbl"))["Id"].IsReadOnly);
            Assert.False(TypeDescriptor.GetProperties(Control(doc, "dd"))["PopupTitle"].IsReadOnly);
        }

        [Fact]
        public void EditorsReturnWhatTheirListOrDialogGives()
        {
            FormDocument doc = LoadDocument();
            GridEntry dataField = new GridEntry(Control(doc, "lbl"), "DataField");
            string[] shown = null;
            dataField.DropDown = list => { shown = list.Items.Cast<string>().ToArray(); list.SelectedItem = "agree"; };
            Assert.Equal("agree", dataField.Edit("patientName"));
            Assert.Equal(new[] { "(없음)", "agree", "patientName" }, shown);

            GridEntry systemField = new GridEntry(Control(doc, "lbl"), "SystemField");
            systemField.DropDown = list => list.SelectedItem = "현재 일시";
            Assert.Equal(SystemFieldType.NowDate, systemField.Edit(SystemFieldType.None));

            Steps(When<PopupHelperUrlDlg>(dlg =>
            {
                Find<TextBox>(dlg, "_textBoxStringUrl").Text = "http://127.0.0.1/help";
                Find<Button>(dlg, "_btnOk").PerformClick();
            }));
            Assert.Equal("http://127.0.0.1/help", new GridEntry(Control(doc, "pop"), "PopupHelperUrl").Edit("http://old"));
            Check();

            Steps(When<PopupHelperPostDataInformationDlg>(dlg =>
            {
                Find<ListBox>(dlg, "_listBoxPostDataList").SelectedIndex = 0;
                Find<Button>(dlg, "_btnConditionDelete").PerformClick();
                Find<Button>(dlg, "_btnOk").PerformClick();
            }));
            Assert.Equal("b=%Param.pid%", new GridEntry(Control(doc, "pop"), "PostDataInfo").Edit("a=1|+@&+|b=%Param.pid%"));
            Check();

            // An entry whose value is a system field is kept when it is opened and confirmed.
            Steps(When<PopupHelperPostDataInformationDlg>(dlg =>
            {
                Find<ListBox>(dlg, "_listBoxPostDataList").SelectedIndex = 0;
                Find<Button>(dlg, "_btnConditionEdit").PerformClick();
            }), When<PopupHelperPostDataInformationValueDlg>(dlg => Find<Button>(dlg, "_btnOk").PerformClick()),
                When<PopupHelperPostDataInformationDlg>(dlg => Find<Button>(dlg, "_btnOk").PerformClick()));
            Assert.Equal("c=%System.NowDate%", new GridEntry(Control(doc, "pop"), "PostDataInfo").Edit("c=%System.NowDate%"));
            Check();
        }

        [Fact]
        public void RawConditionDialogRefusesTextThatIsNoTaskList()
        {
            ChangeControlsValueByConditionDlg dlg = new ChangeControlsValueByConditionDlg("");
            string conditions = "[tasks][task name=\"a\" type=\"xml\"][conditions][condition]%Control.lbl.Value%==\"1\"[/condition][/conditions][/task][/tasks]";
            Steps(When<ChangeControlsValueByConditionDlg>(raw =>
            {
                Find<TextBox>(raw, "_txtValue").Text = "[tasks][task name=\"a\"]";
                Find<Button>(raw, "_btnOk").PerformClick();
            }), CloseWarning, When<ChangeControlsValueByConditionDlg>(raw =>
            {
                Assert.Equal("", raw.Value);
                Find<TextBox>(raw, "_txtValue").Text = conditions;
                Find<Button>(raw, "_btnOk").PerformClick();
            }));
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Check();
            Assert.Equal(conditions, dlg.Value);
        }

        [Fact]
        public void SaveErrorScriptIsBuiltIntoTheConditionList()
        {
            FormDocument doc = LoadDocument();
            ChangeSaveErrorConditionDlg dlg = new ChangeSaveErrorConditionDlg(doc.Form, "", null, null);
            string[] functions = null;
            Steps(When<ChangeSaveErrorConditionDlg>(list => Find<Button>(list, "_btnScriptInsert").PerformClick()),
                When<SaveErrorConditionOfScriptDlg>(script =>
                {
                    functions = Find<ComboBox>(script, "_cmbChangeTargetFunction").Items.Cast<string>().ToArray();
                    Find<TextBox>(script, "_txtScriptName").Text = "동의 확인";
                    Find<Button>(script, "_btnOk").PerformClick();
                }), CloseWarning, When<SaveErrorConditionOfScriptDlg>(script =>
                {
                    Find<RichTextBox>(script, "_txtScriptContents").Text = "return %Param.pid% == '';";
                    Find<Button>(script, "_btnOk").PerformClick();
                }), When<ChangeSaveErrorConditionDlg>(list => Find<Button>(list, "_btnOk").PerformClick()));
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Check();
            Assert.Equal("[tasks][task name=\"동의 확인\" enable-on-load-temp-save-file=\"False\" type=\"script\"]<![CDATA[return %Param.pid% == '';]]>[/task][/tasks]", dlg.Value);
            Assert.Contains("ShowDialogMessage", functions);
            Assert.DoesNotContain("SetControlProperty", functions);
        }

        [Fact]
        public void SaveErrorTaskNameMayHoldBrackets()
        {
            FormDocument doc = LoadDocument();
            string conditions = "[tasks][task name=\"[필수] 동의\" type=\"script\"]<![CDATA[return true;]]>[/task][/tasks]";
            ChangeSaveErrorConditionDlg dlg = new ChangeSaveErrorConditionDlg(doc.Form, conditions, null, null);
            string shown = null;
            Steps(When<ChangeSaveErrorConditionDlg>(list =>
            {
                shown = Find<ListView>(list, "_listViewCondition").Items[0].Text;
                Find<Button>(list, "_btnOk").PerformClick();
            }));
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Check();
            Assert.Equal("[필수] 동의", shown);
            Assert.Equal(conditions, dlg.Value);

            dlg = new ChangeSaveErrorConditionDlg(doc.Form, "[tasks][task name='[필수] 동의' type='script']<![CDATA[return true;]]>[/task][/tasks]", null, null);
            shown = null;
            Steps(When<ChangeSaveErrorConditionDlg>(list =>
            {
                shown = Find<ListView>(list, "_listViewCondition").Items[0].Text;
                Find<Button>(list, "_btnCancel").PerformClick();
            }));
            dlg.ShowDialog();
            Check();
            Assert.Equal("[필수] 동의", shown);
        }

        [Fact]
        public void DynamicConditionKeepsAnEqualsSignInItsText()
        {
            FormDocument doc = LoadDocument();
            XmlElement condition = new XmlDocument().CreateElement("condition");
            condition.InnerText = "%Param.pid%==\"a=b\"";
            DynamicValueConditionDlg dlg = new DynamicValueConditionDlg(doc.Form, condition, true, 0, null);
            Steps(When<DynamicValueConditionDlg>(d => Find<Button>(d, "_btnOk").PerformClick()));
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Check();
            Assert.Equal("%Param.pid%==\"a=b\"", condition.InnerText);
        }

        [Fact]
        public void SaveErrorConditionOpensOnShortOperands()
        {
            FormDocument doc = LoadDocument();
            foreach (string text in new[] { "a==b", "%Control.lbl.Value%==", "Control.lbl==1" })
            {
                XmlElement condition = new XmlDocument().CreateElement("condition");
                condition.InnerText = text;
                SaveErrorConditionOfConditionDlg dlg = new SaveErrorConditionOfConditionDlg(doc.Form, condition, 0, null, null);
                Steps(When<SaveErrorConditionOfConditionDlg>(d => Find<Button>(d, "_btnCancel").PerformClick()));
                Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
                Check();
                Assert.Equal(text, condition.InnerText);
            }
        }

        [Fact]
        public void PageTemplateDocumentIsBuiltOnTheEmbeddedSkeleton()
        {
            string xml = PageTemplateManager.GetCreateDocumentPageTemplate("<page id='T1'/>", "", "<order><page id='T1'/></order>", "", "", "<field name='pid' description='' value='1'/>", "", "", "");
            XmlDocument template = new XmlDocument();
            template.LoadXml(xml);
            FormDocument doc = new FormDocument();
            doc.RenewInitializeObject(template.DocumentElement, null, false);
            Assert.Equal("T1", doc.Form.Body.PageList.Single().Id);
            Assert.Equal("pid", doc.Global.Fields.GetFieldSet("parameter").FieldList.Single().Name);
        }
    }
}
