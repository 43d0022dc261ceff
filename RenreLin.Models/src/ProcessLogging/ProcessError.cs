namespace RenreLin.Models.ProcessLogging
{
    /// <summary>
    /// A ProcessMessage row (an error or a warning of the run itself, told apart by Type). It has
    /// no EmployeeId column, so EmployeeId stays null.
    /// </summary>
    public class ProcessError : CoreMessage
    {
    }
}
