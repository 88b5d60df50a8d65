/*
 * xUnit tests that fetch the two Web Forms pages over HTTP from the base address in the site app
 * setting, after seeding rows directly through Bll. Postbacks are built by hand. PostBack copies
 * the page's hidden __ fields into the form, so the server takes the post as an event on that
 * page. Redirects are not followed, so the tests can check the status and the Location header.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// The two pages in the real host (nginx -> fastcgi-mono-server4), over HTTP.
public class WebTests
{
    /// <summary>
    /// Redirects are left unfollowed so the tests can assert the 302 and its target. One client is
    /// shared by all tests.
    /// </summary>
    static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(ConfigurationManager.AppSettings["site"]) };

    static Task<HttpResponseMessage> PostBack(string page, string html, Dictionary<string, string> fields)
    {
        // Matches hidden fields whose name starts with __ only when the name, id and value
        // attributes come in that order; markup in any other order is missed.
        foreach (Match hidden in Regex.Matches(html, "name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\""))
        {
            // Values the caller already set take priority, so a test can supply its own
            // __EVENTTARGET.
            if (!fields.ContainsKey(hidden.Groups[1].Value)) fields[hidden.Groups[1].Value] = hidden.Groups[2].Value;
        }
        return client.PostAsync(page, new FormUrlEncodedContent(fields));
    }

    /// <summary>
    /// Does a GET first to get fresh hidden fields, then posts the reader number as if the 查询
    /// button was clicked.
    /// </summary>
    static async Task<HttpResponseMessage> Query(string reader)
    {
        string page = await client.GetStringAsync("UserTheBookWeb.aspx");
        return await PostBack("UserTheBookWeb.aspx", page, new Dictionary<string, string> { { "txt_broid", reader }, { "btn_query", "查询" } });
    }

    /// <summary>
    /// Seeds a borrow record straight through Bll, without going through any page.
    /// </summary>
    static void Borrow(int bookId, string bookName, int borId, string aisoData, int fine)
    {
        new Bll.BorrowTable().insert(new Model.BorrowTable { BookId = bookId, BookName = bookName, BorId = borId, BorName = "读者", BorData = "d", YingData = "y", AisoData = aisoData, BorFine = fine });
    }

    [Fact]
    public async Task BorrowListShowsEveryRecord()
    {
        Borrow(61, "书六一", 60, "未还书", 0);
        Borrow(62, "书六二", 60, "已还书", 0);
        string html = await client.GetStringAsync("UserBorrowWeb.aspx");
        // Both the unreturned and the returned record are expected in the list.
        Assert.Contains("<td>书六一</td>", html);
        Assert.Contains("<td>书六二</td>", html);
    }

    [Fact]
    public async Task BorrowListLinksRedirect()
    {
        string html = await client.GetStringAsync("UserBorrowWeb.aspx");
        // Setting __EVENTTARGET to a link's ID posts back as if that link had been clicked.
        HttpResponseMessage toReturn = await PostBack("UserBorrowWeb.aspx", html, new Dictionary<string, string> { { "__EVENTTARGET", "Lin_Return" } });
        HttpResponseMessage toBorrow = await PostBack("UserBorrowWeb.aspx", html, new Dictionary<string, string> { { "__EVENTTARGET", "Lin_Borr" } });
        Assert.Equal(HttpStatusCode.Found, toReturn.StatusCode);
        Assert.EndsWith("/UserTheBookWeb.aspx", toReturn.Headers.Location.OriginalString);
        Assert.EndsWith("/BorrowBooksWeb.aspx", toBorrow.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task ReaderQueryShowsNameTypeFineAndUnreturnedBooks()
    {
        new Bll.BorTable().insert(new Model.BorTable { BorId = 70, BorName = "王五", BorClass = "1", BorTitle = "教师", BorLoss = "否", BorPassword = "x" });
        Borrow(71, "书七一", 70, "已还书", 2);
        Borrow(72, "书七二", 70, "未还书", 3);
        string html = await (await Query("70")).Content.ReadAsStringAsync();
        Assert.Contains("<span id=\"lab_broname\">王五</span>", html);
        Assert.Contains("<span id=\"lab_Readers\">教师</span>", html);
        // The fine sums all of the reader's records, returned or not: 2 + 3 = 5. Only the
        // unreturned 书七二 is listed.
        Assert.Contains("<span id=\"lab_fine\">5</span>", html);
        Assert.Contains("<td>书七二</td>", html);
        Assert.DoesNotContain("书七一", html);

        // A reader number with no reader row shows no data.
        HttpResponseMessage unknown = await PostBack("UserTheBookWeb.aspx", html, new Dictionary<string, string> { { "txt_broid", "79" }, { "btn_query", "查询" } });
        html = await unknown.Content.ReadAsStringAsync();
        Assert.Equal(HttpStatusCode.OK, unknown.StatusCode);
        Assert.Contains("<span id=\"lab_broname\"></span>", html);
        // With no matching records, the fine shows 0 and the name label is empty.
        Assert.Contains("<span id=\"lab_fine\">0</span>", html);
        Assert.DoesNotContain("书七二", html);
    }

    [Fact]
    public async Task RowButtonRedirectsWithBookAndReader()
    {
        new Bll.BorTable().insert(new Model.BorTable { BorId = 80, BorName = "赵六", BorClass = "1", BorTitle = "学生", BorLoss = "否", BorPassword = "x" });
        Borrow(81, "书八一", 80, "未还书", 0);
        string html = await (await Query("80")).Content.ReadAsStringAsync();
        // In Web Forms naming, GridView1$ctl02$btn_return is the button in the grid's first data
        // row. Sending its value makes it the button that was pressed.
        HttpResponseMessage toReturn = await PostBack("UserTheBookWeb.aspx", html, new Dictionary<string, string> { { "txt_broid", "80" }, { "GridView1$ctl02$btn_return", "还书" } });
        Assert.Equal(HttpStatusCode.Found, toReturn.StatusCode);
        // The query string joins the book number and the reader number with a bar: 81|80.
        Assert.EndsWith("/TheBookRegWed.aspx?name=81|80", toReturn.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task ReaderNumberThatIsNotAnIntegerEndsInFormatException()
    {
        // abc is not an integer, so the test expects a 500 error page that names FormatException
        // instead of the normal form.
        HttpResponseMessage response = await Query("abc");
        string html = await response.Content.ReadAsStringAsync();
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("System.FormatException", html);
        Assert.DoesNotContain("lab_broname", html);
    }
}
