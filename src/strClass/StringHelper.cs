using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace strClass
{
    /// <summary>
    /// strHelper class is a toolkit of string operation
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// Every member except FilterRepeatArrayItem, HtmlStr and the private LenSubstring is
        /// static, so instances are only needed for those three.
        /// </summary>
        public StringHelper() { }

        /// <summary>
        /// Compares with ==, so matching is exact and case-sensitive. An empty array gives false,
        /// and strs must not be null because Length is read first.
        /// </summary>
        public static bool IsContains(string[] strs, string value)
        {
            bool result = false;
            if (strs.Length > 0)
            {
                foreach (string Temp in strs)
                {
                    if (Temp == value)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// HTML encode
        /// </summary>
        /// <param name="source">‘strings to be encoded</param>
        /// <returns>encodeds strings</returns>
        public static string EncodeToHtml(string source)
        {
            // Needs an HTTP request in progress, because HttpContext.Current is null outside one
            // and this line then throws. FilterSql calls this too.
            return HttpContext.Current.Server.HtmlEncode(source);
        }

        /// <summary>
        /// These three patterns are assigned only in the static constructor. VerifyString and
        /// FilterSql build a new Regex from them on every call.
        /// </summary>
        static string sqlFilterPattern;

        static string verifyPattern;

        static string sqlKeywordPattern;

        /// <summary>
        /// Returns the host name of the current request's URL, so it also needs a live HttpContext.
        /// </summary>
        public static string keyd()
        {
            return HttpContext.Current.Request.Url.Host;
        }

        /// <summary>
        /// HTML decode
        /// </summary>
        /// <param name="source">strings to be decoded</param>
        /// <returns>decoded strings</returns>
        public static string DecodeFormHtml(string source)
        {
            return HttpContext.Current.Server.HtmlDecode(source);
        }


         
         /// <summary>
         /// The result is inverted: true means the string does not match verifyPattern, and a match
         /// gives false. str must not be null.
         /// </summary>
         public static bool VerifyString(string str)
        {
            bool result = false;
           
            Regex reg = new Regex(verifyPattern);
            if (!reg.IsMatch(str.ToString()))
            {
               
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Sql string filter
        /// </summary>
        /// <param name="source">filter strings</param>
        /// <returns>filtered strings</returns>
        public static string FilterSql(string source)
        {
            // The order matters. The keyword pattern runs on the lower-cased text, so the output
            // never keeps the caller's casing. After that the filter pattern runs, then HTML
            // encoding, and last the literal removal of "delete" and the quote swap.
            string sourceLC = source.ToLower();
            System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex(sqlKeywordPattern);
            source = pattern.Replace(sourceLC, "");
            pattern = new System.Text.RegularExpressions.Regex(sqlFilterPattern);
            source = pattern.Replace(source, "");
            source = strClass.StringHelper.EncodeToHtml(source);
            // Any single quote left at this point becomes a right double quotation mark.
            source = source.Replace(@"delete", "").Replace("'", "”");
            return source;
        }
        
        /// <summary>
        /// Number filter
        /// </summary>
        /// <param name="source">Filre string</param>
        /// <returns>strings after filtering</returns>
        public static string FilterToNumber(string source)
        {
            // Keeps only ASCII digits, so the sign and decimal point are lost: "-12.5" becomes
            // "125" and "abc" becomes "".
            System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex("[^0-9]");
            source = pattern.Replace(source, "");
            return source;
        }
        /// <summary>
        ///  filter the same arraylist item
        /// </summary>
        /// <param name="arr">ArrayList source</param>
        /// <returns>filter ArrayList item for different valus</returns>
        public System.Collections.ArrayList FilterRepeatArrayItem(System.Collections.ArrayList arr)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            if (arr != null)
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                int Key = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    ht.Add(Key, arr[i].ToString());
                    Key++;
                }

                if (ht.Count > 0)
                {
                    result.Add(ht[0].ToString());
                }
                // Starts again at 0, but Contains skips ht[0], which was already added above.
                for (int j = 0; j < ht.Count; j++)
                {
                    if (!result.Contains(ht[j].ToString()))
                    {
                        result.Add(ht[j].ToString());
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// string array  filter
        /// </summary>
        /// <param name="source">source string (cannot be null)</param>
        /// <param name="str2">the string to be filtered ,(sperate by return in the middle)</param>
        /// <returns>filtered string(sperate by return in the middle)</returns>
        public static string FilterStringArray(string source, string str2)
        {
            string[] Strs1;
            string[] Strs2;
            bool mark = false;
            string result = "";
            if (source != null && source.Length > 0)
            {
                if (str2 != null && str2.Length > 0)
                {
                    Strs1 = source.Split('\n');
                    Strs2 = str2.Split('\n');
                    foreach (string str1 in Strs1)
                    {
                        foreach (string str22 in Strs2)
                        {
                            if (str22 == str1)
                            {
                                mark = true;
                                break;
                            }
                        }
                        if (!mark)
                        {
                            if (result != "")
                            {
                                result = result + '\n';
                            }
                            result = result + str1;
                        }
                        mark = false;
                    }
                }
                else
                {
                    result = source;
                }
            }
            return result;
        }

        /// <summary>
        /// generate Unique time string
        /// </summary>
        /// <returns>current time string yyyyMMddHHmmssffff </returns>
        public static string GetTimeString()
        {
            // The result is 18 digits of local time, down to ten-thousandths of a second. Two
            // calls before the clock advances return the same string.
            return System.DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }

        /// <summary>
        /// get a random seed
        /// </summary>
        /// <returns>random seed</returns>
        public static int GetNewSeed()
        {
            // Four bytes from the cryptographic generator give any int, including negatives.
            // System.Random accepts any int as a seed.
            byte[] rndBytes = new byte[4];
            System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
            rng.GetBytes(rndBytes);

            return BitConverter.ToInt32(rndBytes, 0);
        }

        /// <summary>
        /// Generate random number between startNumber and endNumber
        /// </summary>
        /// <param name="startNumber">Start number</param>
        /// <param name="endNumber">End Number</param>
        /// <returns>random number</returns>
        public static int GetRandomNumber(int startNumber, int endNumber)
        {

            // endNumber is exclusive, so (1, 7) yields 1 to 6. Equal bounds return startNumber,
            // and startNumber greater than endNumber throws ArgumentOutOfRangeException.
            System.Random rdseed = new System.Random(StringHelper.GetNewSeed());
            
            return rdseed.Next(startNumber, endNumber);
        }
        /// <summary>
        /// Generate random number string
        /// </summary>
        /// <param name="resultLength">string length</param>
        /// <returns>random number string</returns>
        public static string GetRandomNumberString(int resultLength)
        {
            string strReturnStr = "";
            char chrRnd;

            System.Random rdseed = new System.Random(StringHelper.GetNewSeed());
            
            int rseed;
            for (int i = 0; i < resultLength; i++)
            {
                // Next(10) gives 0 to 9, so ToString always has exactly one character. A length of
                // zero or less returns "".
                rseed = rdseed.Next(10);
                chrRnd = rseed.ToString().ToCharArray()[0];
                strReturnStr = strReturnStr + chrRnd;
            }
            return strReturnStr;
        }
        /// <summary>
        /// Generate random upper letter string
        /// </summary>
        /// <param name="resultLength">string length</param>
        /// <returns>random upper letter string</returns>
        public static string GetRandomLetterString(int resultLength)
        {
            string strReturnStr = "";
            int iRndSeed1 = 65;
           
            char chrRnd;
            System.Random Rd = new Random(StringHelper.GetNewSeed());
            for (int i = 0; i < resultLength; i++)
            {
                // 65 to 90 are 'A' to 'Z': Next(26) picks the offset 0 to 25.
                iRndSeed1 = 65 + Rd.Next(91 - 65);
                chrRnd = (char)iRndSeed1;
                strReturnStr = strReturnStr + chrRnd;
            }
            return strReturnStr;

        }

        /// <summary>
        /// Generate random string
        /// </summary>
        /// <param name="resultLength">string length</param>
        /// <returns>random string</returns>
        public static string GetRandomMixString(int resultLength)
        {
            string strReturnStr = "";
            int iRndSeed1, iRndSeed2, iRndSeed3, iRndSeed4 = 48;
            char chrRnd;

            System.Random Rd = new Random(StringHelper.GetNewSeed());
            
            for (int i = 0; i < resultLength; i++)
            {
                iRndSeed1 = 48 + Rd.Next(58 - 48);
                iRndSeed2 = 97 + Rd.Next(123 - 97);
                iRndSeed3 = 65 + Rd.Next(91 - 65);
                iRndSeed4 = 48 + Rd.Next(58 - 48);
                // Each of the three checks draws a fresh value, and the fallthrough below adds
                // another digit. Per character, digits come out about 17/27 of the time, lower
                // case letters 6/27 and upper case letters 4/27.
                if (Rd.Next() % 3 == 0)
                {
                    chrRnd = (char)iRndSeed1;
                    strReturnStr = strReturnStr + chrRnd;
                    continue;
                }
                else
                {
                    if (Rd.Next() % 3 == 1)
                    {
                        chrRnd = (char)iRndSeed2;
                        strReturnStr = strReturnStr + chrRnd;
                        continue;
                    }
                    if (Rd.Next() % 3 == 2)
                    {
                        chrRnd = (char)iRndSeed3;
                        strReturnStr = strReturnStr + chrRnd;
                        continue;
                    }

                }
                chrRnd = (char)iRndSeed4;
                strReturnStr = strReturnStr + chrRnd;
            }
            return strReturnStr;



        }
        /// <summary>
        /// Determine source is integer
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>the source is integer</returns>
        public static bool IsInteger(string source)
        {
            try
            {
                // Uses the current culture and allows surrounding white space and a sign. Null,
                // empty text and values outside int, such as "2147483648", return false.
                int.Parse(source);
                return true;
            }
            catch
            {
                return false;

            }

        }
        /// <summary>
        /// determine source is float data
        /// </summary>
        /// <param name="source">source strings</param>
        /// <returns>the source is a float</returns>
        public static bool Isfloat(string source)
        {
            try
            {
                // float.Parse with the current culture also accepts group separators and
                // exponents, so under en-US "1,000" and "1e3" both return true.
                float.Parse(source);
                return true;

            }
            catch
            {
                return false;

            }
        }
        /// <summary>
        /// Determine the source is a valid email format
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>In the right email format</returns>
        public static bool IsEmail(string strEmail)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strEmail, @"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w+)\s*$");
            
        }



        /// <summary>
        /// Determine whether the source a valid IP address
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>In the right IP format</returns>
        public static bool IsIP(string source)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(source, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
        }
        /// <summary>
        /// Determine whether the ACCII char is a Letter or number
        /// </summary>
        /// <param name="str">source string</param>
        /// <returns>Returns true if it is only digital or alphabetical</returns>
        public static bool IsLetterOrNumber(string str)
        {
            char[] chars = str.ToCharArray();
            foreach (char chr in chars)
            {
                // char.IsLetterOrDigit covers all of Unicode, so Chinese characters pass as
                // letters. An empty string returns true.
                if (!char.IsLetterOrDigit(chr))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Determine whether contain a special character
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>the ACCII char contains special char </returns>
        public static bool IsSpecialChar(string source)
        {
            // True when any character is outside ASCII letters, digits, '.' and '@'. An empty
            // string gives false.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[^0-9a-z.A-Z@]", RegexOptions.IgnoreCase);
            return r.IsMatch(source);
        }
        /// <summary>
        ///  Determine String is Chinese character
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>Chinese character is correct</returns>
        public static bool IsChineseChar(string source)
        {
            // Matches exactly one character in U+4E00 to U+9FA5, so a two-character string such as
            // "中文" returns false.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^[\u4e00-\u9fa5]$");
            return r.Match(source).Success;
        }

        /// <summary>
        ///  determine whether the date is right format
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>In the right day format</returns>
        public static bool IsDate(string source)
        {
            System.Text.RegularExpressions.Regex r;
            // Takes yyyy-M-d with hyphens and years from 1600 to 9999, and the leading zero on
            // month or day is optional. Day limits follow the month. February 29 is allowed only
            // when the year's last two digits are divisible by 4.
            r = new System.Text.RegularExpressions.Regex(@"^(((((1[6-9]|[2-9]\d)\d{2})-(0?[13578]|1[02])-(0?[1-9]|[12]\d|3[01]))|(((1[6-9]|[2-9]\d)\d{2})-(0?[13456789]|1[012])-(0?[1-9]|[12]\d|30))|(((1[6-9]|[2-9]\d)\d{2})-0?2-(0?[1-9]|1\d|2[0-8]))|(((1[6-9]|[2-9]\d)(([02468][048])|([13579][26]))-0?2-29)))$");

            return r.Match(source).Success;
        }
        /// <summary>
        ///Determine whether the time input is a effective time value
        /// </summary>
        /// <param name="source">source strings</param>
        /// <returns>the input is an effective time value</returns>
        public static bool IsTime(string source)
        {
            System.Text.RegularExpressions.Regex r;
            // 24-hour HH:mm with optional :ss, and the hour needs two digits, so "9:30" fails.
            r = new System.Text.RegularExpressions.Regex(@"^((20|21|22|23|[0-1]\d):[0-5][0-9])(:[0-5]\d)?$");
            return r.Match(source).Success;
        }
        /// <summary>
        /// Determin whether the string is a date and time
        /// </summary>
        /// <param name="source">source string</param>
        /// <returns>the string is a data time</returns>
        public static bool IsDateTime(string source)
        {
            // Needs exactly one space between the date and time parts ("yyyy-M-d HH:mm"). Extra
            // spaces give more parts and false.
            string[] parts = source.Split(' ');
            return parts.Length == 2 && StringHelper.IsDate(parts[0]) && StringHelper.IsTime(parts[1]);
        }
        /// <summary>
        /// Strings intercept processing ,the length if 2 BYTE to the Chinese characters
        /// </summary>
        /// <param name="source">字符串</param>
        /// <param name="resultLength">截取长度</param>
        /// <returns>截取的字符串</returns>
        public static string SubString(string source, int resultLength)
        {
            // LenSubstring always adds an element, so the first element is the truncated text.
            ArrayList rs = new StringHelper().LenSubstring(source, resultLength);
            if (rs.Count > 0)
            {

                return rs[0].ToString();
            }
            else
            {
                return "";
            }


        }
        /// <summary>
        /// 按长度截取字符串,如果遇到中文汉字则认为是2个长度,
        /// 如果最后一个汉字只有一个位数了,只显示8位数的值,就是如果是9位长度则只显示8位.
        /// </summary>
        /// <param name="source">字符串</param>
        /// <param name="length">截取长度</param>
        /// <returns></returns>
        private System.Collections.ArrayList LenSubstring(string source, int length)
        {

            // Every character above 127 costs 2 units and the rest cost 1. A wide character that
            // would overrun the budget is dropped. For example, "ab中c" with length 3 gives "ab",
            // and "abcd" with length 2 also gives "ab". Text shorter than the budget comes back
            // whole.
            int Number = 0;
            int RealNumber = 0;
            int PendingNumber = length;
            System.Collections.ArrayList ValueList = new System.Collections.ArrayList();
            char[] Value = source.ToCharArray();
            for (int i = 0; i < Value.Length; i++)
            {
                char temp = Value[i];
                if (PendingNumber > 0)
                {
                    if (temp > 127)
                    {
                        PendingNumber = PendingNumber - 2;
                        RealNumber++;
                    }
                    else
                    {
                        PendingNumber--;
                        RealNumber++;
                    }

                }
                if (PendingNumber == 0)
                {
                    byte[] byt = System.Text.Encoding.ASCII.GetBytes(source);
                    int Length = byt.Length;
                    if (Length > 0)
                    {
                        if (Length < RealNumber)
                        {
                            Number++;
                        }
                        else
                        {
                            Number = RealNumber;
                        }
                    }
                    else
                    {
                        PendingNumber = length;
                        RealNumber = 0;
                    }
                }
            }
            if (Number == 0)
            {
                Number = PendingNumber < 0 ? RealNumber - 1 : RealNumber;
            }
            ValueList.Add(source.Substring(0, Number));
            // The second element is the character count kept plus one.
            ValueList.Add(Number + 1);
            return ValueList;

        }
        /// <summary>
        ///  check whether the include the Bad words
        /// </summary>
        /// <param name="str">source words</param>
        /// <param name="chkword"> check the Bad words</param>
        /// <returns>If a blacklist words or filter are correct</returns>
        public static bool CheckBadWords(string str, string chkword)
        {
            // Splits only on CRLF and trims each word. Any blank entry, such as one left by a
            // trailing CRLF, has IndexOf("") return 0, so every str then counts as containing a
            // bad word.
            string[] wordlist = System.Text.RegularExpressions.Regex.Split(chkword, "\r\n");
            for (int i = 0; i < wordlist.Length; i++)
                if (str.IndexOf(wordlist[i].Trim()) >= 0)
                    return true;
            return false;
        }
        /// <summary>
        /// Calculate the MD5 value
        /// </summary>
        /// <param name="strSource">Strings to be calculated</param>
        /// <returns>the result after calculated a 32-bit upper string</returns>
        public static string Get_MD5(string strSource)
        {
            string ReValue;
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // The hash is over GB2312 bytes, so non-ASCII text gives a different digest than
            // hashing its UTF-8 bytes. The output is 32 upper-case hex characters, with the
            // hyphens that BitConverter puts between bytes removed.
            byte[] b = md5.ComputeHash(System.Text.Encoding.GetEncoding("gb2312").GetBytes(strSource));
            ReValue = System.BitConverter.ToString(b);
            ReValue = ReValue.Replace("-", "").ToUpper();
            return ReValue;
        }
        /// <summary>
        /// According to the type of decimals ,dobule to string
        /// </summary>
        /// <param name="source">the doubel number to be formated</param>
        /// <returns>the formated string</returns>
        public static string FormatFloat(double source)
        {
            decimal value = Math.Abs((decimal)source);
            decimal Points = value - Math.Floor(value);
            string result = (source < 0 ? "-" : "") + (int)Math.Floor(value);
            if (Points != 0)
            {
                result = result + ".";
                while (Points > 0)
                {
                    if (((int)Math.Floor(Points * 10)) != 0)
                    {
                        result = result + (int)Math.Floor(Points * 10);
                        Points = Points * 10 - Math.Floor(Points * 10);
                    }
                    else
                    {
                        result = result + "0";
                        Points = Points * 10;
                    }
                }
            }

            return result;
        }
        /// <summary>
        ///Format the date
        /// </summary>
        /// <param name="source">the date string to be formated</param>
        /// <returns>the formated string</returns>
        public static string FormatDate(string source)
        {

            // Needs at least three '-'-separated parts, or it throws IndexOutOfRangeException. The
            // parts are copied without padding, so "yyyy-MM-dd" becomes "yyyy年MM月dd日".
            string result = string.Format("{0}年{1}月{2}日", source.Split('-')[0], source.Split('-')[1], source.Split('-')[2]);
            return result;

        }
        /// <summary>
        ///  Match the drop down control value  传入的值得引号
        /// </summary>
        /// <param name="dr">The drop down control</param>
        /// <param name="value">Value of need to matching</param>
        /// <returns> </returns>
        public static int selectValue(System.Web.UI.WebControls.DropDownList dr, string value)
        {
            // Returns the index of the first item whose Value matches exactly, or -1 when none
            // does.
            for (int i = 0; i < dr.Items.Count; i++)
            {
                if (dr.Items[i].Value == value)
                {

                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Generate random numbers
        /// </summary>
        /// <param name="randNumLength">random number length</param>
        /// <returns></returns>
        public static string GetRandNum(int randNumLength)
        {

            Random rd = new Random(Guid.NewGuid().GetHashCode());
            int value;
            char[] randCha = "0123456789".ToCharArray();
            string strRandValue = "";
            for (int i = 0; i < randNumLength; i++)
            {
                value = rd.Next(0, randCha.Length);

                
                strRandValue = strRandValue + randCha[value];
            }
            return strRandValue;
        }

        /// <summary>
        /// Html filter 
        /// </summary>
        /// <param name="html">the html string to be filtered</param>
        /// <returns>result after filtering</returns>
        public string HtmlStr(string html)
        {
            //修改<img>标签  
            html = System.Text.RegularExpressions.Regex.Replace(html, @"<img \s*src=([^>]+) \""\"" ", "<img src=$1 \"\" ");
            // Makes one non-overlapping pass, so "\n\n\n" becomes "\n\n" rather than "\n".
            html = html.Replace("\n\n", "\n");
            return html;
        }


        /// <summary>
        /// Runs once, before any member of StringHelper is used, so the three patterns are set
        /// before VerifyString or FilterSql read them. An exception here makes every later use of
        /// the class throw TypeInitializationException.
        /// </summary>
        static StringHelper()
        {
            oqtMwO2gwN0uwcqXrX.wmjocDNw1xxvAtG6gq.oKypEM97MV();
            sqlFilterPattern = global::oqtMwO2gwN0uwcqXrX.wmjocDNw1xxvAtG6gq.smRpOjimPm(22210);
            verifyPattern = global::oqtMwO2gwN0uwcqXrX.wmjocDNw1xxvAtG6gq.smRpOjimPm(22266);
            sqlKeywordPattern = global::oqtMwO2gwN0uwcqXrX.wmjocDNw1xxvAtG6gq.smRpOjimPm(22322);
        }
    }
}
