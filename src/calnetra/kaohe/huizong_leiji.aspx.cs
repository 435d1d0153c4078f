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
        /// <summary>
        /// Both static methods take the ids and both dates as plain strings, so no type or range
        /// check happens before their bodies.
        /// </summary>
        public static string sumjunfen(string fanganid, string userid, string shijian1, string shijian2)
        {
            return null;
        }
        public static string sumzongfen(string fanganid, string userid, string shijian1, string shijian2)
        {
            return null;
        }
    }
}
