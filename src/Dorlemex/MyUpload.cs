/*
 * Saves an uploaded file into the folder in SavePath under the bare file name taken from the
 * client-supplied path, and returns a relative "Tem/" path on success or "-1" otherwise. The
 * caller sets PostedFile, SavePath and Extension before calling Upload.
 */
using System;
using System.Web;
using System.IO;

/// <summary>
/// MyUpload 的摘要说明
/// </summary>
namespace Dorlemex
{
    public class MyUpload
    {
        public HttpPostedFile PostedFile { get; set; }
        public string SavePath { get; set; }
        public int FileLength { get; set; }
        public string Extension { get; set; }

        //根据本地的地址取得图片的名字
        public string PathToName(string path)
        {
            int i;
            int len = path.Length;
            // Scans backward for the last backslash, e.g. "C:\pics\a.png" gives "a.png"; a path
            // with no backslash is returned unchanged.
            for (i = len - 1; i >= 0; i -= 1)
            {
                if (path[i] == '\\')
                    return path.Substring(i + 1, len - i - 1);
            }
            return path;

        }
        //保存图片的方法
        public string Upload()
        {
            if (PostedFile != null && !String.IsNullOrEmpty(SavePath))
            {
                string filename = System.IO.Path.GetFileName(PathToName(PostedFile.FileName));
                // Extension must equal the dotted extension exactly and case-sensitively, so
                // ".jpg" rejects "a.JPG".
                if (!String.IsNullOrEmpty(filename) && filename != "." && filename != ".."
                    && Extension == System.IO.Path.GetExtension(filename))
                {
                    PostedFile.SaveAs(SavePath + "\\" + filename);
                    return "Tem/" + filename;
                }
                else
                    return "-1";//文件类型和内容与数据库的不匹配
            }
            return "-1";//地址错误或无效
        }

    }
}
