/*
 * Models the named groups of a .NET regex pattern and rewrites their "(?<name>" headers in place.
 * RegexGroup holds one group's text, start offset, name and alias. RegexGroupHelper.BuildTree
 * renames every header to G0, G1 and so on in text order. SmartRegex parses a pattern into
 * RegexGroup items and fills each Alias from the stored patterns read through the regexp service.
 * Its UpdatePattern carries names from a named version of a pattern onto another version, and
 * UpdateNames writes them into the text. Each header edit shifts the StartPos of later groups by
 * the change in length, so offsets stay valid within one pass.
 */
namespace PatternBuilder.RegexGroupHelper
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using PatternBuilder.BusinessLayer.Services;
    using PatternBuilder.Storage.MsSqlStorage;

    /// <summary>
    /// Расширение для регулярного выражения. Добавляет свойства и методы для работы с группами.
    /// </summary>
    public class RegexGroup
    {
        /// <summary>
        /// Index of the group's opening "(" within the whole pattern.
        /// </summary>
        private int startPos;
        private string expression;
        private string groupName;
        private string alias;

        public RegexGroup() { }

        /// <summary>
        /// Начальная позиция.
        /// </summary>
        public int StartPos
        {
            get { return startPos; }
            set { startPos = value; }
        }
        
        /// <summary>
        /// Длина.
        /// </summary>
        public int Length
        {
            get { return Expression.Length; }
        }

        /// <summary>
        /// Конечная позиция.
        /// </summary>
        public int EndPos
        {
            // Index of the group's last character: StartPos 4 with Expression "(?<a>x)" (length 7)
            // gives 10.
            get { return startPos + Length - 1; }
        }
        /// <summary>
        /// Собственно само выражение в виде ([...])
        /// </summary>
        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }
        /// <summary>
        /// То же самое выражение, только без имени.
        /// Например: (?&lt;Name1&gt;\d{4,5}), выражения, которое захватит числово длиной от 4 до 5,
        /// а Name1 будет именем группы.
        /// То же самое выражение в NamelessExpression будет: (\d{4,5})
        /// </summary>
        public string NamelessExpression
        {
            get { return GetNamelessExpression(expression); }
        }

        /// <summary>
        /// Имя группы.
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Альяс группы. Группа может быть сопоставима с динамической переменной.
        /// </summary>
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        /// <summary>
        /// Токен, с помощью которого удаються имена groupName из выражения.
        /// Можно еще определить по размеру имени.
        /// </summary>
        public static string GetNamelessExpression_old(string groupRegex)
        {
            if (groupRegex == null)
                return string.Empty;
            // The pattern matches a group name right after "?<" and before ">". Each match cuts
            // the text from three characters before the name up to and including the character
            // after the name, and the pieces between matches are kept.
            Regex rp = new Regex(@"(?<=\?<)[\w_][\w\d_]*?(?=>)");
            var strB = new StringBuilder();
            int lastIndex = 0;
            rp.Matches(groupRegex).Cast<Match>().Select(t => new Tuple<int, int>(t.Index, t.Index + t.Length - 1)).OrderBy(p => p.Item1).ToList().ForEach(p =>
                {
                    strB.Append(groupRegex, lastIndex, p.Item1 - lastIndex - 3);
                    lastIndex = p.Item2 + 2;
                });
            strB.Append(groupRegex, lastIndex, groupRegex.Length - lastIndex);
            return strB.ToString();
        }
        public static string GetNamelessExpression(string groupRegex)
        {
            // Returns the text as given, with null becoming empty. NamelessExpression, alias
            // lookup and change detection all go through this.
            return groupRegex ?? string.Empty;
        }
    }

    public class RegexGroupHelper
    {
        private string expression;

        public RegexGroupHelper(string regex)
        {
            SetExpression(regex);
        }

        /// <summary>
        /// Выражение
        /// </summary>
        public string Expression
        {
            get { return expression; }
        }

        /// <summary>
        /// Устанавливает выражение.
        /// </summary>
        private void SetExpression(string value)
        {
            expression = value;
        }

        /// <summary>
        /// Повторно раставляем имена групп.
        /// </summary>
        public void BuildTree()
        {
            // Matches each "(?<name>" header whose name starts with a word character, so only
            // named groups are collected.
            Regex rp = new Regex(@"\(\?<(\w[\w\d]*)>");
            IEnumerable<Tuple<int, int, string>> groupNames = rp.Matches(Expression).Cast<Match>().
                Select(t => new Tuple<int, int, string>(t.Index, t.Index + t.Groups[1].Value.Length , t.Groups[1].Value));

            int i;
            List<RegexGroup> lstRegexGroup = new List<RegexGroup>();

            // Groups are handled in text order, so a header edit only needs to shift the entries
            // after it.
            foreach (var matches in groupNames.OrderBy(t => t.Item1))
            {


                lstRegexGroup.Add(
                    new RegexGroup()
                    {
                        Expression = "(?<" + matches.Item3 + ">",
                        StartPos = matches.Item1,
                        GroupName = GetGroupName("(?<" + matches.Item3 + ">")
                    });
            }

            // The index i gives the new name. For "(?<year>\d{4})-(?<m>\d\d)", "?<year>" (7 chars)
            // becomes "?<G0>" (5 chars), moving m's start from 15 to 13. "?<m>" then becomes
            // "?<G1>", giving "(?<G0>\d{4})-(?<G1>\d\d)".
            for (i = 0; i < lstRegexGroup.Count; i++)
            {
                string strGroupName = GetGroupName(lstRegexGroup[i].Expression);
                if (string.IsNullOrWhiteSpace(strGroupName))
                {
                    //Пустую группу маркируем как G(номер группы)
                    //А цифры мы получим из индекса группы.
                    string temp = string.Format("(?<G{0}>", i);
                    // Inserts after the "(" at StartPos, and every later group moves right by the
                    // inserted length.
                    SetExpression(Expression.Insert(lstRegexGroup[i].StartPos + 1, temp));
                    for (int j = i + 1; j < lstRegexGroup.Count; j++)
                        lstRegexGroup[j].StartPos += temp.Length;
                }
                else
                {
                    string temp = string.Format("?<G{0}>", i);
                    // Removes "?<name>" (name length + 3 characters) and inserts the new header.
                    // Later groups shift by the difference; for name "abc" with i = 1 that is 5 -
                    // 6 = -1.
                    int CorrectLength = temp.Length - strGroupName.Length - 3;
                    SetExpression(Expression.Remove(lstRegexGroup[i].StartPos + 1, strGroupName.Length + 3)
                      .Insert(lstRegexGroup[i].StartPos + 1, temp));
                    for (int j = i + 1; j < lstRegexGroup.Count; j++)
                        lstRegexGroup[j].StartPos += CorrectLength;
                }
            }

        }

        /// <summary>
        /// Получет имя группы из выражения.
        /// </summary>
        private string GetGroupName(string groupExpression)
        {
            Regex rp = new Regex(@"\(\?<(\w[\w\d]*)>");
            return rp.Matches(groupExpression).Cast<Match>().Select(p=>p.Groups[1].Value.ToString()).FirstOrDefault() ?? string.Empty;

        }

        private string GetNamelessExpression(string expression)
        {
            return string.Empty;
        }
    }

    public class SmartRegex
    {
        private string expression;

        /// <summary>
        /// Groups parsed from the current expression, rebuilt whenever the expression is rewritten.
        /// </summary>
        private List<RegexGroup> regexGrpus;
        public SmartRegex(string expression)
        {
            this.expression = expression;
            // Constructing an instance already reads every stored pattern through the regexp
            // service, via GetRegexGroups.
            regexGrpus = GetRegexGroups(expression);
        }

        /// <summary>
        /// Выражение
        /// </summary>
        public string Expression
        {
            get { return expression; }
        }

        public List<RegexGroup> RegexGrpus
        {
            get { return regexGrpus; }
        }

        /// <summary>
        /// Adopts expressionWithNames first. Only if the plain expression differs does it switch to
        /// the plain text. It then pairs each new group with an old group of equal group text and
        /// copies the old names across.
        /// </summary>
        public void UpdatePattern(string expression, string expressionWithNames)
        {
            this.expression = expressionWithNames;
            this.regexGrpus = GetRegexGroups(this.expression);
            if (IsRegexExpressionChanged(expressionWithNames, expression))
            {
                var dictionaryNewOld = new Dictionary<RegexGroup, RegexGroup>(); // словарь групп <new, old>
                // Keeps the groups parsed from the named version as the source of names before
                // they are replaced by the plain version's groups.
                List<RegexGroup> lstTemp = this.regexGrpus;
                this.expression = expression;
                this.regexGrpus = GetRegexGroups(expression);
                //Проверяем или нету пустых названий групп.
                //Дополняем пустые названия названиями с лишнего списка
                foreach (var grp in this.regexGrpus)
                {
                    // Pairs each new group with the first old group of equal text. Several new
                    // groups can receive the same old group here.
                    var query = lstTemp.FirstOrDefault(p => p.NamelessExpression == grp.NamelessExpression);
                    if (query != null && !dictionaryNewOld.ContainsKey(grp))
                        dictionaryNewOld.Add(grp, query);
                }
                //проверяем или нету новых групп в выражении.
                foreach (var grp in this.regexGrpus)
                {
                    var query = lstTemp.FirstOrDefault(p => p.NamelessExpression == grp.NamelessExpression);
                    // Here a pairing is added only if the new group is still unpaired and the old
                    // group is not yet used.
                    if (query != null && !dictionaryNewOld.ContainsKey(grp) && !dictionaryNewOld.ContainsValue(query))
                        dictionaryNewOld.Add(grp, query);
                }

                //Добавляем новые имена группам.
                foreach (var dt in dictionaryNewOld)
                {
                    // The dictionary is keyed by group instance, so copying names changes the
                    // objects in regexGrpus that UpdateNames reads next.
                    dt.Key.GroupName = dt.Value.GroupName;
                }
                UpdateNames();
            }
        }

        /// <summary>
        /// For each group, compares the name in its header text with GroupName. A header is
        /// inserted when the text has no name, replaced when both are present, and removed when
        /// GroupName is blank. Later StartPos values are shifted after each edit.
        /// </summary>
        public void UpdateNames()
        {
            for (int i = 0; i < regexGrpus.Count; i++)
            {
                string sTemp = GetGroupName(regexGrpus[i].Expression);
                if (string.IsNullOrWhiteSpace(sTemp))
                {
                    if (!string.IsNullOrWhiteSpace(regexGrpus[i].GroupName))
                    {
                        var temp = @"?<" + regexGrpus[i].GroupName + @">";
                        this.expression = Expression.Insert(regexGrpus[i].StartPos + 1, temp);
                        for (int j = i + 1; j < regexGrpus.Count; j++)
                            regexGrpus[j].StartPos += temp.Length;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(regexGrpus[i].GroupName))
                    {
                        string temp = @"?<" + regexGrpus[i].GroupName + @">";
                        // The "?<" + name + ">" header is name length + 3 characters. Replacing
                        // "ab" with "long" shifts later groups by 7 - 5 = 2, and an equal name
                        // shifts by 0.
                        int CorrectLength = temp.Length - sTemp.Length - 3;
                        this.expression = Expression.Remove(regexGrpus[i].StartPos + 1, sTemp.Length + 3).
                            Insert(regexGrpus[i].StartPos + 1, temp);

                        for (int j = i + 1; j < regexGrpus.Count; j++)
                            regexGrpus[j].StartPos += CorrectLength;
                    }
                    else
                    {
                        // Removal example: "(?<ab>x)" loses "?<ab>" (2 + 3 = 5 characters) to
                        // become "(x)", and later groups move left by 5.
                        int CorrectLength = sTemp.Length + 3;
                        this.expression = Expression.Remove(regexGrpus[i].StartPos + 1, CorrectLength);

                        for (int j = i + 1; j < regexGrpus.Count; j++)
                            regexGrpus[j].StartPos -= CorrectLength;
                    }
                }
            }
            // Reparsing refreshes StartPos, Expression and Alias from the final text, which reads
            // the stored patterns again.
            this.regexGrpus = GetRegexGroups(this.expression);

        }


        /// <summary>
        /// Выделяет группы из выражения.
        /// </summary>
        private List<RegexGroup> GetRegexGroups(string regexExpression)
        {
            Regex rp = new Regex(@"\(\?<(\w[\w\d]*)>");
            IEnumerable<Tuple<int, string>> groupNames = rp.Matches(regexExpression).Cast<Match>().
                Select(t => new Tuple<int, string>(t.Index, t.Groups[1].Value));

            var temp = new List<RegexGroup>();

            List<Regexp> patterns;
            // All stored patterns are loaded once per parse, and the service is disposed before
            // the groups are built.
            using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                patterns = service.GetAllRegexpes();
            }

            foreach (var matches in groupNames.OrderBy(p => p.Item1))
            {
                // The header "(?<name>" is name length + 4 characters. For "(?<d>\d+)", dropping
                // it and adding "(" gives "(\d+)", and stripping the outer pair gives "\d+".
                var groupText = GetGroupText(regexExpression, matches.Item1);
                var nml = RegexGroup.GetNamelessExpression("(" + groupText.Substring(matches.Item2.Length + 4));
                if(nml.Length> 2)
                    nml = nml.Substring(1, nml.Length - 2);
                // Alias is the Name of the first stored pattern whose Expression equals the group
                // body exactly, or empty when there is none or its name is null.
                var query = patterns.FirstOrDefault(p=> p.Expression == nml);
                var toRet = query == null ? String.Empty : query.Name ?? String.Empty;
                temp.Add(
                    new RegexGroup()
                    {
                        Expression = groupText,
                        StartPos = matches.Item1,
                        GroupName = GetGroupName(groupText),
                        Alias = toRet,
                    });
            }
            return temp;
        }

        /// <summary>
        /// Получет имя группы из выражения.
        /// </summary>
        private string GetGroupName(string groupExpression)
        {
            Regex rp = new Regex(@"\(\?<(\w[\w\d]*)>");
            // Only a match whose index is 0 counts, so the name must follow a leading "(?<" in the
            // given text.
            return rp.Matches(groupExpression).Cast<Match>().Where(p => p.Groups[0].Index == 0).Select(p => p.Groups[1].Value.ToString()).FirstOrDefault() ?? string.Empty;
        }

        private static string GetGroupText(string text, int start)
        {
            // Scans from the "(" at start, counting parenthesis depth, and returns the text
            // through the ")" that brings the depth back to zero. A backslash skips the next
            // character, and nothing counts inside [...] until "]". For "(?<a>[(]x\))y" this
            // returns "(?<a>[(]x\))". Unbalanced text returns everything from start to the end.
            int depth = 0;
            bool inClass = false;
            for (int k = start; k < text.Length; k++)
            {
                char c = text[k];
                if (c == '\\') k++;
                else if (inClass) inClass = c != ']';
                else if (c == '[') inClass = true;
                else if (c == '(') depth++;
                else if (c == ')' && --depth == 0)
                    return text.Substring(start, k - start + 1);
            }
            return text.Substring(start);
        }

        private bool IsRegexExpressionChanged(string regexExpr, string dataGridExpr)
        {
            // GetNamelessExpression returns its input unchanged, so any textual difference between
            // the two versions counts as a change.
            var temp2 = RegexGroup.GetNamelessExpression(regexExpr);
            return dataGridExpr != temp2;
        }
    }
}
