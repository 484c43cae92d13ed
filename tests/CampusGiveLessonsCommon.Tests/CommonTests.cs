/*
 * Checks the shared helpers against real data. The tests cover JSON message building, distinct
 * joining of a DataTable column, rewriting the executable's config file, and posting through a
 * local HttpListener.
 */
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using CampusGiveLessonsCommon;
using Xunit;

public class CommonTests
{
    [Fact]
    public void AccessMsgBuildsJsonOfThreeParams()
    {
        // The empty second argument stays as an empty string value. Chinese text is expected
        // unescaped.
        Assert.Equal("{\"param1\":\"课程\",\"param2\":\"\",\"param3\":\"3\"}", Common.AccessMsg("课程", "", "3"));
        // Parsing the output back proves that quotes, backslashes and newlines are escaped into
        // valid JSON.
        JsonElement json = JsonDocument.Parse(Common.AccessMsg("a\"b", "c\\d", "e\nf")).RootElement;
        Assert.Equal(new[] { "a\"b", "c\\d", "e\nf" }, new[] { json.GetProperty("param1").GetString(), json.GetProperty("param2").GetString(), json.GetProperty("param3").GetString() });
    }

    [Fact]
    public void DataTableColumnToStringJoinsDistinctNonEmptyValues()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("name");
        foreach (string v in new[] { "b", "", "a", "b" })
            dt.Rows.Add(v);
        // "" is skipped and the second "b" is dropped, keeping first-seen order: "b;a".
        Assert.Equal("b;a", Common.DataTableColumnToString(dt, "name", ";"));
    }

    [Fact]
    public void UpdateAppSettingWritesOnlyExistingKey()
    {
        string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
        // Overwrites the test host's own config file so that key "k" exists before the update.
        File.WriteAllText(path, "<configuration><appSettings><add key=\"k\" value=\"old\" /></appSettings></configuration>");
        Common.UpdateAppSetting("k", "new");
        Common.UpdateAppSetting("missing", "x");
        string text = File.ReadAllText(path);
        Assert.Contains("value=\"new\"", text);
        // Updating an absent key must not add it to the file.
        Assert.DoesNotContain("missing", text);
    }

    [Fact]
    public async Task SendPostHttpRequestPostsDataAndReturnsAnswer()
    {
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:18231/");
        listener.Start();
        // Runs on another thread because the request blocks until this listener answers.
        Task<string> call = Task.Run(() => HttpAccessHelper.SendPostHttpRequest("http://localhost:18231/", "课程=1"));
        HttpListenerContext ctx = await listener.GetContextAsync();
        Assert.Equal("POST", ctx.Request.HttpMethod);
        Assert.Equal("课程=1", new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
        byte[] answer = Encoding.UTF8.GetBytes("答复");
        ctx.Response.OutputStream.Write(answer, 0, answer.Length);
        ctx.Response.Close();
        Assert.Equal("答复", await call);
    }

    [Fact]
    public void SendPostHttpRequestReturnsErrorCodeWhenNothingListens()
    {
        // Port 18232 has no listener. The helper returns a string starting with "error_code："
        // instead of throwing.
        Assert.StartsWith("error_code：", HttpAccessHelper.SendPostHttpRequest("http://localhost:18232/", "x"));
    }
}
