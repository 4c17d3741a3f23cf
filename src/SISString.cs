using System;
using System.Text.RegularExpressions;

namespace ViceDisplay
{
    /// <summary>
    /// 安全获取对象的值及检查文件格式。
    /// </summary>
    public static class SISString
    {
      
        /// <summary>
        /// 安全获取对象的字符串值。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="defaultValue">获取失败时返回的字符。</param>
        /// <returns>返回转换后的字符。</returns>
        public static string TryToString(object obj, string defaultValue)
        {
            // Null and DBNull give defaultValue; any other value is trimmed, so a string of blanks
            // gives an empty string rather than the default.
            string result = defaultValue;
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                result = obj.ToString().Trim();
            }
            return result;
        }

        /// <summary>
        /// 安全获取对象的Decimal值。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="defaultValue">获取失败时返回的Decimal。</param>
        /// <returns>返回转换后的Decimal。</returns>
        public static decimal TryToDecimal(object obj, decimal defaultValue)
        {
            decimal result = defaultValue;
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                // TryParse writes 0 to result when it fails, so the default has to be put back. It
                // parses with the current culture.
                if (!decimal.TryParse(obj.ToString().Trim(), out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }

        /// <summary>
        /// 安全获取对象的整型值。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="defaultValue">获取失败时返回的整型。</param>
        /// <returns>返回转换后的Int。</returns>
        public static int TryToInt(object obj, int defaultValue)
        {
            int result = defaultValue;
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                if (!int.TryParse(obj.ToString().Trim(), out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Only the extension is checked, case-insensitively after trimming; whether the file
        /// exists or what it contains is not checked.
        /// </summary>
        public static bool CheckPic(string path)
        {
            bool result = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                // The dot is escaped and the pattern is anchored at the end, so "a.jpg.txt" fails
                // and "photo.JPG " passes.
                string pattern = @"\.(jpg|jpeg|png|bmp)$";
                Regex re = new Regex(pattern);
                if (re.IsMatch(path.ToLower().Trim())) result = true;
            }
            return result;
        }

        public static bool CheckVideo(string path)
        {
            bool result = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                string pattern = @"\.(mp4|avi|wmv)$";
                Regex re = new Regex(pattern);
                if (re.IsMatch(path.ToLower().Trim())) result = true;
            }
            return result;
        }

        /// <summary>
        /// 检查视频或图片的格式
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CheckVideoOrPic(string path)
        {
            bool result = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                string pattern = @"\.(mp4|avi|wmv|jpg|jpeg|png|bmp)$";
                Regex re = new Regex(pattern);
                if (re.IsMatch(path.ToLower().Trim())) result = true;
            }
            return result;
        }

        /// <summary>
        /// A filter string in OpenFileDialog format, as description|pattern pairs.
        /// </summary>
        public static string PicFormat
        {
            get { return @"图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP"; }
        }

        public static string VideoFormat
        {
            get { return @"视频(*.WMV;*.MP4;*.AVI)|*.WMV;*.MP4;*.AVI"; }
        }

        public static string VideoAndPicFormat
        {
            get { return @"图片和视频(*.WMV;*.MP4;*.AVI;*.JPG;*.PNG;*.JPEG;*.BMP)|*.WMV;*.MP4;*.AVI;*.JPG;*.PNG;*.JPEG;*.BMP|图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP|视频(*.WMV;*.MP4;*.AVI)|*.WMV;*.MP4;*.AVI"; }
        }
    }
}
