/*
 * Code-behind page class whose load handler is empty, so no server-side logic runs here when the
 * page loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data.SqlClient;
using renkou.system;
using System.Data.OleDb;
using System.Web.Configuration;

namespace renkou.teaapp
{
    public class selfinfo : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
