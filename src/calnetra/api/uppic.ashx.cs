/*
 * Accepts one posted image, saves it under an upload/userphoto/ folder whose root comes from an
 * app setting, and answers with JSON. ProcessRequest checks in turn: exactly one file, a nonzero
 * length, an image extension through IsImageFile, and a generated name free of the characters
 * HasIllegalChars rejects. Each outcome fills a UserInfo, which is serialized and written as the
 * whole response.
 */
namespace calnetra.api
{
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.IO;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class uppic : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "application/json;charset=utf-8";
            UserInfo userinfo = new UserInfo();
            JavaScriptSerializer js = new JavaScriptSerializer();
            // Zero files and several files both reach the final code 0 branch.
            if (context.Request.Files.Count == 1)
            {
                HttpPostedFile file = context.Request.Files["file"];
                if (file.ContentLength != 0)
                {
                    string fileName = file.FileName;
                    if (IsImageFile(fileName))
                    {
                        // An 18-digit timestamp down to ten-thousandths of a second goes before
                        // the name, so repeated uploads of one name get different stored names.
                        string picName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + Path.GetFileName(new Dorlemex.MyUpload().PathToName(fileName));
                        // The check runs on the final name, after Path.GetFileName has dropped any
                        // folder part.
                        if (HasIllegalChars(picName) == false)
                        {
                            // CreateDirectory leaves an existing folder alone, so calling it
                            // before every save is harmless; it builds the same path the save
                            // uses.
                            Directory.CreateDirectory(context.Server.MapPath("~" + ConfigurationManager.AppSettings.Get("cQ20BtvtVONZBOB22BsAs27VS6gyWZ3TGP1C+lnTuJk=") + "upload/userphoto/"));
                            file.SaveAs(context.Server.MapPath("~" + ConfigurationManager.AppSettings.Get("cQ20BtvtVONZBOB22BsAs27VS6gyWZ3TGP1C+lnTuJk=") + "upload/userphoto/" + picName));
                            userinfo.code = 1;
                            // Only the generated file name is returned, not the folder.
                            userinfo.url = picName;
                        }
                        else
                        {
                            string requestUrl = HttpContext.Current.Request.Url.ToString();
                            userinfo.code = -1;
                            // The message is fixed text plus the request URL from one character
                            // past the first place a marker string occurs.
                            userinfo.msg = "pibkg8TuFz+iBRHiK1gDufhw95dsLVELyQ78a1h1RsivKnFTW19SuvOvqVXd3lxMfDvTEgRxu87BwAY6hYkVeLMLz4ZtO8iu6rjyoQupzAU=" + requestUrl.Substring(requestUrl.IndexOf("T9flPjJls1waxni7ypW0YbTkxJVmk2ET") + 1);
                        }
                    }
                    else
                    {
                        userinfo.code = 0;
                        userinfo.msg = "mpinBBn12fKnwSvypcWk+8WV9WlioUaeJIbV0l9cmV0=";
                    }
                }
                else
                {
                    userinfo.code = 0;
                    userinfo.msg = "1DSvIWnW7aI=";
                }
            }
            else
            {
                userinfo.code = 0;
                userinfo.msg = "jkfkvP/o4vUyKXzpYDp3LQ==";
            }
            string s = js.Serialize(userinfo);
            // Clear drops anything already buffered, so the JSON is the only body; End stops the
            // request afterwards.
            context.Response.Clear();
            context.Response.Write(s);
            context.Response.Flush();
            context.Response.End();
        }
        /// <summary>
        /// The handler keeps no fields and builds a new UserInfo per call, so one instance can
        /// serve many requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 按扩展名判断是否图片
        /// </summary>
        private static bool IsImageFile(string fileName)
        {
            // Lower-casing lets ".JPG" pass; a name with no extension gives an empty string and
            // fails.
            string ext = Path.GetExtension(fileName).ToLower();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif" || ext == ".bmp";
        }

        /// <summary>
        /// 文件名中是否有不允许的字符
        /// </summary>
        private static bool HasIllegalChars(string fileName)
        {
            // These are the characters Windows does not allow in file names.
            return fileName.IndexOfAny("\\/:*?\"<>|".ToCharArray()) != -1;
        }

        /// <summary>
        /// Serialized with these lower-case names; url is set only on success and msg only on
        /// failure, so the other stays null.
        /// </summary>
        public class UserInfo
        {
            public int code { get; set; }

            public string url { get; set; }

            public string msg { get; set; }
        }
    }
}
