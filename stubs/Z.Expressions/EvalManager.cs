// Stand-in for Z.Expressions (the paid "Eval Expression.NET" library): EvalManager, whose licence call is accepted and ignored.
namespace Z.Expressions
{
    /// <summary>
    /// Global settings of the expression evaluator.
    /// </summary>
    public static class EvalManager
    {
        /// <summary>
        /// Accepts a licence name and key; the stand-in needs no licence, so it does nothing.
        /// </summary>
        public static void AddLicense(string licenseName, string licenseKey)
        {
        }
    }
}
