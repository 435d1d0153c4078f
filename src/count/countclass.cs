/*
 * Tracks visitors with one row per visit in the onlineips table and a running total in fangwen,
 * all through SqlHelper. delonline adds a row for the current client and increments the total;
 * uponline and delout delete guest rows and named rows older than one minute. online counts
 * whatever rows remain, and sqlonline compares that count with the configured limit and ends the
 * response when it is exceeded. islogin checks onlineips for a name, and GetOSNameByUserAgent is a
 * standalone lookup on the User-Agent string.
 */
using System;
using System.Linq;
using System.Web;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Web.Configuration;

/// <summary>
/// count 的摘要说明
/// </summary>
namespace count
{
    public class countclass
    {
        /// <summary>
        /// Overwritten on every sqlonline call; a missing "onlinenum" setting converts to 0, so any
        /// counted row then exceeds the limit.
        /// </summary>
        private static int num = 20;
        #region sqlonline()
        /// <summary>
        /// 在线人数控制系统--最大人数限制
        /// </summary>
        public static void sqlonline()
        {
            num = Convert.ToInt32(WebConfigurationManager.AppSettings["onlinenum"]);//最大在线人数

            string result = online();//调用自定义函数获取在线人数
            int current;
            // A count that fails to parse leaves current at 0, which never blocks.
            int.TryParse(result, out current);
            // Strictly greater: with a limit of 20, the 21st row triggers the alert.
            if (current > num)
            {
                HttpContext.Current.Response.Write("<script language='javascript'>alert('人数已满，请稍候再操作！！');</script>");
                // Ends the page after the alert script is written, so no further page output
                // follows.
                HttpContext.Current.Response.End();
                return;
            }
        }
        #endregion

        #region uponline()
        /// <summary>
        /// 在线人数控制系统－－－－－－------删除在线游客离线记录
        /// </summary>
        public static void uponline()
        {
            DateTime nowTime = DateTime.Now;//获取现在的时间  
            DateTime yestime = nowTime.AddMinutes(-1.0);//把现在的时间减去一分钟 
            // An empty names value marks a guest row; with the current time at 10:05:30, guest
            // rows stamped before 10:04:30 are removed.
            SqlHelper.ExecuteSql("DELETE FROM [onlineips] WHERE [names] = '' AND [shijian] < @yestime", new SqlParameter[] { new SqlParameter("@yestime", yestime) });
        }
        #endregion

        #region delout()
        /// <summary>
        ///  在线人数控制系统－－－－－－删除在线超时用户的记录
        /// </summary>
        public static void delout()
        {
            DateTime nowTime = DateTime.Now;//获取现在的时间  
            DateTime yestime = nowTime.AddMinutes(-1.0);//把现在的时间减去一分钟 
            // Same one-minute cutoff as uponline, but for rows carrying an account name.
            SqlHelper.ExecuteSql("DELETE FROM [onlineips] WHERE [names] <> '' AND [shijian] < @yestime", new SqlParameter[] { new SqlParameter("@yestime", yestime) });
        }

        #endregion

        #region delonline()
        /// <summary>
        /// 在线人数控制系统－－－－－－插入当前客户端上线记录
        /// </summary>
        public static void delonline()
        {
            HttpContext context = HttpContext.Current;
            // Convert.ToString of a null session value yields an empty string, so guest rows store
            // '' and match the names = '' filters used elsewhere.
            SqlParameter[] parm = {
                new SqlParameter("@ip", teldatec.check.getip()),
                new SqlParameter("@names", Convert.ToString(context.Session == null ? null : context.Session["account"])),//游客为空
                new SqlParameter("@shijian", DateTime.Now) };
            //记录上线并累计访问人数
            SqlHelper.ExecuteUpdate("INSERT INTO [onlineips] ([ip], [names], [shijian]) VALUES (@ip, @names, @shijian); UPDATE [fangwen] SET [num] = [num] + 1", parm);
        }
        #endregion

        #region online()
        /// <summary>
        /// 在线人数控制系统--查看在线总人数
        /// </summary>
        /// <returns>string类型的在线总人数</returns>
        public static string online() 
        {
            return SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM [onlineips]").ToString();
        }

        #endregion

        #region counter()
        /// <summary>
        /// 访问人数
        /// </summary>
        /// <returns>总的访问人数</returns>
        public static string counter()
        {
            return SqlHelper.ExecuteScalar("SELECT [num] FROM [fangwen]").ToString();
        }
        #endregion

        #region tmyconn()
        /// <summary>
        /// 在线人数控制系统－－－－清除数据库连接池的自定义函数
        /// </summary>
        private static void tmyconn()
        {
        }
        #endregion

        #region islogin()
        /// <summary>
        /// 判断用户是否已经登陆
        /// </summary>
        /// <returns>true:用户已登陆；false：用户未登陆</returns>
        public static bool islogin(string username)
        {
            // Apostrophes are doubled so the name stays inside the SQL literal; a null name
            // becomes '' and so matches guest rows.
            int result = Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM [onlineips] WHERE [names] = '" + (username ?? "").Replace("'", "''") + "'"));
            // Returns true when a row in onlineips has this name.
            return result > 0;
        }
        #endregion

        #region GetOSNameByUserAgent()
        /// <summary>
        /// 获取客户端操作系统
        /// </summary>
        /// <param name="userAgent"></param>
        /// <returns>string类型的操作系统名称以及版本</returns>
        public static string GetOSNameByUserAgent(string userAgent)
        {
            string osVersion = "未知";

             // First match wins, and Contains is case-sensitive, so only the case variants listed
             // for unix and linux are caught; an agent matching none keeps the default "未知". A
             // null userAgent throws here.
             if (userAgent.Contains("NT 6.0"))
            {
                osVersion = "Win 2008";
            }
            else if (userAgent.Contains("NT 6.1"))
            {
                osVersion = "Win 7";
            }
            else
            if (userAgent.Contains("NT 5.1"))
            {
                osVersion = "Win XP";
            }
            else if (userAgent.Contains("NT 6.3"))
            {
                osVersion = "Win 8.1";
            }
            else
                if (userAgent.Contains("NT 6.2"))
            {
                osVersion = "Win 8.0";
            }
                else
            if (userAgent.Contains("NT 10.0"))
            {
                osVersion = "Win 10";
            }
                else
                    if (userAgent.Contains("NT 5.2"))
            {
                osVersion = "Win 2003";
            }
                    else
            if (userAgent.Contains("NT 5.0"))
            {
                osVersion = "Win 2000";
            }
                    else
                    if (userAgent.Contains("NT 4.0"))
            {
                osVersion = "Win NT4.0";
            }
                        else if (userAgent.Contains("NT 98"))
            {
                osVersion = "Win 98";
            }
                        else
                        if (userAgent.Contains("unix") || userAgent.Contains("UNIX"))
            {
                osVersion = "UNIX";
            }
                        else
                        if (userAgent.Contains("linux") || userAgent.Contains("Linux"))
            {
                osVersion = "Linux";
            }
                        else
                        if (userAgent.Contains("SunOS"))
            {
                osVersion = "SunOS";
            }
                        else
                        if (userAgent.Contains("BSD"))
            {
                osVersion = "BSD";
            }
            return osVersion;

        }
        #endregion

    }
}
