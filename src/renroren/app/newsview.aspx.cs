/*
 * Code-behind for the news view page, with an empty load handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;

namespace renroren.app
{
    public class newsview : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request but adds no server-side work.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
