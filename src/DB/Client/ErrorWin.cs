namespace DB.Client
{
  // The window that mends a JobError
    public enum ErrorWin
    {
        SysErr,                   // system error
        JobWin,                   // job window
        LogWin,                   // logger window
        RateWin                   // job rates window
    }

}
