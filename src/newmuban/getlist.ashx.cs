/*
 * An HTTP handler whose request method writes nothing to the response.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Web.Script.Serialization;
namespace newmuban
{
    /// <summary>
    /// getlist 的摘要说明
    /// </summary>
    public class getlist : IHttpHandler
    {

        /// <summary>
        /// Leaves the response untouched, so callers get no content from this handler.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {

        }

        public bool IsReusable
        {
            get
            {
                // True lets ASP.NET reuse one instance across requests, which works since the
                // class keeps no per-request fields.
                return true;
            }
        }
    }
}
