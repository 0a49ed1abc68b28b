using System.Net.Security;
using Microsoft.Win32.SafeHandles;

namespace DL6_USB
{
    ///<summary>
    ///支持设备类型
    ///</summary>
    public enum DeviceModel
    {
        DL6,                            //DL6
        LQDM,                           //LQ-DM
        /// <summary>
        /// The default value is DL6, not Unknown, because DL6 is 0.
        /// </summary>
        Unknown
    }
}
