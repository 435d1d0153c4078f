/*
 * Writes the given text unchanged into the body of the response for the request currently being
 * served.
 */
using System;
using System.Web;

namespace onlineTest.app
{
    /// <summary>
    /// message 的摘要说明:把提示文字写给请求方
    /// </summary>
    public class message
    {
        public void showmsg(string msg)
        {
            HttpContext.Current.Response.Write(msg);
        }
    }
}
