/*
 * Code-behind for a page whose Page_Load handler is empty, adding no server logic.
 */
namespace calnetra.app
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class self : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
