/*
 * Static helpers for web pages. islogin and userlogin share Session["account"]: islogin redirects
 * to the login page unless userlogin has already stored the account there. Other helpers read the
 * client IP and match it against a ban list, count checked boxes in grid and list controls, count
 * comma-separated entries, and read appSettings values.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
namespace teldatec
{
    public class check
    {
        /// <summary>
        /// 未登录(Session 中没有 account)时转到登录页
        /// </summary>
        public static void islogin()
        {     
            if (HttpContext.Current.Session["account"] == null)
            {
                // Redirect ends the response by default, so the calling page stops here.
                HttpContext.Current.Response.Redirect("~/calnetra/Default.aspx");
            }
        }

        /// <summary>
        /// 用提交的账号和密码登录,成功时把账号存入 Session["account"]
        /// </summary>
        public static bool userlogin()
        {
            HttpContext context = HttpContext.Current;
            string account = context.Request.Form["account"];
            string password = context.Request.Form["password"];
            // Empty fields fail before any query runs.
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
            {
                return false;
            }
            SqlParameter[] parm = { new SqlParameter("@account", account), new SqlParameter("@password", password) };
            // Both values go in as parameters, and login succeeds only when a row matches both the
            // account and the password.
            if (SqlHelper.dataTable("SELECT [account] FROM [yonghu] WHERE [account] = @account AND [password] = @password", parm).Rows.Count == 0)
            {
                return false;
            }
            context.Session["account"] = account;
            return true;
        }

        /// <summary>
        /// 客户端的 IP 地址
        /// </summary>
        public static string getip()
        {
                return HttpContext.Current.Request.UserHostAddress;
        }

        /// <summary>
        /// ip 是否在以逗号分隔的禁止地址 Badip 之中
        /// </summary>
        public static bool IsForbidIP(string Badip, string ip)
        {
            // Each entry must match exactly and no spaces are trimmed, so "a, b" bans "a" but not
            // "b".
            return Array.IndexOf(Badip.Split(','), ip) != -1;
        }


        public static int ischecked(GridView gr)
        {
            int num = 0;
            foreach (GridViewRow row in gr.Rows)
            {
                foreach (TableCell cell in row.Cells)
                {
                    foreach (Control c in cell.Controls)
                    {
                        // Only checkboxes placed directly in a cell are counted, not ones nested
                        // inside other containers.
                        if (c is CheckBox && ((CheckBox)c).Checked)
                        {
                            num++;
                        }
                    }
                }
            }
            return num;
        }


        public static int cblchecked(CheckBoxList cb)
        {
            int num = 0;
            foreach (ListItem item in cb.Items)
            {
                if (item.Selected)
                {
                    num++;
                }
            }
            return num;



        }

        public static int arrayNum(string str)
        {
            // Empty entries are dropped, so "a,,b," counts 2 and "" counts 0.
            return str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }


        public static string getseting(string value)
        {
            // Returns null when the key is absent.
            return ConfigurationManager.AppSettings[value];
        }
    }

}
