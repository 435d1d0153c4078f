/*
 * When ButtonSel is clicked, the page shows in GridView1 the news rows whose fenlei exactly equals
 * the text typed in TextBox1.
 */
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



        /// <summary>
        /// 类别为fenlei的新闻
        /// </summary>
        public DataTable tabnews(string fenlei)
        {
            // The text is passed as the @fenlei parameter rather than spliced into the SQL, and
            // the results are ordered by id.
            return SqlHelper.dataTable("SELECT [id], [title], [fenlei] FROM [news] WHERE [fenlei] = @fenlei ORDER BY [id]", new SqlParameter[] { new SqlParameter("@fenlei", fenlei) });
        }

        protected void ButtonSel_Click(object sender, EventArgs e)
        {
            // If no row matches, the grid is bound to an empty table.
            GridView1.DataSource = tabnews(TextBox1.Text);
            GridView1.DataBind();
        }
    }
}
