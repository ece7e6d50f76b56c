using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CaldaLor;
using CaldaLor.Model;
using FangPage.Data;
using FangPage.WMS.Model;
using Xunit;

//页面经 README 的方式启动的站点访问，模板调用在进程内进行
public class GuestBookTests
{
    /// <summary>
    /// Points DataDirectory at the site's App_Data so in-process DbHelper calls use the same
    /// guestbook.db as the pages. If the site does not answer, runs start.sh and retries once a
    /// second. The 61st failure is not caught, so every test then fails with the type initializer.
    /// </summary>
    static GuestBookTests()
    {
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(root, "web", "App_Data"));
        try { Http("guestbooklist.aspx"); }
        catch (WebException)
        {
            Process.Start("sh", root + "/start.sh").WaitForExit();
            for (int i = 0; ; i++)
            {
                try { Http("guestbooklist.aspx"); return; }
                catch (WebException) when (i < 60) { System.Threading.Thread.Sleep(1000); }
            }
        }
    }

    //返回状态码与页面内容
    static string Http(string url, string form = null)
    {
        var req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:8080/" + url);
        // Keeps a 302 as the returned status, which the delete test checks.
        req.AllowAutoRedirect = false;
        if (form != null)
        {
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            byte[] data = Encoding.UTF8.GetBytes(form);
            using (var s = req.GetRequestStream()) s.Write(data, 0, data.Length);
        }
        using (var res = (HttpWebResponse)req.GetResponse())
        using (var reader = new StreamReader(res.GetResponseStream()))
            return (int)res.StatusCode + "\n" + reader.ReadToEnd();
    }

    static int Sort(int parentid)
    {
        return DbHelper.ExecuteInsert(new SortInfo { parentid = parentid, name = "栏目" + parentid });
    }

    static int Message(int sortid, int status, string title, int minute)
    {
        // A larger minute means a newer message, so the minute sets the expected newest-first
        // order.
        DateTime time = new DateTime(2020, 1, 1).AddMinutes(minute);
        return DbHelper.ExecuteInsert(new GuestBookInfo { sortid = sortid, status = status, title = title, postdatetime = time, replydatetime = time });
    }

    static int[] Ids(int sortid)
    {
        return DbHelper.ExecuteList<GuestBookInfo>(100, DbHelper.MakeAndWhere("sortid", sortid)).Select(m => m.id).ToArray();
    }

    [Fact]
    public void PostStoresPendingMessageUnderQuerySortid()
    {
        int s = Sort(0);
        // Form sortid is s+1 and form status is 1. The assert below expects sortid s and status 0,
        // so the query sortid wins and a post always starts pending.
        string page = Http("guestbookpost.aspx?sortid=" + s, $"name=n&title=post-{s}-&content=c&sortid={s + 1}&status=1");
        Assert.Contains("留言已收到，审核后显示。", page);
        // The title embeds the new sort id, so it is unique in the shared database. A limit of 2
        // lets Single catch a duplicate.
        GuestBookInfo m = DbHelper.ExecuteList<GuestBookInfo>(2, DbHelper.MakeAndWhere("title", $"post-{s}-")).Single();
        Assert.Equal(new object[] { s, 0, "", "n", "c" }, new object[] { m.sortid, m.status, m.reply, m.name, m.content });
        Assert.DoesNotContain($"post-{s}-", Http("guestbooklist.aspx?sortid=" + s));
    }

    [Fact]
    public void ListShowsApprovedMessagesOfCategoryTreeNewestFirstByPage()
    {
        // b is a child of a, and c is unrelated. Approved in a's tree, newest first: new(3),
        // mid(2), old(1). With pagesize 2 that gives page 1 = new, mid and page 2 = old.
        int a = Sort(0), b = Sort(a), c = Sort(0);
        Message(a, 1, $"old-{a}-", 1);
        Message(b, 1, $"new-{a}-", 3);
        Message(a, 1, $"mid-{a}-", 2);
        Message(a, 0, $"pending-{a}-", 4);
        Message(c, 1, $"other-{a}-", 5);
        string page1 = Http($"guestbooklist.aspx?sortid={a}&pageindex=1&pagesize=2");
        // Passes only if both titles appear, with new before mid. A missing mid gives -1.
        Assert.InRange(page1.IndexOf($"new-{a}-"), 0, page1.IndexOf($"mid-{a}-"));
        Assert.Contains($"sortid={a}&amp;pageindex=2&amp;pagesize=2", page1);
        foreach (string t in new[] { "old", "pending", "other" }) Assert.DoesNotContain($"{t}-{a}-", page1);
        string page2 = Http($"guestbooklist.aspx?sortid={a}&pageindex=2&pagesize=2");
        Assert.Contains($"old-{a}-", page2);
        Assert.DoesNotContain($"mid-{a}-", page2);
        // With no sortid every category is listed. The large pagesize keeps this message on page 1
        // despite rows left by earlier runs.
        string all = Http("guestbooklist.aspx?pagesize=100000");
        Assert.Contains($"other-{a}-", all);
        Assert.DoesNotContain($"pending-{a}-", all);
    }

    [Fact]
    public void ManageListsTreeAndDeletesCheckedIds()
    {
        int a = Sort(0), b = Sort(a);
        int p = Message(a, 0, $"p-{a}-", 1), q = Message(b, 1, $"q-{a}-", 2), r = Message(a, 0, $"r-{a}-", 3);
        string page = Http("guestbookmanage.aspx?sortid=" + a);
        Assert.Contains($"q-{a}-", page);
        Assert.Contains($"name=\"chkid\" value=\"{p}\"", page);
        Assert.Contains($"guestbookadd.aspx?id={q}", page);
        Assert.Contains("待审核", page);
        Assert.Contains("已审核", page);
        // The non-numeric entry means nothing is deleted, not even p.
        Http("guestbookmanage.aspx?sortid=" + a, $"chkid={p},x");
        Assert.Equal(new[] { p, r }, Ids(a));
        // Repeated chkid fields arrive comma-joined, so p and q are both deleted.
        Assert.StartsWith("302", Http("guestbookmanage.aspx?sortid=" + a, $"chkid={p}&chkid={q}"));
        Assert.Equal(new[] { r }, Ids(a));
        Assert.Empty(Ids(b));
        Assert.Contains("该栏目已不存在。", Http("guestbookmanage.aspx?sortid=" + int.MaxValue));
    }

    [Fact]
    public void ReplyWithStatusOneSavesAndPublishes()
    {
        int a = Sort(0);
        int id = Message(a, 0, $"ask-{a}-", 1);
        Assert.Contains("value=\"0\" selected", Http("guestbookadd.aspx?id=" + id));
        Http("guestbookadd.aspx?id=" + id, $"reply=answer-{a}-&status=1");
        GuestBookInfo m = DbHelper.ExecuteModel<GuestBookInfo>(id);
        Assert.Equal(new object[] { $"answer-{a}-", 1 }, new object[] { m.reply, m.status });
        // The site and the test share the machine clock.
        Assert.True(m.replydatetime > DateTime.Now.AddMinutes(-5));
        Assert.Contains($"answer-{a}-", Http("guestbooklist.aspx?sortid=" + a));
        Assert.Contains("对不起，该信息已不存在。", Http("guestbookadd.aspx?id=" + int.MaxValue));
    }

    [Fact]
    public void TemplateCallsReturnNewestApprovedOfCategoryTree()
    {
        int a = Sort(0), b = Sort(a);
        Message(a, 1, "1", 1);
        Message(b, 1, "3", 3);
        Message(a, 1, "2", 2);
        Message(a, 0, "4", 4);
        Message(Sort(0), 1, "5", 5);
        // "4" is pending and "5" is outside a's tree. Only the first two by count are returned.
        Assert.Equal(new[] { "3", "2" }, GuestBook.GetGuestBookList(2, a).Select(m => m.title));
        Assert.Equal(new[] { "3", "2", "1" }, GuestBookBll.GetGuestBookList(10, a).Select(m => m.title));
        Assert.Empty(GuestBook.GetGuestBookList(10, int.MaxValue));
    }
}
