// Stand-in for the ADO.NET providers of the remote services (not served by any registry): the statements the
// providers take, read from their SQL text. Only the forms a reader and an export send are understood.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ServiceProviders.Common
{
    /// <summary>
    /// One statement: SELECT * | columns FROM object [WHERE a = b [AND …]]; INSERT INTO object
    /// (columns) VALUES (values); CREATE TABLE object (column type, …); DROP TABLE object; TRUNCATE
    /// TABLE object or DELETE FROM object. Names may be quoted with "", [] or ``, and qualified by a
    /// schema, which is left aside; values are numbers, 'texts', NULL or parameters (@name, :name or ?).
    /// </summary>
    public sealed class Statement
    {
        public enum Kinds { Select, Insert, Create, Drop, Truncate }

        public Kinds Kind { get; private set; }

        public string ObjectName { get; private set; }

        /// <summary>Select: the columns (empty for *). Insert and create: the columns written or made.</summary>
        public List<string> Columns { get; } = new List<string>();

        /// <summary>Create: each column's type as written ("VARCHAR(40)").</summary>
        public List<string> ColumnTypes { get; } = new List<string>();

        /// <summary>Insert: the values, a Parameter for a parameter.</summary>
        public List<object> Values { get; } = new List<object>();

        /// <summary>Select: the conditions, all of which a row must meet.</summary>
        public List<Tuple<object, object>> Conditions { get; } = new List<Tuple<object, object>>();

        /// <summary>A parameter named in the text: by name, or by its place among the '?'s.</summary>
        public sealed class Parameter
        {
            public string Name;
            public int Position;
        }

        /// <summary>A column named in a condition.</summary>
        public sealed class ColumnReference
        {
            public string Name;
        }

        private readonly List<string> _tokens;
        private int _at;
        private int _positional;

        private Statement(string text)
        {
            _tokens = Tokenize(text);
        }

        public static Statement Parse(string text)
        {
            var statement = new Statement(text ?? string.Empty);
            statement.ParseStatement();
            return statement;
        }

        private void ParseStatement()
        {
            var verb = NextWord();
            switch (verb)
            {
                case "SELECT":
                    Kind = Kinds.Select;
                    if (Peek() == "*")
                        _at++;
                    else
                        Columns.AddRange(NameList());
                    ExpectWord("FROM");
                    ObjectName = QualifiedName();
                    if (PeekWord() == "WHERE")
                    {
                        _at++;
                        do
                        {
                            var left = Operand();
                            Expect("=");
                            Conditions.Add(Tuple.Create(left, Operand()));
                        } while (PeekWord() == "AND" && _at++ >= 0);
                    }
                    break;
                case "INSERT":
                    Kind = Kinds.Insert;
                    ExpectWord("INTO");
                    ObjectName = QualifiedName();
                    Expect("(");
                    Columns.AddRange(NameList());
                    Expect(")");
                    ExpectWord("VALUES");
                    Expect("(");
                    do
                    {
                        Values.Add(Operand());
                    } while (Peek() == "," && _at++ >= 0);
                    Expect(")");
                    if (Values.Count != Columns.Count)
                        throw new ServiceException("The INSERT names " + Columns.Count + " columns but gives " + Values.Count + " values.");
                    break;
                case "CREATE":
                    Kind = Kinds.Create;
                    ExpectWord("TABLE");
                    ObjectName = QualifiedName();
                    Expect("(");
                    do
                    {
                        Columns.Add(Name());
                        ColumnTypes.Add(ColumnType());
                    } while (Peek() == "," && _at++ >= 0);
                    Expect(")");
                    break;
                case "DROP":
                    Kind = Kinds.Drop;
                    ExpectWord("TABLE");
                    ObjectName = QualifiedName();
                    break;
                case "TRUNCATE":
                    Kind = Kinds.Truncate;
                    ExpectWord("TABLE");
                    ObjectName = QualifiedName();
                    break;
                case "DELETE":
                    Kind = Kinds.Truncate;
                    ExpectWord("FROM");
                    ObjectName = QualifiedName();
                    break;
                default:
                    throw new ServiceException("The statement '" + verb + "' is not supported by this service.");
            }
            if (Peek() == ";")
                _at++;
            if (_at < _tokens.Count)
                throw new ServiceException("Unexpected '" + _tokens[_at] + "' in the statement.");
        }

        private List<string> NameList()
        {
            var names = new List<string>();
            do
            {
                names.Add(Name());
            } while (Peek() == "," && _at++ >= 0);
            return names;
        }

        /// <summary>A name, schema-qualified or not; the last part is the object.</summary>
        private string QualifiedName()
        {
            var name = Name();
            while (Peek() == ".")
            {
                _at++;
                name = Name();
            }
            return name;
        }

        private string Name()
        {
            var token = Next();
            if (token.Length > 1 && (token[0] == '"' || token[0] == '[' || token[0] == '`'))
                return token.Substring(1, token.Length - 2);
            if (!char.IsLetter(token[0]) && token[0] != '_')
                throw new ServiceException("A name was expected instead of '" + token + "'.");
            return token;
        }

        /// <summary>A column type with its size, if any: "VARCHAR(40)", "DECIMAL(18, 4)".</summary>
        private string ColumnType()
        {
            var type = new StringBuilder(Name().ToUpperInvariant());
            while (Peek() != null && char.IsLetter(Peek()[0]))
                type.Append(' ').Append(Next().ToUpperInvariant());
            if (Peek() == "(")
            {
                type.Append(Next());
                while (Peek() != ")")
                    type.Append(Next());
                type.Append(Next());
            }
            return type.ToString();
        }

        private object Operand()
        {
            var token = Next();
            if (token == "?")
                return new Parameter { Position = _positional++ };
            if ((token[0] == '@' || token[0] == ':') && token.Length > 1)
                return new Parameter { Name = token.Substring(1), Position = _positional++ };
            if (token[0] == '\'')
                return token.Substring(1, token.Length - 2).Replace("''", "'");
            if (token.Equals("NULL", StringComparison.OrdinalIgnoreCase))
                return DBNull.Value;
            if (char.IsDigit(token[0]) || token[0] == '-')
                return decimal.Parse(token, CultureInfo.InvariantCulture);
            _at--;
            return new ColumnReference { Name = Name() };
        }

        private string Peek()
        {
            return _at < _tokens.Count ? _tokens[_at] : null;
        }

        private string PeekWord()
        {
            return Peek()?.ToUpperInvariant();
        }

        private string Next()
        {
            if (_at >= _tokens.Count)
                throw new ServiceException("The statement ends too early.");
            return _tokens[_at++];
        }

        private string NextWord()
        {
            return Next().ToUpperInvariant();
        }

        private void Expect(string token)
        {
            var next = Next();
            if (next != token)
                throw new ServiceException("'" + token + "' was expected instead of '" + next + "'.");
        }

        private void ExpectWord(string word)
        {
            var next = Next();
            if (!next.Equals(word, StringComparison.OrdinalIgnoreCase))
                throw new ServiceException("'" + word + "' was expected instead of '" + next + "'.");
        }

        /// <summary>Splits the text into names, quoted names and texts, numbers, parameters and signs.</summary>
        private static List<string> Tokenize(string text)
        {
            var tokens = new List<string>();
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                var start = i;
                if (c == '"' || c == '[' || c == '`' || c == '\'')
                {
                    var close = c == '[' ? ']' : c;
                    i++;
                    while (true)
                    {
                        if (i >= text.Length)
                            throw new ServiceException("A quote is not closed in the statement.");
                        if (text[i] == close)
                        {
                            if (close != ']' && i + 1 < text.Length && text[i + 1] == close)
                            {
                                i += 2;
                                continue;
                            }
                            break;
                        }
                        i++;
                    }
                    i++;
                    var token = text.Substring(start, i - start);
                    // A doubled quote inside a quoted name stands for one.
                    if (c == '"' || c == '`')
                        token = c + token.Substring(1, token.Length - 2).Replace(new string(c, 2), c.ToString()) + c;
                    tokens.Add(token);
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == ':' || (c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                {
                    i++;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.' && char.IsDigit(text[start])))
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
                else
                {
                    tokens.Add(c.ToString());
                    i++;
                }
            }
            return tokens;
        }
    }
}
