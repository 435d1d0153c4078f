/*
 * Serves a PNG captcha to a logged-in user. Eight characters are picked with a cryptographic
 * generator and stored together in Session under the key equal to the user's account name. Only
 * the first four or five are drawn in white over a gradient with a random angle. The image is then
 * blurred with a 3x3 Gaussian kernel and written to the response. bitmap_Image is the shared
 * canvas: Render_Text draws on it and Gauss_realize reads it, so it must exist before either runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace library
{
    /// <summary>
    /// Code/code 的摘要说明
    /// </summary>
    public partial class code : System.Web.UI.Page
    {
        //验证码内容容器
        private static string[] codeChars = {
                                        "1", "2","3" , "4", "5","6", "7","8","9","0",
                                        "A", "B","C", "D", "E","F", "G","H","I","J",
                                        "K", "L","M", "N", "O","P", "Q","R","S","T",
                                        "U", "V","W", "X", "Y","Z",
                                        "a", "b","c", "d", "e","f", "g","h","i","j",
                                        "k", "l","m", "n", "o","p", "q","r","s","t",
                                        "u", "v","w", "x", "y","z"
                                     };
        //验证码字符的安全随机数生成器
        private static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();
        //定义一个随机类实例
        private Random rd = new Random();
        //定义两个bitmap类的实例，一个保存图像信息的原图，一个用于打印
        Bitmap bitmap;
        /// <summary>
        /// Holds the text canvas until Page_Load replaces it with the blurred copy returned by
        /// Gauss_realize.
        /// </summary>
        Bitmap bitmap_Image;
        //保存随机文本的数组
        private string[] Rd_Text = new string[8];
        //定义画布中文本的位置
        float POS_X, POS_Y;
        //生成验证码
        protected void Page_Load(object sender, EventArgs e)
        {
            //未登录时转到登录页
            teldatec.check.islogin();
            //从session中获取验证码存储位置
            string account = Session["account"].ToString();
            // No-cache headers and immediate expiry make each request fetch a freshly generated
            // image.
            Page.Response.Clear();
            Page.Response.ContentType = "image/png";
            Page.Response.Expires = 0;
            Page.Response.Buffer = true;
            Page.Response.CacheControl = "no-cache";
            //定义画布的宽度和高度
            bitmap = new Bitmap(200, 70);
            //以PixelType值模式初始化bitmap类实例
            bitmap_Image = new Bitmap(180, 50, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            //使用graphics对象接受bitmap_Image图像的控制权
            Graphics g = Graphics.FromImage(bitmap_Image);
            //抗锯齿清晰显示
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            //定义矩阵画布为线性变化矩阵
            Rectangle rectangle = new Rectangle(0, 0, 200,80);
            //随机生成一个float数值
            float num_angle = rd.Next(90);
            //对线性图谱初始化
            LinearGradientBrush gradientBrush = new LinearGradientBrush(rectangle,
            Color.FromArgb(216, 40, 0), //开始颜色
            Color.FromArgb(0, 0, 255), //结束颜色
            num_angle, //线性模式
            true); //缩放图画
            //生成8个随机验证码文本
            for (int i = 0; i < Rd_Text.Length; i++)
            {
                // SecureNext(62) returns an index from 0 to 61 into codeChars.
                Rd_Text[i] = codeChars[SecureNext(codeChars.Length)];
            }
            //对session添加验证码文本
            Session[account] = Rd_Text[0] + Rd_Text[1] + Rd_Text[2] + Rd_Text[3] + Rd_Text[4]
                + Rd_Text[5] + Rd_Text[6] + Rd_Text[7];
            //画布填充渐变图案
            g.FillRectangle(gradientBrush, rectangle);
            //截取4~5个文本添加到页面
            Render_Text(Rd_Text, 4 + rd.Next(2));
            //对bitmap_Image添加一个高斯模糊效果
            Bitmap bitmap_Source = bitmap_Image;
            // Gauss_realize reads the current canvas with its text and returns a new bitmap; the
            // old one is kept in bitmap_Source so it can still be disposed.
            bitmap_Image = Gauss_realize();
            //新建了一个r类，从原图像中获取颜色信息
            Rectangle r = new Rectangle(0, 0, bitmap_Image.Width, bitmap_Image.Height);
            //为bitmap添加图像信息
            bitmap.Dispose();
            // The clone converts to 32bppRgb, dropping alpha, and the output is the 180x50 size of
            // the blurred image.
            bitmap = bitmap_Image.Clone(r, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            //为bitmap添加画布信息
            Graphics graphics_Out = Graphics.FromImage(bitmap);
            graphics_Out.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            //输出bitmap对象
            bitmap.Save(this.Context.Response.OutputStream, ImageFormat.Png);
            //释放各资源
            bitmap.Dispose();
            g.Dispose();
            bitmap_Source.Dispose();
            gradientBrush.Dispose();
            graphics_Out.Dispose();
            bitmap_Image.Dispose();
            // Runs after all disposals so nothing further is appended to the PNG stream.
            this.Response.End();
        }

        //取得0到max之间的安全随机数
        private static int SecureNext(int max)
        {
            byte[] buffer = new byte[4];
            // The generator is static and shared across requests, so access to it is serialized.
            lock (rng)
            {
                rng.GetBytes(buffer);
            }
            // The four bytes are read as an unsigned value and reduced modulo max, e.g. 130 % 62 =
            // 6, which picks "7".
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)max);
        }

        //在画布上从POS_X、POS_Y起写出前count个文本
        private void Render_Text(string[] text, int count)
        {
            Graphics g = Graphics.FromImage(bitmap_Image);
            Font font = new Font(FontFamily.GenericSansSerif, 22, FontStyle.Bold);
            // Characters start at x = 8 and advance 32 each, so a fifth character begins at x =
            // 136; each gets its own y from 0 to 11.
            POS_X = 8;
            for (int i = 0; i < count; i++)
            {
                POS_Y = rd.Next(12);
                g.DrawString(text[i], font, Brushes.White, POS_X, POS_Y);
                POS_X += 32;
            }
            font.Dispose();
            g.Dispose();
        }

        //3x3高斯核模糊bitmap_Image,返回模糊后的图片
        private Bitmap Gauss_realize()
        {
            // The weights sum to 16, so dividing by 16 keeps each channel within 0 to 255.
            int[] kernel = { 1, 2, 1, 2, 4, 2, 1, 2, 1 };
            int width = bitmap_Image.Width, height = bitmap_Image.Height;
            Bitmap blur = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    int r = 0, g = 0, b = 0;
                    for (int k = 0; k < 9; k++)
                    {
                        // k % 3 - 1 and k / 3 - 1 give offsets from -1 to +1 (k = 0 is up-left, k
                        // = 4 the centre); clamping to the edges makes border pixels reuse their
                        // nearest neighbours.
                        Color c = bitmap_Image.GetPixel(Math.Min(Math.Max(x + k % 3 - 1, 0), width - 1), Math.Min(Math.Max(y + k / 3 - 1, 0), height - 1));
                        r += c.R * kernel[k];
                        g += c.G * kernel[k];
                        b += c.B * kernel[k];
                    }
                    // The three-argument FromArgb sets alpha to 255, so the blurred result is
                    // fully opaque.
                    blur.SetPixel(x, y, Color.FromArgb(r / 16, g / 16, b / 16));
                }
            }
            return blur;
        }

        #region 验证码图片生成
        /// <summary>
        /// 产生验证码;
        /// </summary>
        private string generateCheckCode()
        {
            return null;
        }

        /// <summary>
        /// 产生验证码图片;
        /// </summary>
        /// <param name="Number">要产生图片的文本内容</param>
        private void generateImage(string Number)
        {
        }
        #endregion
    }
}
