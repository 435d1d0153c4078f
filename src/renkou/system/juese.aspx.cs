/*
 * Expands comma-separated role ids into those roles plus all of their descendants, using the
 * id/pid pairs read from the juese table in a single query.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
		/// ids 中的角色及其所有下级角色的 id,以逗号分隔
		/// </summary>
		public String childrenid(string ids)
		{
			DataTable dt = SqlHelper.dataTable("SELECT [id], [pid] FROM [juese]");
			List<string> list = new List<string>(ids.Split(','));
			// The loop reads list.Count on each pass, so children added to the list are scanned
			// for their own children in turn, and the Contains check skips repeats and stops
			// cycles. With rows 2→1 and 3→2, the input "1" gives "1,2,3".
			for (int i = 0; i < list.Count; i++)
			{
				foreach (DataRow dr in dt.Rows)
				{
					if (dr["pid"].ToString() == list[i] && !list.Contains(dr["id"].ToString()))
					{
						list.Add(dr["id"].ToString());
					}
				}
			}
			return String.Join(",", list);

		}
   
	}
}
