// Stand-in for FDO's OSGeo.FDO.Expression.Expression: the base of expression trees, with the parser
// for expression text. The parser knows numbers (whole ones become Int32 or Int64 values, others
// Double values), 'quoted' strings, property names, parentheses and the operators + - * / with the
// usual precedence, left to right. Anything else raises OSGeo.FDO.Common.Exception.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public abstract class Expression
    {
        public abstract ExpressionItemType ExpressionType { get; }

        /// <summary>
        /// FDO's own parser also accepts function calls, parameters, negation of a name or
        /// parenthesised expression, DATE, TIME and TIMESTAMP literals and double-quoted
        /// identifiers; in this stub each of these raises Common.Exception.
        /// </summary>
        public static Expression Parse(string expressionText)
        {
            var parser = new Parser(expressionText ?? string.Empty);
            var expression = parser.Sum();
            parser.SkipBlanks();
            if (!parser.AtEnd)
            {
                throw parser.Error();
            }
            return expression;
        }

        private class Parser
        {
            private readonly string text;
            private int position;

            public Parser(string text)
            {
                this.text = text;
            }

            public bool AtEnd => position >= text.Length;

            private char Current => AtEnd ? '\0' : text[position];

            public void SkipBlanks()
            {
                while (!AtEnd && char.IsWhiteSpace(Current))
                {
                    position++;
                }
            }

            public Common.Exception Error() => new Common.Exception($"Expression parse error at position {position}: '{text}'");

            public Expression Sum()
            {
                var left = Product();
                while (true)
                {
                    SkipBlanks();
                    if (Current != '+' && Current != '-')
                    {
                        return left;
                    }
                    var operation = Current == '+' ? BinaryOperations.BinaryOperations_Add : BinaryOperations.BinaryOperations_Subtract;
                    position++;
                    left = new BinaryExpression(left, operation, Product());
                }
            }

            private Expression Product()
            {
                var left = Factor();
                while (true)
                {
                    SkipBlanks();
                    if (Current != '*' && Current != '/')
                    {
                        return left;
                    }
                    var operation = Current == '*' ? BinaryOperations.BinaryOperations_Multiply : BinaryOperations.BinaryOperations_Divide;
                    position++;
                    left = new BinaryExpression(left, operation, Factor());
                }
            }

            private Expression Factor()
            {
                SkipBlanks();
                if (Current == '(')
                {
                    position++;
                    var inner = Sum();
                    SkipBlanks();
                    if (Current != ')')
                    {
                        throw Error();
                    }
                    position++;
                    return inner;
                }
                if (char.IsDigit(Current) || Current == '.' || (Current == '-' && position + 1 < text.Length && (char.IsDigit(text[position + 1]) || text[position + 1] == '.')))
                {
                    return Number();
                }
                if (Current == '\'')
                {
                    return String();
                }
                if (char.IsLetter(Current) || Current == '_')
                {
                    var start = position;
                    while (char.IsLetterOrDigit(Current) || Current == '_')
                    {
                        position++;
                    }
                    return new Identifier(text.Substring(start, position - start));
                }
                throw Error();
            }

            private DataValue Number()
            {
                var start = position;
                if (Current == '-')
                {
                    position++;
                }
                var whole = true;
                while (char.IsDigit(Current) || Current == '.')
                {
                    whole &= Current != '.';
                    position++;
                }
                if (Current == 'e' || Current == 'E')
                {
                    whole = false;
                    position++;
                    if (Current == '+' || Current == '-')
                    {
                        position++;
                    }
                    while (char.IsDigit(Current))
                    {
                        position++;
                    }
                }
                var number = text.Substring(start, position - start);
                if (whole && int.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var int32))
                {
                    return new Int32Value(int32);
                }
                if (whole && long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var int64))
                {
                    return new Int64Value(int64);
                }
                if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                {
                    return new DoubleValue(value);
                }
                position = start;
                throw Error();
            }

            private DataValue String()
            {
                var value = new System.Text.StringBuilder();
                position++;
                while (true)
                {
                    if (AtEnd)
                    {
                        throw Error();
                    }
                    if (Current == '\'')
                    {
                        position++;
                        if (Current != '\'')
                        {
                            return new StringValue(value.ToString());
                        }
                    }
                    value.Append(Current);
                    position++;
                }
            }
        }
    }
}
