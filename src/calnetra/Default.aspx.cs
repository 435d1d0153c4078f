/*
 * On a postback, the page asks teldatec.check.userlogin for a result and redirects to
 * admin_main.aspx when it returns true. Because of the &&, userlogin is called only on a postback,
 * so a first GET just renders the form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace calnetra
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //提交登录表单,登录成功进入后台
            if (IsPostBack && teldatec.check.userlogin())
            {
                Response.Redirect("admin_main.aspx");
            }
        }
    }
}
