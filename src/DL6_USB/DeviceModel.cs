namespace DL6_USB
{
    ///<summary>
    ///Supported device types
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
