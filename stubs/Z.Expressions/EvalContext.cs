// Stand-in for Z.Expressions (the paid "Eval Expression.NET" library): EvalContext, with the evaluation
// handed to DynamicExpresso.Core after rewriting the syntax DynamicExpresso lacks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DynamicExpresso;

namespace Z.Expressions
{
    /// <summary>
    /// Evaluates C# expression text with registered global constants, extension methods and assemblies.
    /// The public members of the data object given to Execute are usable bare in the expression.
    /// </summary>
    public class EvalContext
    {
        // DynamicExpresso reads "default" as a keyword, so the constant and the bare word go by this name.
        private const string DefaultName = "__default";
        private static readonly Type[] CommonTypes = { typeof(Regex), typeof(Environment), typeof(CultureInfo) };

        private readonly Dictionary<string, object> constants = new Dictionary<string, object>();
        private readonly List<Type> extensionTypes = new List<Type> { typeof(Enumerable) };
        private readonly List<Assembly> assemblies = new List<Assembly>();
        private readonly Dictionary<Tuple<Type, string>, Lambda> lambdas = new Dictionary<Tuple<Type, string>, Lambda>();

        /// <summary>
        /// Makes a constant usable by its name in every expression of this context.
        /// </summary>
        public void RegisterGlobalConstant(string name, object value)
        {
            constants[name == "default" ? DefaultName : name] = value;
            lock (lambdas) lambdas.Clear();
        }

        /// <summary>
        /// Makes the extension methods (and static members) of a type usable in expressions.
        /// </summary>
        public void RegisterExtensionMethod(Type type)
        {
            extensionTypes.Add(type);
            lock (lambdas) lambdas.Clear();
        }

        /// <summary>
        /// Makes the public types of an assembly usable by their names in expressions.
        /// </summary>
        public void RegisterAssembly(Assembly assembly)
        {
            assemblies.Add(assembly);
            lock (lambdas) lambdas.Clear();
        }

        /// <summary>
        /// Evaluates an expression and converts its result to T.
        /// </summary>
        public T Execute<T>(string code)
        {
            return Execute<T>(code, null);
        }

        /// <summary>
        /// Evaluates an expression whose bare identifiers may name public members of dataObject,
        /// and converts its result to T. Errors in the text or while running throw.
        /// </summary>
        public T Execute<T>(string code, object dataObject)
        {
            var type = dataObject?.GetType();
            var casts = new Dictionary<string, Type>();
            var text = Rewritten.GetOrAdd(code, Rewrite);
            text = type == null ? text : CastToRuntimeTypes(text, dataObject, casts);
            var key = Tuple.Create(type, text);
            Lambda lambda;
            lock (lambdas)
            {
                if (!lambdas.TryGetValue(key, out lambda))
                {
                    lambda = Parse(text, type, casts);
                    lambdas[key] = lambda;
                }
            }
            var result = type == null ? lambda.Invoke() : lambda.Invoke(new[] { dataObject });
            if (result == null) return default(T);
            if (result is T value) return value;
            if (typeof(T) == typeof(string)) return (T)(object)result.ToString();
            return (T)Convert.ChangeType(result, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        private Lambda Parse(string code, Type type, Dictionary<string, Type> casts)
        {
            var lateBind = casts.ContainsValue(typeof(object)) ? InterpreterOptions.LateBindObject : InterpreterOptions.None;
            var interpreter = new Interpreter(InterpreterOptions.Default | InterpreterOptions.LambdaExpressions | lateBind);
            var members = new HashSet<string>(type == null ? new string[0] : type.GetMembers().Select(m => m.Name));
            var words = new HashSet<string>(Regex.Matches(code, @"[A-Za-z_]\w*").Cast<Match>().Select(m => m.Value));
            // Types are referenced only when the text names them, and never over a member of the data object.
            foreach (var t in CommonTypes.Concat(assemblies.SelectMany(a => a.GetExportedTypes())))
            {
                if (!t.IsNested && !t.IsGenericTypeDefinition && words.Contains(t.Name) && !members.Contains(t.Name))
                {
                    interpreter.Reference(t);
                }
            }
            foreach (var t in extensionTypes)
            {
                interpreter.Reference(t);
            }
            foreach (var cast in casts)
            {
                interpreter.Reference(cast.Value, cast.Key);
            }
            foreach (var constant in constants)
            {
                interpreter.SetVariable(constant.Key, constant.Value, constant.Value?.GetType() ?? typeof(object));
            }
            return type == null ? interpreter.Parse(code) : interpreter.Parse(code, new Parameter("this", type));
        }

        /// <summary>
        /// Binds member chains that start at a member of the data object against the run-time objects,
        /// as the real library does: where a member's current value has a public run-time type other
        /// than the declared one (an interface such as IEmployment, a base class, object, a Nullable)
        /// and that type has the next member, the chain so far is cast to it, under a type name added
        /// to casts. Where the value is null and the declared type lacks the next property, the chain
        /// is cast to object and bound late, so a guard such as "?." or "== null ?" still works.
        /// The text has been through Rewrite, so its only literals are "..." strings.
        /// </summary>
        private static string CastToRuntimeTypes(string code, object dataObject, Dictionary<string, Type> casts)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < code.Length)
            {
                char c = code[i];
                if (c == '"')
                {
                    int start = i++;
                    while (code[i] != '"') i += code[i] == '\\' ? 2 : 1;
                    sb.Append(code, start, ++i - start);
                }
                else if (char.IsLetterOrDigit(c) || c == '_')
                {
                    int start = i;
                    while (i < code.Length && (char.IsLetterOrDigit(code[i]) || code[i] == '_')) i++;
                    var text = code.Substring(start, i - start);
                    int before = start - 1;
                    while (before >= 0 && char.IsWhiteSpace(code[before])) before--;
                    object value = dataObject;
                    var member = char.IsDigit(c) || (before >= 0 && code[before] == '.') ? null : FindMember(dataObject.GetType(), text);
                    while (member != null)
                    {
                        var link = Link.Match(code, i);
                        if (!link.Success) break;
                        try
                        {
                            value = value == null ? null : member is PropertyInfo property ? property.GetValue(value) : ((FieldInfo)member).GetValue(value);
                        }
                        catch (TargetInvocationException)
                        {
                            value = null;
                        }
                        var declared = member is PropertyInfo declaredProperty ? declaredProperty.PropertyType : ((FieldInfo)member).FieldType;
                        var next = link.Groups[2].Value;
                        var method = link.Groups[3].Success;
                        var runtime = value?.GetType() ?? (method || FindMembers(declared, next).Length > 0 ? declared : typeof(object));
                        var linkText = link.Value;
                        if (runtime == typeof(object) || (runtime != declared && runtime.IsVisible && FindMembers(runtime, next).Length > 0))
                        {
                            var name = TypeNames.GetOrAdd(runtime, t => "__" + Regex.Replace(t.FullName, @"\W", "_"));
                            casts[name] = runtime;
                            text = "((" + name + ")(" + text + "))";
                            // A value known not to be null takes no "?." (a value type cannot).
                            linkText = value == null ? linkText : link.Groups[1].Value.Replace("?", "") + linkText.Substring(link.Groups[1].Length);
                            declared = runtime;
                        }
                        text += linkText;
                        i += link.Length;
                        member = method || declared == typeof(object) ? null : FindMember(declared, next);
                    }
                    sb.Append(text);
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        // The next link of a member chain: "." or "?.", a name, and "(" when the name is a method.
        private static readonly Regex Link = new Regex(@"\G(\s*\??\.)\s*([A-Za-z_]\w*)(\s*\()?");

        // The texts as rewritten for DynamicExpresso, and the names under which types are cast.
        private static readonly ConcurrentDictionary<string, string> Rewritten = new ConcurrentDictionary<string, string>();
        private static readonly ConcurrentDictionary<Type, string> TypeNames = new ConcurrentDictionary<Type, string>();

        // The public members of a type by name (of an interface, with those of the interfaces it extends), looked up once.
        private static readonly ConcurrentDictionary<Tuple<Type, string>, MemberInfo[]> Members = new ConcurrentDictionary<Tuple<Type, string>, MemberInfo[]>();

        private static MemberInfo[] FindMembers(Type type, string name)
        {
            return Members.GetOrAdd(Tuple.Create(type, name), key => key.Item1.GetMember(key.Item2)
                .Concat(key.Item1.IsInterface ? key.Item1.GetInterfaces().SelectMany(t => t.GetMember(key.Item2)) : new MemberInfo[0]).ToArray());
        }

        // A public property (not an indexer) or field of a type by name.
        private static MemberInfo FindMember(Type type, string name)
        {
            return FindMembers(type, name).FirstOrDefault(m => m is FieldInfo || (m is PropertyInfo p && p.GetIndexParameters().Length == 0));
        }

        /// <summary>
        /// Rewrites, outside string literals, what DynamicExpresso does not read: '...' and @'...' strings,
        /// @"..." strings, $"..." interpolated strings, and the bare word default.
        /// </summary>
        private static string Rewrite(string code)
        {
            var sb = new StringBuilder();
            RewriteCode(code, 0, sb, false);
            return sb.ToString();
        }

        // Copies code from position i, rewriting as it goes. Inside an interpolation hole it stops at the
        // closing brace or the format colon and returns that position.
        private static int RewriteCode(string code, int i, StringBuilder sb, bool inHole)
        {
            int depth = 0;
            while (i < code.Length)
            {
                char c = code[i];
                char next = i + 1 < code.Length ? code[i + 1] : '\0';
                if (c == '$' && (next == '"' || (next == '@' && i + 2 < code.Length && code[i + 2] == '"')))
                {
                    i = RewriteInterpolated(code, next == '@' ? i + 3 : i + 2, next == '@', sb);
                }
                else if (c == '@' && next == '$' && i + 2 < code.Length && code[i + 2] == '"')
                {
                    i = RewriteInterpolated(code, i + 3, true, sb);
                }
                else if (c == '"' || c == '\'' || (c == '@' && (next == '"' || next == '\'')))
                {
                    bool verbatim = c == '@';
                    char quote = verbatim ? next : c;
                    int start = verbatim ? i + 2 : i + 1;
                    var text = new StringBuilder();
                    for (i = start; ; i++)
                    {
                        if (i >= code.Length) throw new ArgumentException("Unterminated string literal at position " + start + ".");
                        if (code[i] == quote && !(verbatim && i + 1 < code.Length && code[i + 1] == quote)) break;
                        if (verbatim && code[i] == quote) i++;
                        else if (!verbatim && code[i] == '\\' && i + 1 < code.Length) text.Append(code[i++]);
                        text.Append(code[i]);
                    }
                    sb.Append(Quote(text.ToString(), verbatim));
                    i++;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < code.Length && (char.IsLetterOrDigit(code[i]) || code[i] == '_')) i++;
                    var word = code.Substring(start, i - start);
                    int after = i;
                    while (after < code.Length && char.IsWhiteSpace(code[after])) after++;
                    bool bare = word == "default" && (after >= code.Length || code[after] != '(') && (start == 0 || code[start - 1] != '.');
                    sb.Append(bare ? DefaultName : word);
                }
                else
                {
                    if (inHole)
                    {
                        if ((c == '}' || c == ':') && depth == 0) return i;
                        if (c == '(' || c == '[' || c == '{') depth++;
                        if (c == ')' || c == ']' || c == '}') depth--;
                    }
                    sb.Append(c);
                    i++;
                }
            }
            if (inHole) throw new ArgumentException("Unterminated interpolated string.");
            return i;
        }

        // Turns an interpolated string whose text starts at position i into a concatenation and
        // returns the position after its closing quote.
        private static int RewriteInterpolated(string code, int i, bool verbatim, StringBuilder sb)
        {
            var text = new StringBuilder();
            sb.Append("(\"\"");
            while (true)
            {
                if (i >= code.Length) throw new ArgumentException("Unterminated interpolated string.");
                char c = code[i];
                char next = i + 1 < code.Length ? code[i + 1] : '\0';
                if (c == '"' && !(verbatim && next == '"')) break;
                if ((c == '{' && next == '{') || (c == '}' && next == '}') || (c == '"' && verbatim))
                {
                    text.Append(c);
                    i += 2;
                }
                else if (c == '\\' && !verbatim && next != '\0')
                {
                    text.Append(c).Append(next);
                    i += 2;
                }
                else if (c == '{')
                {
                    sb.Append(" + ").Append(Quote(text.ToString(), verbatim)).Append(" + (");
                    text.Clear();
                    var hole = new StringBuilder();
                    i = RewriteCode(code, i + 1, hole, true);
                    if (code[i] == ':')
                    {
                        int end = code.IndexOf('}', i);
                        if (end < 0) throw new ArgumentException("Unterminated interpolated string.");
                        sb.Append("string.Format(").Append(Quote("{0" + code.Substring(i, end - i) + "}", true)).Append(", ").Append(hole).Append(')');
                        i = end;
                    }
                    else
                    {
                        sb.Append(hole);
                    }
                    sb.Append(')');
                    i++;
                }
                else
                {
                    text.Append(c);
                    i++;
                }
            }
            sb.Append(" + ").Append(Quote(text.ToString(), verbatim)).Append(')');
            return i + 1;
        }

        // Writes text as a double-quoted C# string. Regular text keeps its backslash escapes; verbatim text has none.
        private static string Quote(string text, bool verbatim)
        {
            var sb = new StringBuilder("\"");
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && !verbatim && i + 1 < text.Length)
                {
                    char escaped = text[++i];
                    sb.Append(escaped == '\'' ? "'" : "\\" + escaped);
                }
                else if (c == '\\' || c == '"') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
