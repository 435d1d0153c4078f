/*
 * Reads the data the navigation tree needs through SqlHelper: an account's role id from yonghu,
 * and the caidan menu rows under one parent id.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace calnetra
{
    /// <summary>
    /// initClass 的摘要说明:导航树所需的数据
    /// </summary>
    public class initClass
    {
        /// <summary>
        /// 账号的角色
        /// </summary>
        public string getRoles(object account)
        {
            DataTable dt = SqlHelper.dataTable("SELECT [roleid] FROM [yonghu] WHERE [account] = @account", new SqlParameter[] { new SqlParameter("@account", Convert.ToString(account)) });
            // An unknown account gives an empty string, never null. If several rows match, only
            // the first row's roleid is used.
            return dt.Rows.Count > 0 ? dt.Rows[0]["roleid"].ToString() : "";
        }

        /// <summary>
        /// pid 下的菜单
        /// </summary>
        public DataTable getCalnetraTable(int pid)
        {
            // Rows come back ordered by id. A pid with no children gives an empty table.
            return SqlHelper.dataTable("SELECT [id], [title], [herf], [icon] FROM [caidan] WHERE [pid] = @pid ORDER BY [id]", new SqlParameter[] { new SqlParameter("@pid", pid) });
        }
    }
}
