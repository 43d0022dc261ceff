namespace RenreLin.Models
{
    /// <summary>
    /// Contains metadata to control when task should run.
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// The parameterless constructor leaves the interval at zero.
        /// </summary>
        public Schedule()
        {
        }

        /// <summary>
        /// The interval is in minutes and is not checked, so zero or a negative value is accepted.
        /// </summary>
        public Schedule(int repetitionInterval)
        {
            RepetitionInterval = repetitionInterval;
        }

        /// <summary>
        /// How often a task should be repeated in minutes.
        /// </summary>
        public int RepetitionInterval { get; set; }
    }
}
