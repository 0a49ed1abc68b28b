namespace DL6.DBObj
{
    /// <summary>
    /// 数据库查询的结果类型
    /// </summary>
    public enum QueryResults {
        /// <summary>
        /// Success is 0, the default value, so an unassigned result reads as Success.
        /// </summary>
        Success,
        NoDatabase,
        AlreadyExists,
        WrongParameters,
        UnknownError
    }
}
