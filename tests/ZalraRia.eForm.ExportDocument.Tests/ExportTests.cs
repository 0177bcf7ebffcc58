using System;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Export;

namespace ZalraRia.eForm.ExportDocument.Tests
{
    public class ExportTests
    {
        // Loads a one-page document holding the given controls (and header controls, which the
        // page then uses), exports it through FormExport (the native exporter stand-in writes the
        // description to the output file) and reads the written description back. The output name
        // has no extension: FormExport appends it.
        static XmlDocument Export(string controls, ExportType type = ExportType.PDF, string extension = ".pdf", string header = "")
        {
            var xml = new XmlDocument();
            xml.LoadXml("<document><global><fields /><connection /></global>"
                + "<form size='{width=2100,height=2970}' margin='{left=100,top=100,right=100,bottom=100}'>"
                + "<background /><header height='200'>" + header + "</header><body><page id='P1' use-header='" + (header != "") + "' use-footer='False'>"
                + controls + "</page></body><footer height='0' /></form></document>");
            var document = new FormDocument();
            document.InitializeObject(xml.DocumentElement);
            string path = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid());
            Assert.True(new FormExport().Export(type, path, document));
            var written = new XmlDocument();
            written.Load(path + extension);
            File.Delete(path + extension);
            return written;
        }

        [Fact]
        public void Text_IsAShapeWithItsValueLayoutAndFont()
        {
            var shape = (XmlElement)Export("<control control-type='InlineLabel' location='{x=10,y=20}' size='{width=500,height=80}'"
                + " value='Patient name' culture='ko-KR' horizontal-align='Center' font='{name=DejaVu Sans,size=10,style=Bold}' />")
                .SelectSingleNode("/Export/Pages/Page/ControlList/Shape");
            Assert.Equal("10", shape.GetAttribute("X1"));
            Assert.Equal("20", shape.GetAttribute("Y1"));
            Assert.Equal("Patient name", shape.SelectSingleNode("Text/TextValue").InnerText);
            Assert.Equal("Middle", ((XmlElement)shape.SelectSingleNode("Text/TextLayout")).GetAttribute("HAlign"));
            Assert.Equal("TRUE", ((XmlElement)shape.SelectSingleNode("Text/Font")).GetAttribute("Bold"));
        }

        [Fact]
        public void Image_IsLinkedToItsPictureHeldInHex()
        {
            var page = Export("<control control-type='ImageBox' location='{x=0,y=0}' size='{width=300,height=300}'"
                + " image-source='Base64String' parameter-field='' value='" + Convert.ToBase64String(new byte[] { 1, 2, 255 }) + "' />")
                .SelectSingleNode("/Export/Pages/Page");
            var image = (XmlElement)page.SelectSingleNode("ControlList/Image");
            var picture = (XmlElement)page.SelectSingleNode("PictureList/Picture");
            Assert.Equal(picture.GetAttribute("ID"), image.GetAttribute("PictureID"));
            Assert.Equal("HexString", picture.GetAttribute("DataType"));
            Assert.Equal("0102FF", picture.InnerText);
        }

        [Fact]
        public void Line_CarriesItsStyleWidthAndColour_ExportedToExcel()
        {
            var line = (XmlElement)Export("<control control-type='LineShape' start-point='{x=100,y=450}' end-point='{x=1900,y=450}'"
                + " line-dash-style='Dash' line-width='1.5' line-color='{a=255,r=255,g=0,b=0}' />", ExportType.XLS, ".xls")
                .SelectSingleNode("/Export/Pages/Page/ControlList/Line");
            Assert.Equal("1800", line.GetAttribute("Width"));
            Assert.Equal("Dash", line.GetAttribute("LineStyle"));
            Assert.Equal("150", line.GetAttribute("LineWidth"));
            Assert.Equal("255,0,0", line.GetAttribute("LineColor"));
        }

        [Fact]
        public void Shape_CarriesItsBorderAndBackground()
        {
            var shape = (XmlElement)Export("<control control-type='RectangleShape' location='{x=100,y=500}' size='{width=1800,height=400}'"
                + " border-visible='False' background-color-visible='True' background-color='{a=255,r=0,g=128,b=255}' />")
                .SelectSingleNode("/Export/Pages/Page/ControlList/Shape");
            Assert.Equal("Rectangle", shape.GetAttribute("ShapeType"));
            Assert.Equal("None", shape.GetAttribute("LineStyle"));
            Assert.Equal("Normal", shape.GetAttribute("BackStyle"));
            Assert.Equal("0,128,255", shape.GetAttribute("BackColor"));
        }

        [Fact]
        public void Table_WritesEachCellWithItsPlaceAndText()
        {
            var table = (XmlElement)Export("<control control-type='TableLayout' location='{x=100,y=1000}' size='{width=1600,height=400}'>"
                + "<row height='200'><cell cell-type='Cell' id='c11' location='{x=0,y=0}' size='{width=800,height=200}' left-line-visible='True'>"
                + "<control control-type='InlineLabel' location='{x=0,y=0}' size='{width=800,height=200}' value='Signed' culture='ko-KR' font='{name=DejaVu Sans,size=10}' /></cell>"
                + "<cell cell-type='Cell' id='c12' location='{x=800,y=0}' size='{width=800,height=200}' /></row>"
                + "<row height='200'><cell cell-type='Cell' id='c21' location='{x=0,y=200}' size='{width=1600,height=200}' colspan='2' />"
                + "<cell cell-type='DummyCell' master-cell-id='c21' /></row></control>")
                .SelectSingleNode("/Export/Pages/Page/ControlList/Table");
            var cells = table.SelectNodes("Cell");
            Assert.Equal(3, cells.Count);
            Assert.Equal("800", ((XmlElement)cells[1]).GetAttribute("X1"));
            Assert.Equal("1600", ((XmlElement)cells[2]).GetAttribute("Width"));
            Assert.NotEqual("None", ((XmlElement)cells[0]).GetAttribute("LeftLineStyle"));
            Assert.Equal("Signed", cells[0].SelectSingleNode(".//TextValue").InnerText);
        }

        [Fact]
        public void PartsSplitAtABreakLine_EachShowTheirOwnPageNumber()
        {
            const string label = "<control control-type='InlineLabel' size='{width=500,height=80}' culture='ko-KR' font='{name=DejaVu Sans,size=10}' ";
            var pages = Export(label + "location='{x=10,y=300}' value='before' />"
                + "<control control-type='LineShape' tag='markany break-point' start-point='{x=0,y=1000}' end-point='{x=1900,y=1000}' />"
                + label + "location='{x=10,y=1500}' value='after' />",
                header: label + "location='{x=10,y=10}' system-field='CurrentPageIndex' />").SelectNodes("/Export/Pages/Page");
            Assert.Equal(new[] { "1", "2" }, pages.Cast<XmlElement>().Select(page => page.SelectSingleNode("ControlList/Shape/Text/TextValue").InnerText));
        }

        [Fact]
        public void DocumentWithNoForm_IsRefusedAndNothingIsWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid() + ".pdf");
            Assert.False(new FormExport().Export(ExportType.PDF, path, null));
            Assert.False(File.Exists(path));
        }
    }
}
