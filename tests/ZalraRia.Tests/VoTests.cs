using Xunit;
using ZalraRia.Exceptions;
using ZalraRia.Vo;

namespace ZalraRia.Tests
{
    public class VoTests
    {
        public class Patient
        {
            public string Name { get; set; }
            public int Age { get; set; }
        }

        [Fact]
        public void DataBag_ReadsItsSettingsFromTheConfigSection()
        {
            using (var bag = new DataBag("consent"))
            {
                Assert.Equal(DataBag.DBMSTypes.Oracle, bag.DBMSType);
                Assert.Equal("Data Source=consent", bag.ConnectionString);
                Assert.Equal(30, bag.CommandTimeout);
            }
        }

        [Fact]
        public void DataBag_UnknownNameThrowsResourceMessage()
        {
            var ex = Assert.Throws<FrameworkException>(() => new DataBag("missing"));
            Assert.Equal("err_databag_config_element_not_found", ex.ResKey);
            Assert.Contains("DataBagList", ex.Message);
            Assert.DoesNotContain("{0}", ex.Message);
        }

        [Fact]
        public void UIDataCollector_FiltersScriptsAndBindsEntities()
        {
            var data = new UIDataCollector();
            data["Name"] = "<script>x</script>홍길동";
            data.Add("Age", (object)42);

            Assert.Equal("x홍길동", data["Name"]);
            Assert.Equal("none", data["Missing", "none"]);

            Patient patient = data.GetBindEntity<Patient>();
            Assert.Equal("x홍길동", patient.Name);
            Assert.Equal(42, patient.Age);
        }
    }
}
