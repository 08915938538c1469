// Stands in for DevExpress criteria language: parses criteria text into operators, evaluates
// them against objects and writes them back as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Xpo;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        /// <summary>
        /// This stub parses only ||, &amp;&amp;, =, &gt;, Is [Not] Null and In (...), with
        /// bracketed or bare property paths, quoted text, ? parameters, numbers, true, false and
        /// null; other parts of XAF's criteria language, such as And, Or, &lt; or functions, throw
        /// FormatException here.
        /// </summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria))
            {
                return null;
            }
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        /// <summary>
        /// True when the object fits the criteria.
        /// </summary>
        public bool Fit(object obj)
        {
            return Truth(Evaluate(obj));
        }

        internal abstract object Evaluate(object obj);

        public abstract string LegacyToString();

        public override string ToString()
        {
            return LegacyToString();
        }

        internal static bool Truth(object v)
        {
            return v is bool && (bool)v;
        }

        /// <summary>
        /// A persistent object becomes its key, enums, bools and numbers become decimals.
        /// </summary>
        internal static object Normalize(object v)
        {
            if (v == null)
            {
                return null;
            }
            if (v is XPCustomObject)
            {
                return ((XPCustomObject)v).Key;
            }
            if (v is Enum)
            {
                return Convert.ToDecimal(Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType())));
            }
            if (v is bool)
            {
                return (bool)v ? 1m : 0m;
            }
            if (v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long || v is ulong || v is float || v is double || v is decimal)
            {
                return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
            }
            return v;
        }

        /// <summary>
        /// Orders two normalized values; a number and a numeric text compare as numbers, a Guid
        /// and its text as text.
        /// </summary>
        internal static int CompareValues(object a, object b)
        {
            a = Normalize(a);
            b = Normalize(b);
            if (a == null && b == null)
            {
                return 0;
            }
            if (a == null)
            {
                return -1;
            }
            if (b == null)
            {
                return 1;
            }
            decimal d;
            if (a is decimal && b is string && decimal.TryParse((string)b, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                b = d;
            }
            if (b is decimal && a is string && decimal.TryParse((string)a, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                a = d;
            }
            if (a is decimal && b is decimal)
            {
                return ((decimal)a).CompareTo((decimal)b);
            }
            if (a is Guid || b is Guid)
            {
                return string.Compare(a.ToString().Trim('{', '}'), b.ToString().Trim('{', '}'), StringComparison.OrdinalIgnoreCase);
            }
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }

        internal static readonly IComparer<object> Comparer = Comparer<object>.Create(CompareValues);

        internal static string ValueText(object v)
        {
            v = v is XPCustomObject ? ((XPCustomObject)v).Key : v;
            if (v == null)
            {
                return "null";
            }
            if (v is bool)
            {
                return (bool)v ? "true" : "false";
            }
            object n = Normalize(v);
            if (n is decimal)
            {
                return ((decimal)n).ToString(CultureInfo.InvariantCulture);
            }
            return "'" + v.ToString().Replace("'", "''") + "'";
        }
    }

    internal sealed class ValueOperand : CriteriaOperator
    {
        public object Value;

        internal override object Evaluate(object obj)
        {
            return Value;
        }

        public override string LegacyToString()
        {
            return ValueText(Value);
        }
    }

    internal sealed class PropertyOperand : CriteriaOperator
    {
        public string Path;

        internal override object Evaluate(object obj)
        {
            return XPCustomObject.GetPathValue(obj, Path);
        }

        public override string LegacyToString()
        {
            return "[" + Path + "]";
        }
    }

    internal sealed class BinaryOperator : CriteriaOperator
    {
        public string Op;
        public CriteriaOperator Left;
        public CriteriaOperator Right;

        internal override object Evaluate(object obj)
        {
            if (Op == "&&")
            {
                return Truth(Left.Evaluate(obj)) && Truth(Right.Evaluate(obj));
            }
            if (Op == "||")
            {
                return Truth(Left.Evaluate(obj)) || Truth(Right.Evaluate(obj));
            }
            object a = Left.Evaluate(obj);
            object b = Right.Evaluate(obj);
            if (a == null || b == null)
            {
                return Op == "=" && a == b;
            }
            if (Op == "=")
            {
                return CompareValues(a, b) == 0;
            }
            return CompareValues(a, b) > 0;
        }

        public override string LegacyToString()
        {
            return "(" + Left.LegacyToString() + " " + Op + " " + Right.LegacyToString() + ")";
        }
    }

    internal sealed class NullOperator : CriteriaOperator
    {
        public CriteriaOperator Operand;
        public bool Not;

        internal override object Evaluate(object obj)
        {
            return (Operand.Evaluate(obj) == null) != Not;
        }

        public override string LegacyToString()
        {
            return Operand.LegacyToString() + (Not ? " Is Not Null" : " Is Null");
        }
    }

    internal sealed class InOperator : CriteriaOperator
    {
        public CriteriaOperator Operand;
        public List<CriteriaOperator> Values = new List<CriteriaOperator>();

        internal override object Evaluate(object obj)
        {
            object a = Operand.Evaluate(obj);
            return Values.Any(v => a != null && CompareValues(a, v.Evaluate(obj)) == 0);
        }

        public override string LegacyToString()
        {
            return Operand.LegacyToString() + " In (" + string.Join(", ", Values.Select(v => v.LegacyToString()).ToArray()) + ")";
        }
    }

    /// <summary>
    /// Recursive-descent parser: or, and, comparison, operand.
    /// </summary>
    internal sealed class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int pos;
        private int paramIndex;

        public CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator c = ParseOr();
            SkipSpace();
            if (pos < text.Length)
            {
                throw Error("unexpected '" + text.Substring(pos) + "'");
            }
            return c;
        }

        private Exception Error(string message)
        {
            return new FormatException("Criteria parse error at " + pos + ": " + message + " in: " + text);
        }

        private void SkipSpace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        /// <summary>
        /// Consumes a symbol or a keyword (whole word, any case) when it comes next.
        /// </summary>
        private bool Take(string token)
        {
            SkipSpace();
            if (string.Compare(text, pos, token, 0, token.Length, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }
            int end = pos + token.Length;
            if (char.IsLetter(token[0]) && end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
            {
                return false;
            }
            pos = end;
            return true;
        }

        private CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            while (Take("||"))
            {
                left = new BinaryOperator { Op = "||", Left = left, Right = ParseAnd() };
            }
            return left;
        }

        private CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseComparison();
            while (Take("&&"))
            {
                left = new BinaryOperator { Op = "&&", Left = left, Right = ParseComparison() };
            }
            return left;
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParseOperand();
            if (Take("Is"))
            {
                bool not = Take("Not");
                if (!Take("Null"))
                {
                    throw Error("Null expected");
                }
                return new NullOperator { Operand = left, Not = not };
            }
            if (Take("In"))
            {
                InOperator op = new InOperator { Operand = left };
                if (!Take("("))
                {
                    throw Error("( expected");
                }
                do
                {
                    op.Values.Add(ParseOperand());
                }
                while (Take(","));
                if (!Take(")"))
                {
                    throw Error(") expected");
                }
                return op;
            }
            foreach (string op in new[] { "=", ">" })
            {
                if (Take(op))
                {
                    return new BinaryOperator { Op = op, Left = left, Right = ParseOperand() };
                }
            }
            return left;
        }

        private CriteriaOperator ParseOperand()
        {
            SkipSpace();
            if (pos >= text.Length)
            {
                throw Error("operand expected");
            }
            char ch = text[pos];
            if (ch == '(')
            {
                pos++;
                CriteriaOperator inner = ParseOr();
                if (!Take(")"))
                {
                    throw Error(") expected");
                }
                return inner;
            }
            if (ch == '[')
            {
                int end = text.IndexOf(']', pos);
                if (end < 0)
                {
                    throw Error("] expected");
                }
                string path = text.Substring(pos + 1, end - pos - 1).Trim();
                pos = end + 1;
                return new PropertyOperand { Path = path };
            }
            if (ch == '\'')
            {
                StringBuilder sb = new StringBuilder();
                pos++;
                while (true)
                {
                    if (pos >= text.Length)
                    {
                        throw Error("unterminated string");
                    }
                    if (text[pos] == '\'')
                    {
                        if (pos + 1 < text.Length && text[pos + 1] == '\'')
                        {
                            sb.Append('\'');
                            pos += 2;
                            continue;
                        }
                        pos++;
                        break;
                    }
                    sb.Append(text[pos++]);
                }
                return new ValueOperand { Value = sb.ToString() };
            }
            if (ch == '?')
            {
                pos++;
                if (paramIndex >= parameters.Length)
                {
                    throw Error("missing parameter");
                }
                return new ValueOperand { Value = parameters[paramIndex++] };
            }
            if (char.IsDigit(ch) || (ch == '-' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
            {
                int start = pos++;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                {
                    pos++;
                }
                return new ValueOperand { Value = decimal.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture) };
            }
            if (char.IsLetter(ch) || ch == '_')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.'))
                {
                    pos++;
                }
                string word = text.Substring(start, pos - start);
                switch (word.ToLowerInvariant())
                {
                    case "true": return new ValueOperand { Value = true };
                    case "false": return new ValueOperand { Value = false };
                    case "null": return new ValueOperand { Value = null };
                    case "not": case "is": case "in":
                        throw Error("operand expected before " + word);
                }
                return new PropertyOperand { Path = word };
            }
            throw Error("unexpected '" + ch + "'");
        }
    }
}
