/*
 * Exercises the data helpers against the database the site fixture starts. The tests cover
 * SqlHelper's query, paging, scalar and transaction calls, count.countclass's visitor bookkeeping
 * in onlineips, and assorted helpers in teldatec.check, the summary sums, role children and
 * MyUpload. All three classes join the "site" collection, so they share one Site and never run at
 * the same time. Tests that call code reading HttpContext.Current first build an in-process
 * request with Site.Request. Expected counts and titles follow rows already present in the
 * database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using count;
using Xunit;

namespace tests
{
    /// <summary>
    /// SqlHelper 通过 SQL Server 替身
    /// </summary>
    [Collection("site")]
    public class SqlHelperTests
    {
        [Fact]
        public void QueriesFillEveryShape()
        {
            const string roots = "SELECT [id], [title] FROM [caidan] WHERE [pid] = 0 ORDER BY [id]";
            // caidan holds three root rows with pid 0. dataSet must return those same rows as its
            // first table.
            Assert.Equal(3, SqlHelper.dataTable(roots).Rows.Count);
            Assert.Equal(3, SqlHelper.dataSet(roots).Tables[0].Rows.Count);
            // With the roots at ids 1, 2 and 6, arguments 1 and 2 must give ids 2 and 6. So the
            // first argument is a zero-based row offset and the second is a row count.
            DataView page = SqlHelper.dataView(roots, 1, 2);
            Assert.Equal(new object[] { 2, 6 }, page.Cast<DataRowView>().Select(r => r["id"]));
            Assert.Equal("方案添加", SqlHelper.GetDataRow("SELECT [title] FROM [caidan] WHERE [id] = 3")["title"]);
            // A query with no rows gives null from GetDataRow and false from chkExist, not an
            // exception.
            Assert.Null(SqlHelper.GetDataRow("SELECT [title] FROM [caidan] WHERE [id] = 99"));
            Assert.False(SqlHelper.chkExist("SELECT [title] FROM [caidan] WHERE [id] = 99"));
            // The boxed COUNT result is compared with the int 8, so ExecuteScalar must hand back
            // an int, not a long.
            Assert.Equal(8, SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM [caidan]"));
            SqlDataReader sdr = SqlHelper.dataReader("SELECT [title] FROM [caidan] WHERE [pid] = @pid", new[] { new SqlParameter("@pid", 6) });
            Assert.True(sdr.Read());
            Assert.Equal("数据库", sdr.GetString(0));
            // closeDataReader takes the reader by ref and must leave the caller's variable null.
            SqlHelper.closeDataReader(ref sdr);
            Assert.Null(sdr);
        }

        [Fact]
        public void AParameterisedInsertIsSeenByTheNextQuery()
        {
            // The title holds an apostrophe and non-ASCII text. Reading it back unchanged checks
            // the parameter's round trip through the next query.
            SqlHelper.ExecuteSql("INSERT INTO [news] ([id], [title], [fenlei]) VALUES (@id, @title, @fenlei)",
                new[] { new SqlParameter("@id", 100), new SqlParameter("@title", "it's 新"), new SqlParameter("@fenlei", "ceshi") });
            Assert.Equal("it's 新", SqlHelper.dataTable("SELECT [title] FROM [news] WHERE [id] = @id", new[] { new SqlParameter("@id", 100) }).Rows[0][0]);
        }

        [Fact]
        public void ExecuteUpdateCommitsOrLeavesNothingBehind()
        {
            // Both statements in one batch commit, so ids 101 and 102 exist afterwards.
            Assert.True(SqlHelper.ExecuteUpdate("INSERT INTO [news] ([id], [fenlei]) VALUES (101, 'ceshi'); INSERT INTO [news] ([id], [fenlei]) VALUES (102, 'ceshi')"));
            // The second statement names a missing table, so ExecuteUpdate returns false and the
            // insert of 103 must not persist. The count on the next line therefore stays 2.
            Assert.False(SqlHelper.ExecuteUpdate("INSERT INTO [news] ([id], [fenlei]) VALUES (@id, 'ceshi'); INSERT INTO [nosuch] VALUES (1)", new[] { new SqlParameter("@id", 103) }));
            Assert.Equal(2, SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM [news] WHERE [id] IN (101, 102, 103)"));
        }

        [Fact]
        public void ASqlErrorSurfaces()
        {
            // ExecuteScalar lets the SqlException propagate, while ExecuteNonQuery reports failure
            // as false and accepts a null parameter array.
            Assert.Throws<SqlException>(() => SqlHelper.ExecuteScalar("SELECT * FROM [nosuch]"));
            Assert.False(SqlHelper.ExecuteNonQuery("DELETE FROM [nosuch]", null));
            Assert.True(SqlHelper.ExecuteNonQuery("DELETE FROM [news] WHERE [id] = @id", new[] { new SqlParameter("@id", 0) }));
        }
    }

    /// <summary>
    /// 在线人数控制 count.countclass
    /// </summary>
    [Collection("site")]
    public class CountclassTests
    {
        /// <summary>
        /// xUnit builds this class anew for every test, so each test starts with an empty onlineips
        /// table.
        /// </summary>
        public CountclassTests()
        {
            SqlHelper.ExecuteSql("DELETE FROM [onlineips]");
        }

        private static void Record(string names, int minutesAgo)
        {
            SqlHelper.ExecuteSql("INSERT INTO [onlineips] ([ip], [names], [shijian]) VALUES ('127.0.0.1', @names, @shijian)",
                new[] { new SqlParameter("@names", names), new SqlParameter("@shijian", DateTime.Now.AddMinutes(-minutesAgo)) });
        }

        private static string[] Names()
        {
            // Ordering by shijian makes the expected arrays read from oldest to newest.
            return SqlHelper.dataTable("SELECT [names] FROM [onlineips] ORDER BY [shijian]").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void DelonlineIsCountedOnlineAndByTheCounter()
        {
            Site.Request();
            // counter answers a string. It is parsed so that the single increment from delonline
            // can be checked.
            int visits = int.Parse(countclass.counter());
            countclass.delonline();
            Assert.Equal("1", countclass.online());
            Assert.Equal((visits + 1).ToString(), countclass.counter());
            Assert.Equal("127.0.0.1", SqlHelper.GetDataRow("SELECT [ip] FROM [onlineips]")["ip"]);
        }

        [Fact]
        public void UponlineAndDeloutRemoveOnlyTheOldRecordsOfTheirKind()
        {
            Record("", 5);
            Record("zhangsan", 5);
            Record("", 0);
            Record("lisi", 0);
            // Of four records, uponline removes the five-minute-old one with an empty name and
            // delout removes the five-minute-old named one. Both fresh records survive.
            countclass.uponline();
            Assert.Equal(new[] { "zhangsan", "", "lisi" }, Names());
            countclass.delout();
            Assert.Equal(new[] { "", "lisi" }, Names());
        }

        [Fact]
        public void IsloginFindsARecordedName()
        {
            // The name contains an apostrophe, so islogin must find names containing quote
            // characters.
            Record("zhang'san", 0);
            Assert.True(countclass.islogin("zhang'san"));
            Assert.False(countclass.islogin("nobody"));
        }

        [Fact]
        public void SqlonlineStopsTheRequestOnceMoreThanOnlinenumAreOnline()
        {
            // Twenty fresh records equal the onlinenum setting of 20 read in CheckMembers, and
            // sqlonline still lets the request through silently. The twenty-first record makes it
            // write the full message.
            for (int i = 0; i < 20; i++)
            {
                Record("", 0);
            }
            StringWriter output = Site.Request();
            countclass.sqlonline();
            // Flushing pushes the buffered response into the writer returned by Site.Request so
            // its text can be read.
            HttpContext.Current.Response.Flush();
            Assert.Equal("", output.ToString());
            Record("", 0);
            // A new request gives a new, empty writer, so only the second call's output is
            // checked.
            output = Site.Request();
            countclass.sqlonline();
            HttpContext.Current.Response.Flush();
            Assert.Contains("人数已满", output.ToString());
        }

        [Theory]
        [InlineData("Mozilla/5.0 (Windows NT 10.0; Win64; x64)", "Win 10")]
        [InlineData("Mozilla/5.0 (Windows NT 6.1)", "Win 7")]
        [InlineData("Mozilla/5.0 (X11; Linux x86_64)", "Linux")]
        [InlineData("curl/8.0", "未知")]
        public void GetOSNameByUserAgentNamesTheSystem(string agent, string name)
        {
            Assert.Equal(name, countclass.GetOSNameByUserAgent(agent));
        }
    }

    /// <summary>
    /// teldatec.check、汇总、角色与上传类
    /// </summary>
    [Collection("site")]
    public class HelperTests
    {
        [Fact]
        public void CheckMembers()
        {
            Site.Request();
            // getip answers the address of the in-process request made just above.
            Assert.Equal("127.0.0.1", teldatec.check.getip());
            Assert.True(teldatec.check.IsForbidIP("10.0.0.1,127.0.0.1", "127.0.0.1"));
            // The forbidden list is comma-separated, and an address absent from it gives false.
            Assert.False(teldatec.check.IsForbidIP("10.0.0.1,127.0.0.1", "127.0.0.2"));
            Assert.Equal(3, teldatec.check.arrayNum("1,2,3"));
            // An empty string counts as zero items, not one.
            Assert.Equal(0, teldatec.check.arrayNum(""));
            Assert.Equal("20", teldatec.check.getseting("onlinenum"));
            DataTable dt = new DataTable();
            dt.Columns.Add("x", typeof(bool));
            dt.Rows.Add(true);
            dt.Rows.Add(false);
            dt.Rows.Add(true);
            // One CheckBoxField column is bound to three rows, two of them true. ischecked returns
            // 2, so it counts checked cells.
            GridView gr = new GridView { AutoGenerateColumns = false, DataSource = dt };
            gr.Columns.Add(new CheckBoxField { DataField = "x" });
            gr.DataBind();
            Assert.Equal(2, teldatec.check.ischecked(gr));
            CheckBoxList cb = new CheckBoxList();
            cb.Items.Add(new ListItem("a") { Selected = true });
            cb.Items.Add(new ListItem("b"));
            // One of the two items is selected, so cblchecked gives 1.
            Assert.Equal(1, teldatec.check.cblchecked(cb));
        }

        [Fact]
        public void SumsTakeInOnlyThePlansRowsBetweenTheDates()
        {
            Assert.Equal("85", calnetra.kaohe.huizong_leiji.sumjunfen("1", "1", "2026-03-01", "2026-03-31"));
            Assert.Equal("170", calnetra.kaohe.huizong_leiji.sumzongfen("1", "1", "2026-03-01", "2026-03-31"));
            // Widening the range from one month to the whole year raises the total from 170 to
            // 240. Rows outside the narrower range are therefore left out.
            Assert.Equal("240", calnetra.kaohe.huizong_leiji.sumzongfen("1", "1", "2026-01-01", "2026-12-31"));
        }

        [Fact]
        public void ChildrenidAddsEveryRoleBelow()
        {
            renkou.system.juese juese = new renkou.system.juese();
            // Role 1 yields itself followed by roles 2 and 3 below it. Role 4 has nothing below,
            // so only its own id comes back.
            Assert.Equal("1,2,3", juese.childrenid("1"));
            Assert.Equal("4", juese.childrenid("4"));
        }

        [Fact]
        public void MyUploadSavesAMatchingFileOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Dorlemex.MyUpload upload = new Dorlemex.MyUpload { SavePath = dir, Extension = ".txt", PostedFile = Posted("C:\\docs\\a.txt") };
            // Only the file name is kept from the client path. The file is saved under SavePath
            // and answered with a Tem/ prefix.
            Assert.Equal("Tem/a.txt", upload.Upload());
            Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "a.txt")));
            upload.PostedFile = Posted("b.jpg");
            // A .jpg against the .txt Extension is refused with "-1".
            Assert.Equal("-1", upload.Upload());
        }

        //HttpPostedFile 只能由 ASP.NET 建立,这里用 Mono 的内部构造函数
        private static HttpPostedFile Posted(string name)
        {
            ConstructorInfo ctor = typeof(HttpPostedFile).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(string), typeof(string), typeof(Stream), typeof(long), typeof(long) }, null);
            // The posted file wraps a one-byte stream that the test above reads back as "A".
            return (HttpPostedFile)ctor.Invoke(new object[] { name, "text/plain", new MemoryStream(new byte[] { 65 }), 0L, 1L });
        }
    }
}
