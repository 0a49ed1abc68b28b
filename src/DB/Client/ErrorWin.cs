using System.Windows.Forms;

namespace DB.Client
{
  //窗体类型
    public enum ErrorWin
    {
        /// <summary>
        /// Values are implicit from 0, so inserting a member renumbers later ones.
        /// </summary>
        SysErr,                   //系统故障
        JobWin,                   //手动运行时测试/警告提示窗
        LogWin,                   //手动运行时逻辑提示窗
        RateWin                   //倍速状态下手动运行时逻辑提示窗
    }

}
