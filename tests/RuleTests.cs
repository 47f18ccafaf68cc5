using System.IO;
using Xunit;

namespace RalviVan.Tests
{
    /// <summary>
    /// The rules the jobs rest on: reading the server's answers, the AES values of Config.INI,
    /// and the database helpers.
    /// </summary>
    public class RuleTests
    {
        public RuleTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void ParseKeyValueGivesTheRawTextOfTheFirstValueNamed()
        {
            string json = "{\"code\":200,\"data\":{\"versionCode\":\"1.2.0\",\"versionDesc\":\"a\\\\nb, \\\"c\\\"-d\",\"list\":[1,{\"x\":2}],\"firmwareSize\":1234}}";
            Assert.Equal("200", ParseManager.ParseKeyValue("code", json, false));
            Assert.Equal("\"1.2.0\"", ParseManager.ParseKeyValue("versionCode", json, false));
            Assert.Equal("1.2.0", ParseManager.ParseKeyValue("versionCode", json, true));
            Assert.Equal("\"a\\\\nb, \\\"c\\\"-d\"", ParseManager.ParseKeyValue("versionDesc", json, false));
            Assert.Equal("[1,{\"x\":2}]", ParseManager.ParseKeyValue("list", json, false));
            Assert.Equal("1234", ParseManager.ParseKeyValue("firmwareSize", json, false));
            Assert.Equal("", ParseManager.ParseKeyValue("missing", json, false));
            Assert.Equal("", ParseManager.ParseKeyValue("code", null, false));
        }

        [Theory]
        [InlineData("{\"code\":200,\"msg\":\"ok\"}", SERVER_ERR_CODE.SERVER_SUCCESS)]
        [InlineData("{\"code\":\"401\"}", SERVER_ERR_CODE.SERVER_TOKEN_ERROR)]
        [InlineData("{\"code\":503}", SERVER_ERR_CODE.SERVER_ERR_UNKNOWN)]
        [InlineData("not json", SERVER_ERR_CODE.SERVER_ERR_UNKNOWN)]
        public void ParseServerinfoReadsTheAnswersCode(string answer, SERVER_ERR_CODE expected)
        {
            Assert.Equal(expected, ParseManager.ParseServerinfo(answer));
        }

        [Fact]
        public void ConfigIniValuesAreWrittenEncodedAndReadBack()
        {
            UpdateClass.IniWriteValue("updateinfo", "testvalue", "1.2.3 版本-notes\\\\n2");
            string stored = DataInfoManager.IniReadValue("updateinfo", "testvalue");
            Assert.NotEqual("1.2.3 版本-notes\\\\n2", stored);
            Assert.Equal("1.2.3 版本-notes\\\\n2", DataInfoManager.IniReadValueentry("updateinfo", "testvalue"));
            Assert.Equal("", DataInfoManager.IniReadValueentry("updateinfo", "nosuchkey"));
            Assert.Equal("", StringEncode.AESDecrypt("bm90IGFlcw==", UpdateClass.AESKEY));
        }

        [Fact]
        public void DeviceRowsAreKeptPerSerialNumber()
        {
            Database.InsertDeviceInfo("DB0001", "T100");
            Database.UpdateDeviceInfobyDeviceSN("DB0001", "totalsize", 62914560L);
            Database.UpdateDeviceInfobyDeviceSN("DB0001", "isEncrypt", "true");
            Database.UpdateDeviceInfobyDeviceSN("DB0001", "isIgnoreguide", true);
            Assert.Equal("62914560", Database.QueryDeviceInfoTablebyDeviceSN("DB0001", "totalsize"));
            string[] row = Database.QueryDeviceInfoTablebyDeviceSN("DB0001")[0].Split('|');
            Assert.Equal(new[] { "DB0001", "T100", "62914560", "", "True", "True", "" }, row);
            Assert.Empty(Database.QueryDeviceInfoTablebyDeviceSN("DB0002"));
            Database.InsertDeviceInfo("", "T100");
            Assert.Empty(Database.QueryDeviceInfoTablebyDeviceSN(""));
        }

        [Fact]
        public void QuotesInValuesAreStoredAsTheyAre()
        {
            Database.InsertBasicInfo("TestOS O'Brien", "1.0.0.0", "EN", "/opt/O'Brien's app", 96);
            Assert.Contains("TestOS O'Brien|1.0.0.0|EN|/opt/O'Brien's app|96", Database.GetBasicInfoFromDataBase());
        }
    }
}
