using System.Collections.Generic;

namespace ViceDisplay
{
    //副屏数据库接口
    public interface IDbHelper
    {
        //从本地库中加载参数
        Dictionary<string, string> LoadParamFromLocalDb(List<string> paramNameList);
        //从服务端加载参数
        Dictionary<string, string> LoadParamFromServerDb(List<string> paramNameList);
        //保存参数到本地库中
        bool SaveParamToLocalDb(Dictionary<string, string> paramData);
        //保存参数到本地服务端中
        bool SaveParamToServerDb(Dictionary<string, string> paramData);
    }
}
