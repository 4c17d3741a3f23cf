namespace ViceController
{
    /// <summary>
    /// 命令类型
    /// </summary>
    public enum EnumViceCmdType
    {
        /// <summary>
        /// Both sides exchange these numbers inside ViceCmd, so keep the values fixed.
        /// </summary>
        Control = 0,        //控制类型: show_vice, show_setting, exit
        VideoAndImage = 1,  //媒体类型: items, total, pay, qr_code, face_pic, spec, sounds, clear
    }
}
