/*
 * Drives the running site over HTTP and checks what it answers. It covers every page and handler
 * after sign-in, the captcha image and its redirect without a session, the JSON nav tree and menu,
 * the news search postback, and two upload handlers. Each test makes its own HttpClient, so
 * cookies and sessions never carry from one test to another. Expected titles, ids and counts
 * follow the rows already in the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Script.Serialization;
using Xunit;

namespace tests
{
    /// <summary>
    /// 通过运行中的网站:页面、登录、验证码、菜单、新闻查询与上传
    /// </summary>
    [Collection("site")]
    public class SiteTests
    {
        [Fact]
        public void EveryPageAndHandlerAnswersOnceSignedIn()
        {
            HttpClient client = Site.Client();
            Site.SignIn(client, "admin", "admin888");
            string src = Path.Combine(Site.Root, "src");
            // Pages are found on disk, so adding or removing an .aspx file changes the count of 22
            // checked next. The three handlers are added by name.
            string[] pages = Directory.GetFiles(src, "*.aspx", SearchOption.AllDirectories)
                .Concat(new[] { "calnetra/init.ashx", "calnetra/menu.ashx", "newmuban/getlist.ashx" }.Select(p => Path.Combine(src, p))).ToArray();
            Assert.Equal(22, pages.Length);
            foreach (string page in pages)
            {
                // Cutting the src prefix and its separator off the file path leaves the URL path.
                HttpResponseMessage response = client.GetAsync(Site.Url + page.Substring(src.Length + 1)).Result;
                Assert.True(response.StatusCode == HttpStatusCode.OK, page + ": " + response.StatusCode);
            }
        }

        [Fact]
        public void SignInWithTheRightPasswordOpensTheCaptcha()
        {
            HttpClient client = Site.Client();
            HttpResponseMessage response = Site.SignIn(client, "admin", "admin888");
            // A correct sign-in answers 302 to admin_main.aspx instead of rendering a page.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/calnetra/admin_main.aspx", response.Headers.Location.ToString());
            HttpResponseMessage first = client.GetAsync(Site.Url + "library/code.aspx").Result;
            Assert.Equal("image/png", first.Content.Headers.ContentType.MediaType);
            byte[] png = first.Content.ReadAsByteArrayAsync().Result;
            // The captcha must start with the PNG signature bytes.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());
            // Two fetches in one session must give different images.
            Assert.NotEqual(png, client.GetByteArrayAsync(Site.Url + "library/code.aspx").Result);
        }

        [Theory]
        [InlineData("admin", "wrong")]
        [InlineData("", "")]
        public void SignInThatFailsStaysOnTheFormAndTheCaptchaSendsBack(string account, string password)
        {
            HttpClient client = Site.Client();
            // A failed sign-in re-renders the form with 200. Without a signed-in session the
            // captcha redirects back to the sign-in page.
            Assert.Equal(HttpStatusCode.OK, Site.SignIn(client, account, password).StatusCode);
            HttpResponseMessage captcha = client.GetAsync(Site.Url + "library/code.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, captcha.StatusCode);
            Assert.EndsWith("/calnetra/Default.aspx", captcha.Headers.Location.ToString());
        }

        [Fact]
        public void InitAnswersTheNavTreeFromTheMenuTable()
        {
            string json = Site.Client().GetStringAsync(Site.Url + "calnetra/init.ashx").Result;
            // init.ashx must answer a list with exactly one root node, or Single throws.
            calnetra.init.treeNode root = new JavaScriptSerializer().Deserialize<List<calnetra.init.treeNode>>(json).Single();
            Assert.Equal("教学秘书", root.title);
            Assert.Equal(new[] { "首页", "考核管理", "系统管理" }, root.child.Select(n => n.title));
            Assert.Equal("app/indexmain.aspx", root.child[0].href);
            // 考核管理, which has children, answers the placeholder href, while its second child keeps
            // a real page path.
            Assert.Equal("javascript:void(0)", root.child[1].href);
            Assert.Equal("kaohe/huizong_leiji.aspx", root.child[1].child[1].href);
        }

        [Fact]
        public void MenuAnswersTheWholeTree()
        {
            string json = Site.Client().GetStringAsync(Site.Url + "calnetra/menu.ashx").Result;
            List<calnetra.menu.treeNode> tree = new JavaScriptSerializer().Deserialize<List<calnetra.menu.treeNode>>(json);
            // menu.ashx lists the roots 1, 2 and 6. A root without children still carries an empty
            // children list.
            Assert.Equal(new[] { 1, 2, 6 }, tree.Select(n => n.id));
            Assert.Equal(new[] { "数据库", "新闻" }, tree[2].children.Select(n => n.title));
            Assert.Equal("tab.aspx", tree[2].children[1].url);
            Assert.Empty(tree[0].children);
        }

        [Fact]
        public void TabSearchListsTheCategorysNews()
        {
            // The postback sends the search box text together with the button's name and value, so
            // the page handles it as a click on ButtonSel.
            string found = Site.PostBack(Site.Client(), "calnetra/tab.aspx", new Dictionary<string, string> { { "TextBox1", "通知" }, { "ButtonSel", "查询" } }).Content.ReadAsStringAsync().Result;
            Assert.Contains("开学通知", found);
            Assert.Contains("期末考试安排", found);
            Assert.DoesNotContain("教学检查简报", found);
            string none = Site.PostBack(Site.Client(), "calnetra/tab.aspx", new Dictionary<string, string> { { "TextBox1", "无此类" }, { "ButtonSel", "查询" } }).Content.ReadAsStringAsync().Result;
            // An unknown category renders no table cells at all.
            Assert.DoesNotContain("<td>", none);
        }

        private static string Post(string handler, string fileName, byte[] data)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            // The data goes as a multipart field named file, with the given client-side file name.
            form.Add(new ByteArrayContent(data), "file", fileName);
            return Site.Client().PostAsync(Site.Url + handler, form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void UppicSavesAPictureAndRefusesOtherFiles()
        {
            byte[] png = { 0x89, 0x50, 0x4E, 0x47 };
            // A Windows-style path is sent as the name. The saved url ends in just pic.png, and
            // the bytes on disk under src/upload/userphoto must match.
            Dictionary<string, object> saved = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Post("calnetra/api/uppic.ashx", "C:\\photos\\pic.png", png));
            Assert.Equal(1, saved["code"]);
            Assert.EndsWith("pic.png", (string)saved["url"]);
            Assert.Equal(png, File.ReadAllBytes(Path.Combine(Site.Root, "src/upload/userphoto", (string)saved["url"])));
            Assert.Contains("\"code\":0", Post("calnetra/api/uppic.ashx", "a.txt", new byte[] { 1 }));
            // A non-picture extension answers code 0 and a name containing < answers -1, so the
            // two refusals can be told apart.
            Assert.Contains("\"code\":-1", Post("calnetra/api/uppic.ashx", "a<b.png", png));
        }

        [Fact]
        public void UploadAnswersTheUrlOrTheMessage()
        {
            string url = Post("onlineTest/manage/upload.ashx", "a.txt", new byte[] { 65 });
            // Uploads land in a folder named by today's date in yyyyMMdd form.
            string day = DateTime.Now.ToString("yyyyMMdd");
            Assert.StartsWith("/manage/uploadfile/ajax/" + day + "/", url);
            // The returned url is fetched through the site to check that the saved bytes are
            // served back.
            Assert.Equal("A", Site.Client().GetStringAsync(Site.Url + url.Substring(1)).Result);
            // .exe and .html are both refused with the same message text.
            Assert.Equal("上传文件扩展名是不允许的扩展名", Post("onlineTest/manage/upload.ashx", "a.exe", new byte[] { 65 }));
            Assert.Equal("上传文件扩展名是不允许的扩展名", Post("onlineTest/manage/upload.ashx", "a.html", new byte[] { 65 }));
        }
    }
}
