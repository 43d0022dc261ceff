// Stand-in for Z.Expressions (the paid "Eval Expression.NET" library): the Z.Expressions.Eval namespace,
// which the Admin imports with a using directive but takes nothing from.
namespace Z.Expressions.Eval
{
    internal static class EvalNamespace
    {
    }
}
