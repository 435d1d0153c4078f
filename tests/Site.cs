/*
 * Provides the shared fixture for every test collection. One Site starts the whole web stack
 * through a shell script, waits until the sign-in page answers, and kills the process on dispose.
 * It also sets AppDomain data so code called inside the test process can build an HttpContext
 * rooted at src. It offers HTTP helpers that sign in or replay a WebForms postback. Parallel test
 * runs are switched off for the assembly, so HttpContext.Current and database rows are never
 * shared by tests running at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// 用 README 的启动命令(start.sh)起整个网站:SQL Server 替身、ASP.NET 与 nginx;测试结束时停止
    /// </summary>
    public class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:8080/";
        /// <summary>
        /// The folder four levels above the test binaries is taken as the root holding src and
        /// start.sh.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private readonly Process process;

        public Site()
        {
            //进程内的调用与网站一样读 src/web.config
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Path.Combine(Root, "src") + "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            Request();
            process = Process.Start(new ProcessStartInfo("bash", "start.sh --no-build") { WorkingDirectory = Root, UseShellExecute = false });
            // Polls once a second for up to 120 tries. Connection failures surface from .Result as
            // AggregateException and are ignored until the timeout.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (Client().GetAsync(Url + "calnetra/Default.aspx").Result.StatusCode == HttpStatusCode.OK)
                    {
                        return;
                    }
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(1000);
            }
            throw new TimeoutException("网站没有启动");
        }

        public void Dispose()
        {
            // Sends the default kill signal to the script's process and waits for kill itself to
            // exit.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
        }

        public static HttpClient Client()
        {
            // Redirects are not followed, so tests can see 302 responses. Each client gets its own
            // cookie jar, keeping sessions apart.
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        }

        /// <summary>
        /// 打开页面,带着它的隐藏字段(__VIEWSTATE 等)回发 fields
        /// </summary>
        public static HttpResponseMessage PostBack(HttpClient client, string page, Dictionary<string, string> fields)
        {
            string html = client.GetStringAsync(Url + page).Result;
            // The pattern requires the attributes in the order type, name, id, value; hidden
            // fields written any other way are not copied.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                // A hidden value overwrites a caller's field of the same name.
                fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            return client.PostAsync(Url + page, new FormUrlEncodedContent(fields)).Result;
        }

        public static HttpResponseMessage SignIn(HttpClient client, string account, string password)
        {
            return PostBack(client, "calnetra/Default.aspx", new Dictionary<string, string> { { "account", account }, { "password", password } });
        }

        /// <summary>
        /// 测试进程内的一个请求,来自 127.0.0.1;网站的设置来自 src/web.config
        /// </summary>
        public static StringWriter Request()
        {
            StringWriter output = new StringWriter();
            HttpContext.Current = new HttpContext(new WorkerRequest(output));
            HttpContext.Current.ApplicationInstance = new HttpApplication();
            return output;
        }
    }

    /// <summary>
    /// 进程内的请求:虚拟路径映射到 src/(没有 ASP.NET 主机时 SimpleWorkerRequest 不能映射)
    /// </summary>
    public class WorkerRequest : SimpleWorkerRequest
    {
        public WorkerRequest(TextWriter output) : base("/", Path.Combine(Site.Root, "src"), "Default.aspx", "", output)
        {
        }

        public override string MapPath(string virtualPath)
        {
            // Leading slashes are trimmed so Path.Combine does not treat the virtual path as
            // rooted.
            return Path.Combine(Site.Root, "src", virtualPath.TrimStart('/'));
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
