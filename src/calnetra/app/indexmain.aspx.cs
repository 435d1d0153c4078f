/*
 * Code-behind for a page whose Page_Load handler is empty, adding no server logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace calnetra.app
{
    public partial class indexmain : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
