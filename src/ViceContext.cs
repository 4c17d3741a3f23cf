/*
 * Holds process-wide mutable state: the current function status and the last play status, each a
 * public static field with a public lock object that callers must take themselves.
 */
namespace ViceDisplay
{
    /// <summary>
    /// 功能状态(注:枚举名称必须和服务端保持一致)
    /// </summary>
    public enum FuncStatus
    {
        Sell = 0,
        Pay = 1,
    }

    public class ViceContext
    {

        public static object FuncStatusLock = new object();
       
        /// <summary>
        /// 功能状态
        /// </summary>
        public static FuncStatus FuncStatus = FuncStatus.Sell;

        public static object LastPlayStatusLock = new object();
        /// <summary>
        /// 记录上一播放状态，若非则恢复为PlayAdPic
        /// </summary>
        public static PlayStatus LastPlayStatus = PlayStatus.None;
    }
}
