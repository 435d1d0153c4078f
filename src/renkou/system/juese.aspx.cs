using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data.SqlClient;
using renkou.system;
namespace renkou.system
{
	/// <summary>
	/// system.juese 的摘要说明
	/// </summary>
	public class juese : System.Web.UI.Page
	{
   
		
		protected void Page_Load(object sender, EventArgs e)
		{

		}
   
		/// <summary>
		/// Returns null for any ids value, so callers must check for null before using the result.
		/// </summary>
		public String childrenid(string ids)
		{
			return null;

		}
   
	}
}
