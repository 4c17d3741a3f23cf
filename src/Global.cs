using System.Windows.Forms;

using ViceController;

namespace ViceDisplay
{
    public enum PlayStatus
    {
        /// <summary>
        /// None is the starting value of ViceContext.LastPlayStatus.
        /// </summary>
        None = 0,
        PlayAdPic = 1,          //图片轮循播放
        PlayVideo = 2,          //视频播放
        PlayItemPic = 3,        //商品图片播放
        ShowPayQR = 4,          //显示付款二维码
        PlaySpec = 5,           //全屏显示(预留将来使用)
        PlayFacePic = 6,        //播放脸部图片
    }

    /// <summary>
    /// 执行命令代理
    /// </summary>
    /// <param name="cmd"></param>
    public delegate void ExecutCmd(ViceCmd cmd);
}
