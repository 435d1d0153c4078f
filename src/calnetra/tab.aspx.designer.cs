namespace calnetra
{
    public partial class tab
    {
        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.Button ButtonSel;

        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
