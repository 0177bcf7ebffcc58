using System.Linq;
using Xunit;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using static ZalraRia.eForm.Base.Tests.TestDocument;

namespace ZalraRia.eForm.Base.Tests
{
    public class SelectTests
    {
        private static string Group(string type, string childType, string value)
        {
            string children = string.Concat(new[] { "a", "b", "c" }.Select((v, i) =>
                "<control control-type=\"" + childType + "\" id=\"" + type + v + "\" location=\"{x=" + (i * 300) + ",y=0}\" size=\"{width=300,height=80}\""
                + " value=\"" + v + "\" selected=\"" + value.Contains(v) + "\" text=\"Item " + v + "\" " + FontAttributes + "/>"));
            return "<control control-type=\"" + type + "\" id=\"" + type + "\" location=\"{x=100,y=" + (type == "CheckSelect" ? 100 : 300) + "}\" size=\"{width=900,height=80}\""
                + " value=\"" + value + "\" border-visible=\"True\" border-color=\"{a=255,r=0,g=0,b=0}\">" + children + "</control>";
        }

        private static readonly string Controls = Group("CheckSelect", "CheckBox", "a,c") + Group("RadioSelect", "RadioButton", "b");

        [Fact]
        public void RadioSelectKeepsOneItemWhileCheckSelectTakesSeveral()
        {
            FormDocument doc = Load(Wrap(Controls));
            CheckSelect check = (CheckSelect)doc.Form.Body.PageList[0].ControlList[0];
            RadioSelect radio = (RadioSelect)doc.Form.Body.PageList[0].ControlList[1];
            new TestDocument(doc);

            // Arrow keys in the input order move within the group: the radio select takes the item.
            radio.InputSeqSelectIndex = 1;
            Assert.True(radio.SelectNextFocusInputSequence(false, true));
            Assert.Equal("c", radio.Value);
            Assert.Equal(new[] { false, false, true }, radio.ControlList.Select(c => ((RadioButton)c).Selected));
            radio.Value = "a";
            Assert.Equal(1, radio.ControlList.Count(c => ((RadioButton)c).Selected));
            // Tab leaves the group.
            Assert.False(radio.SelectNextFocusInputSequence(false, false));

            // The check select toggles the item under the cursor and keeps the others.
            check.InputSeqSelectIndex = 0;
            Assert.True(check.SelectNextFocusInputSequence(false, true));
            check.SetCheckToggleCurrentCheckBox();
            Assert.Equal("a,b,c", check.Value);
            check.SetCheckToggleCurrentCheckBox();
            Assert.Equal("a,c", check.Value);
        }

        [Fact]
        public void DropDownItemsOfTextAndValueOnlyHaveNoRelatedPostParameters()
        {
            FormDocument doc = Load(Wrap("<control control-type=\"DropDownSelect\" id=\"dd\" location=\"{x=100,y=100}\" size=\"{width=800,height=80}\" value=\"\" items=\"{A=1,B=2}\" " + FontAttributes + "/>"));
            DropDownSelect dropDown = (DropDownSelect)doc.Form.FindControlById("dd");

            Assert.Equal(new[] { "1", "2" }, dropDown.ItemList.Select(i => i.ItemValue));
            Assert.All(dropDown.ItemList, i => Assert.Equal("", i.RelatePostParam));
        }
    }
}
