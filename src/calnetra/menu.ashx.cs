/*
 * Reads all rows of the caidan table, builds a nested menu tree from their pid links, and writes
 * that tree to the response as JSON. ProcessRequest loads the rows once and starts showTreelist at
 * pid 0. showTreelist calls itself for each matching row to fill in that row's children. GetJson
 * then serializes the finished list with JavaScriptSerializer. The shown code never sets spread,
 * so it is always serialized as false.
 */
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Collections.Generic;

namespace calnetra
{
    /// <summary>
    /// menu 的摘要说明
    /// </summary>
    public class menu : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // ORDER BY id keeps sibling nodes in ascending id order at every level of the tree.
            DataTable dt = SqlHelper.dataTable("SELECT [id], [pid], [title], [herf] FROM [caidan] ORDER BY [id]");
            // Only rows whose pid chain leads back to 0 appear in the output.
            context.Response.Write(GetJson(showTreelist(0, dt)));
        }


        /// <summary>
        /// The lowercase property names become the JSON keys as written, and the herf column is
        /// exposed as url.
        /// </summary>
        public class treeNode
        {
            private int _id;
            private int _pid;
            private string _title;
            private bool _spread;
            private string _url;
            private List<treeNode> _children;

            public int id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public int pid
            {
                get
                {
                    return _pid;
                }
                set
                {
                    _pid = value;
                }
            }


            public string title
            {
                get
                {
                    return _title;
                }
                set
                {
                    _title = value;
                }
            }

            public bool spread
            {
                get
                {
                    return _spread;
                }
                set
                {
                    _spread = value;
                }
            }

            public string url
            {
                get
                {
                    return _url;
                }
                set
                {
                    _url = value;
                }
            }

            public List<treeNode> children
            {
                get
                {
                    return _children;
                }
                set
                {
                    _children = value;
                }
            }

        }

        //json对象
        private static string GetJson(object obj)
        {
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(obj);
        }

        /// <summary>
        /// Each call scans every row and returns the rows whose pid equals the given one. With n
        /// rows, that is n+1 calls of n comparisons each. The ids must form a tree rooted at 0,
        /// because a row whose pid chain loops back to itself would recurse without end.
        /// </summary>
        private static List<treeNode> showTreelist(int pid, DataTable list)
        {
            List<treeNode> nodes = new List<treeNode>();
            foreach (DataRow dr in list.Rows)
            {
                // Convert.ToInt32 throws on a DBNull pid, so a null pid fails the whole request.
                if (System.Convert.ToInt32(dr["pid"]) == pid)
                {
                    treeNode node = new treeNode();
                    node.id = System.Convert.ToInt32(dr["id"]);
                    node.pid = pid;
                    node.title = dr["title"].ToString();
                    node.url = dr["herf"].ToString();
                    // For rows (1,0), (2,1) and (3,1), node 1 gets children 2 and 3. Leaves get an
                    // empty list, which serializes as [] rather than null.
                    node.children = showTreelist(node.id, list);
                    nodes.Add(node);
                }
            }
            return nodes;
        }

        public bool IsReusable
        {
            get
            {
                // ASP.NET may reuse one instance for many requests, and the handler keeps no
                // fields, so each request builds its tree afresh.
                return true;
            }
        }
    }
}
