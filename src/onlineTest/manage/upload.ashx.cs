/*
 * Accepts one uploaded file, stores it under a folder for the current day, and writes the file's
 * site-relative URL back as the response. The checks run in order: a file is present, its size is
 * within maxSize, and its extension is in fileTypes. Each failure calls message.showmsg and
 * returns without saving. The saved file gets a new name built from the current time and a random
 * number, so the client's name only supplies the extension.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
namespace onlineTest.manage
{
    public class upload : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            //文件保存目录路径
            string savePath = "~/manage/uploadfile/ajax/";
            // 定义允许上传的文件扩展名
            String fileTypes = "gif,jpg,jpeg,png,bmp,doc,docx,xls,xlsx,ppt,pdf,txt,zip,rar,pptx";
            // 最大文件大小
            int maxSize = 1000000;
            //文件上传目录
            String uploadDir = "/manage/uploadfile/ajax/";
            if (null == savePath || string.Empty == savePath)
            {
                new onlineTest.app.message().showmsg("上传目录不能为空");
                return;
            }
            //根据操作类型创建目录
            uploadDir += DateTime.Now.ToString("yyyyMMdd") + "/";
            // Both paths get the same yyyyMMdd folder so the returned URL points at the folder the
            // file is written into.
            savePath += DateTime.Now.ToString("yyyyMMdd") + "/";
            //转换为绝对路径
            if (!Path.IsPathRooted(savePath))
            {
                savePath = context.Server.MapPath(savePath);
            }

            if (!Directory.Exists(savePath))
            {
                // Runs on the first upload of each day; CreateDirectory also creates any missing
                // parent folders.
                Directory.CreateDirectory(savePath);
            }
            // Only the first file in the request is handled.
            HttpPostedFile imgFile = context.Request.Files.Count > 0 ? context.Request.Files[0] : null;
            if (imgFile == null)
            {
                new onlineTest.app.message().showmsg("请选择文件.");
                return;
            }
            //检查文件大小
            if (imgFile.ContentLength > maxSize)
            {
                new onlineTest.app.message().showmsg("文件已超过最大限制.");
                return;
            }
            String fileName = "";
            String fileExt = "";
            try
            {
                //原文件名:
                fileName = Path.GetFileName(imgFile.FileName);
                //检查扩展名
                fileExt = Path.GetExtension(fileName).ToLower();
                // A name with no extension leaves fileExt empty, so Substring(1) throws and the
                // catch reports the exception text instead.
                if (Array.IndexOf(fileTypes.Split(','), fileExt.Substring(1)) == -1)
                {
                    new onlineTest.app.message().showmsg("上传文件扩展名是不允许的扩展名");
                    return;
                }
            }
            catch (Exception e)
            {
                new onlineTest.app.message().showmsg(e.ToString());
                return;
            }
            //创建文件
            Random random = new Random();
            // Date, hour and minute, an underscore, a number from 0 to 999 and the lowercased
            // extension, e.g. a .png sent at 14:07 with random value 42 ends in 1407_42.png.
            String newFileName = DateTime.Now.ToString("yyyyMMddHHmm_") + random.Next(1000).ToString() + fileExt;
            String filePath = savePath + newFileName;
            imgFile.SaveAs(filePath);
            String fileUrl = uploadDir + newFileName;


            // On success the bare URL is written as plain text.
            context.Response.Write(fileUrl);
        }

        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public class UserInfo
        {
            public int code { get; set; }
            public string url { get; set; }
            public string msg { get; set; }
        }
    }
}
