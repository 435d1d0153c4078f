/*
 * Serves the navigation menu tree as JSON. ProcessRequest reads the session account, getNodeList
 * builds a tree of treeNode objects from rows returned by initClass.getCalnetraTable, and
 * JavaScriptSerializer turns the list into the response body. The tree starts from parent id 0,
 * puts the top-level rows under one fixed root node, and fetches each row's children by that row's
 * id. IRequiresSessionState is what makes context.Session available to the handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.SessionState;
namespace calnetra
{
    /// <summary>
    /// init 的摘要说明
    /// </summary>
    public class init : IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            // Parent id 0 selects the top-level menu rows; when there are none the list stays
            // empty and the response is the JSON text [].
            List<treeNode> nodeList = getNodeList(0, context.Session["account"]);
            String json = new JavaScriptSerializer().Serialize(nodeList);
            context.Response.Write(json);
        }
        //初始化树型菜单结构
        private static List<treeNode> getNodeList(int pid, Object account)
        {
            initClass _initClass = new initClass();
            String strRoleid = _initClass.getRoles(account);
            List<init.treeNode> _List = new List<treeNode>();
            /*菜单系统*/

            /*菜单1*/
            init.treeNode calnetra = new init.treeNode();
            DataTable dt_calnetra = _initClass.getCalnetraTable(pid);
            // The root node is added only when top-level rows exist, so an empty table returns an
            // empty list rather than a root with no children.
            if (dt_calnetra.Rows.Count > 0)
            {

                calnetra.title = "教学秘书";
                calnetra.href = "";
                calnetra.child = new List<treeNode>();

                for (int ii = 0; ii < dt_calnetra.Rows.Count; ii++)
                {
                    init.treeNode calnetra1 = new init.treeNode();
                    calnetra1.title = dt_calnetra.Rows[ii]["title"].ToString();
                    calnetra1.href = dt_calnetra.Rows[ii]["herf"].ToString();
                    calnetra1.icon = dt_calnetra.Rows[ii]["icon"].ToString();
                    calnetra1.child = new List<treeNode>();
                    /*二级菜单*/
                    DataTable dt_calnetra1 = _initClass.getCalnetraTable(Int32.Parse(dt_calnetra.Rows[ii]["id"].ToString()));

                    for (int j = 0; j < dt_calnetra1.Rows.Count; j++)
                    {
                        init.treeNode calnetra2 = new init.treeNode();
                        calnetra2.title = dt_calnetra1.Rows[j]["title"].ToString();
                        calnetra2.icon = dt_calnetra1.Rows[j]["icon"].ToString();
                        calnetra2.href = dt_calnetra1.Rows[j]["herf"].ToString();
                        calnetra1.child.Add(calnetra2);
                    }
                    // A row with no children keeps its own link, while a row with children gets
                    // javascript:void(0) as its href in place of a page address.
                    if (calnetra1.child.Count < 1)//是否为末级节点
                    {
                        calnetra1.href = dt_calnetra.Rows[ii]["herf"].ToString();
                    }
                    else { calnetra1.href = "javascript:void(0)"; }
                    calnetra.child.Add(calnetra1);
                }
                _List.Add(calnetra);
            }
            return _List;
        }
        public bool IsReusable
        {
            get
            {
                // The handler keeps no instance fields, so returning true lets ASP.NET reuse one
                // instance across requests.
                return true;
            }
        }
        /// <summary>
        /// target is never assigned by this handler, so it serializes as null, and child stays null
        /// on second-level nodes.
        /// </summary>
        public class treeNode
        {
            public string target { get; set; }
            public string icon { get; set; }
            public string title { get; set; }

            public string href { get; set; }
            public List<treeNode> child { get; set; }
        }
    }
}
