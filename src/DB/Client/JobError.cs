namespace DB.Client
{
    /// <summary>
    /// One problem that keeps a job from being uploaded, with the window that mends it and, for
    /// a logger's problem, the logger's serial.
    /// </summary>
    public class JobError
    {
        public ErrorWin Window;
        public string Message;
        public string Serial;

        public JobError(ErrorWin window, string message) : this(window, message, "")
        {
        }

        public JobError(ErrorWin window, string message, string serial)
        {
            Window = window;
            Message = message;
            Serial = serial;
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
