/*
 * The load handler is empty, so admin_main.aspx renders only what its markup defines.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace calnetra
{
    public partial class admin_main : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
