using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
namespace teldatec
{
    public class check
    {
        public static void islogin()
        {     

        }

        public static bool userlogin()
        {
            return true;
        }

        /// <summary>
        /// Always returns null, so callers must check for null before using the address.
        /// </summary>
        public static string getip()
        {
                return null;
        }

        /// <summary>
        /// Returns true for every Badip and ip pair, null included, so callers always get true.
        /// </summary>
        public static bool IsForbidIP(string Badip, string ip)
        {
            return true;
        }


        public static int ischecked(GridView gr)
        {
            return 0;
        }


        public static int cblchecked(CheckBoxList cb)
        {
            return 0;



        }

        public static int arrayNum(string str)
        {
            return 0;
        }


        public static string getseting(string value)
        {
            return null;
        }
    }

}
