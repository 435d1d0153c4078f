using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace calnetra
{
    public partial class tab : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


        }



        public DataTable tabnews(string fenlei)
        {
            return null;
        }

        /// <summary>
        /// Runs after Page_Load, on the postback raised by the search button.
        /// </summary>
        protected void ButtonSel_Click(object sender, EventArgs e)
        {

        }
    }
}
