namespace DL6.DBObj
{
    /// <summary>
    /// The result of a database query or update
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
