/*
 * Runs the site once per test class through the Site fixture. The fixture picks a free loopback
 * port, deletes the database, starts the site with the start script, and polls until it answers.
 * The tests drive the manager and edit pages over HTTP, posting each form back with the hidden
 * fields scraped from the page they last got, and check the returned HTML. The database is shared
 * across one class's tests, so each test uses its own question text.
 * TestIQModuleConfigurationTests checks the configuration class directly, without the server.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using valroDor.UI.Component;
using Xunit;

// the site as the README's start command serves it, on a free loopback port and an empty database
public class Site : IDisposable
{
    /// <summary>
    /// Four levels up from the test output folder, where the start script and web/App_Data are
    /// expected.
    /// </summary>
    static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../");
    readonly Process server;
    readonly string url;

    public Site()
    {
        // Port 0 lets the OS choose a free port. The listener is stopped right away so the server
        // can bind that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // Ensures an empty database at startup; File.Delete does not throw when the file is
        // missing.
        File.Delete(Root + "web/App_Data/TestQuiz.db");
        // setsid makes the script lead its own process group, which Dispose kills as a whole.
        server = Process.Start(new ProcessStartInfo("setsid", "bash start " + port) { WorkingDirectory = Root, UseShellExecute = false });
        url = "http://127.0.0.1:" + port;
        // Up to 121 attempts one second apart; once i reaches 120 the filter no longer matches and
        // the WebException propagates.
        for (int i = 0; ; i++)
            try { Get("/Default.aspx"); break; }
            catch (WebException) when (i < 120) { Thread.Sleep(1000); }
    }

    public void Dispose()
    {
        // A negative id after "--" signals the whole process group led by the server, including
        // the processes the script spawned.
        Process.Start("kill", "-- -" + server.Id).WaitForExit();
    }

    public string Get(string path)
    {
        return new WebClient { Encoding = Encoding.UTF8 }.DownloadString(url + path);
    }

    // posts a page's form back with its hidden fields and the given name, value pairs
    public string Post(string path, string page, params string[] fields)
    {
        NameValueCollection form = new NameValueCollection();
        // Relies on ASP.NET rendering hidden inputs with attributes in the order type, name, id,
        // value. Values are decoded because they are rendered HTML-encoded.
        foreach (Match m in Regex.Matches(page, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // fields alternates name, value; a pair overrides a hidden field of the same name.
        for (int i = 0; i < fields.Length; i += 2)
            form[fields[i]] = fields[i + 1];
        return Encoding.UTF8.GetString(new WebClient().UploadValues(url + path, form));
    }
}

public class TestQuizTests : IClassFixture<Site>
{
    const string Manager = "/TestQuiz/AdminTestQuiz.aspx?pageid=1&mid=1";
    const string EditPage = "/TestQuiz/Admin/TestQuizEditPage.aspx?pageid=1&mid=1";
    readonly Site site;

    public TestQuizTests(Site site)
    {
        this.site = site;
    }

    string Add(string level, string question)
    {
        // The ctl01$ prefix names the module control's container on the manager page; posting
        // btnNew with its text counts as clicking it.
        return site.Post(Manager, site.Get(Manager), "ctl01$cbLevelQuiz", level, "ctl01$edQuestion", question, "ctl01$edAnswer", "an answer", "ctl01$btnNew", "New");
    }

    // clicks an image button in the manager's row of that question
    string Click(string page, string question, string button)
    {
        // Captures the shared name prefix of the row's buttons from the btnEdit input that follows
        // the question and answer cells.
        string row = Regex.Match(page, question + "</td><td>[^<]*</td><td>\\s*<input type=\"image\" name=\"([^\"]*)btnEdit").Groups[1].Value;
        // Image buttons post .x and .y coordinates; sending them marks that button as clicked.
        return site.Post(Manager, page, row + button + ".x", "1", row + button + ".y", "1");
    }

    [Fact]
    public void DisplayModuleShowsTitleAndEditLink()
    {
        string page = site.Get("/Default.aspx?pageid=2&mid=7");
        Assert.Contains("<h2>Test Quiz <a href=\"/TestQuiz/Admin/TestQuizEditPage.aspx?pageid=2&amp;mid=7\">Edit</a>", page);
    }

    [Fact]
    public void ManagerListsAddedQuizAtChosenLevel()
    {
        Assert.Contains("<td>3</td><td>added quiz</td><td>an answer</td>", Add("3", "added quiz"));
    }

    [Fact]
    public void PagerOpensOtherPages()
    {
        // Twenty newer quizzes push paged quiz 0, the oldest, off the newest-first first page.
        for (int i = 0; i < 20; i++)
            Add("1", "paged quiz " + i);
        string page = Add("1", "paged quiz 20");
        Assert.DoesNotContain("paged quiz 0<", page);
        // Pager hrefs are HTML-encoded, so the link is decoded before it is requested.
        string link = Regex.Match(page, "href=\"([^\"]*)\">2</a>").Groups[1].Value;
        Assert.Contains("<td>paged quiz 0</td>", site.Get(WebUtility.HtmlDecode(link)));
    }

    [Fact]
    public void DeleteButtonRemovesQuiz()
    {
        Assert.DoesNotContain("deleted quiz", Click(Add("2", "deleted quiz"), "deleted quiz", "btnDelete"));
    }

    [Fact]
    public void EditButtonOpensQuizInEditPage()
    {
        string page = Click(Add("4", "edited quiz"), "edited quiz", "btnEdit");
        // The itemid in the form action shows that the edit page received the quiz's key.
        Assert.Contains("action=\"TestQuizEditPage.aspx?pageid=1&amp;mid=1&amp;itemid=", page);
        Assert.Contains(">\r\nedited quiz</textarea>", page);
    }

    [Fact]
    public void EditPageAddsAndChangesQuizzes()
    {
        // Without mid the id defaults to -1, so UserCanEditModule refuses and the page answers
        // 403, which WebClient raises as a WebException.
        WebException denied = Assert.Throws<WebException>(() => site.Get("/TestQuiz/Admin/TestQuizEditPage.aspx?pageid=1"));
        Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)denied.Response).StatusCode);

        string page = site.Get(EditPage);
        Assert.Contains("name=\"txtLevelQuiz\" id=\"txtLevelQuiz\" />", page);
        site.Post(EditPage, page, "txtLevelQuiz", "5", "edQuestion", "new quiz", "txtExpression", "why", "txtAnswer", "yes", "btnSave", "Save");

        page = Click(site.Get(Manager), "new quiz", "btnEdit");
        Assert.Contains("value=\"5\"", page);
        Assert.Contains("value=\"why\"", page);
        string edit = Regex.Match(page, "action=\"TestQuizEditPage.aspx([^\"]*)\"").Groups[1].Value;
        // Only the question is posted as changed; the level and answer are expected to keep their
        // saved values.
        site.Post("/TestQuiz/Admin/TestQuizEditPage.aspx" + WebUtility.HtmlDecode(edit), page, "edQuestion", "changed quiz", "btnSave", "Save");
        Assert.Contains("<td>5</td><td>changed quiz</td><td>yes</td>", site.Get(Manager));
    }

    [Fact]
    public void FormsShowResourceLabels()
    {
        string page = site.Get(EditPage);
        // The labels are compared exactly as the pages render them.
        foreach (string label in new[] { "Level Qquiz:", "Câu hỏi:", "Giải thích:", "Đáp án:" })
            Assert.Contains(label, page);
    }
}

public class TestIQModuleConfigurationTests
{
    [Fact]
    public void ReadsCustomCssClassAndRefusesNullSettings()
    {
        Assert.Equal("quiz", new TestIQModuleConfiguration(new Hashtable { { "CustomCssClassSetting", "quiz" } }).CustomCssClass);
        // A missing key gives an empty string rather than null.
        Assert.Equal("", new TestIQModuleConfiguration(new Hashtable()).CustomCssClass);
        Assert.Throws<ArgumentException>(() => new TestIQModuleConfiguration(null));
    }
}
