/*
 * Returns a user's average or total fenshu for one fanganid between two shijian values; each
 * public wrapper picks the SQL aggregate and hands off to sumfen's single query, while Page_Load
 * is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using System.Data.SqlClient;

namespace calnetra.kaohe
{
    public class huizong_leiji : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public static string sumjunfen(string fanganid, string userid, string shijian1, string shijian2)
        {
            return sumfen("AVG", fanganid, userid, shijian1, shijian2);
        }
        public static string sumzongfen(string fanganid, string userid, string shijian1, string shijian2)
        {
            return sumfen("SUM", fanganid, userid, shijian1, shijian2);
        }
        //用户在方案中两日期之间得分的平均分或总分
        private static string sumfen(string fun, string fanganid, string userid, string shijian1, string shijian2)
        {
            // The four filter values are bound as parameters, but the aggregate name is spliced
            // into the SQL text because SQL cannot take a function name as a parameter.
            SqlParameter[] parm = {
                new SqlParameter("@fanganid", fanganid), new SqlParameter("@userid", userid),
                new SqlParameter("@shijian1", shijian1), new SqlParameter("@shijian2", shijian2) };
            // BETWEEN includes both endpoints, and when no rows match, AVG and SUM give NULL
            // rather than zero in the single result cell.
            return SqlHelper.dataTable("SELECT " + fun + "([fenshu]) FROM [defen] WHERE [fanganid] = @fanganid AND [userid] = @userid AND [shijian] BETWEEN @shijian1 AND @shijian2", parm).Rows[0][0].ToString();
        }
    }
}
