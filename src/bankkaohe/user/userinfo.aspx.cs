/*
 * Code-behind for a web page whose load handler does nothing.
 */
namespace bankkaohe.user
{
    public partial class userinfo : System.Web.UI.Page
    {





        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
