namespace RenreLin.Models.Notification
{
    /// <summary>
    /// Values of Message.State.
    /// </summary>
    public static class MessageState
    {
        public const int Queued = 0;
        public const int Sent = 1;
        public const int Failed = 2;
    }

    /// <summary>
    /// The state a send attempt leaves on a message.
    /// </summary>
    public static class EmailStatus
    {
        public const int SendSuccess = MessageState.Sent;
        public const int SendFailure = MessageState.Failed;
    }
}
