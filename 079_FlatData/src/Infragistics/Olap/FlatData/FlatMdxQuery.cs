namespace Infragistics.Olap.FlatData
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Infragistics.Olap.Core.Data;

    /// <summary>
    /// Runs the MDX that MdxQueryBuilder writes over a FlatCube:
    /// SELECT [NON EMPTY] set [DIMENSION PROPERTIES p, ...] ON COLUMNS|ROWS|AXIS(n)|n, ...
    /// FROM [cube] [WHERE set]; a set is {s, ...}, (s, ...), CrossJoin(s, ...), Hierarchize(s),
    /// AddCalculatedMembers(s), a member, or a level, hierarchy or member with .Members,
    /// .AllMembers or .Children.
    /// </summary>
    internal class FlatMdxQuery
    {
        readonly FlatCube _cube;
        readonly List<string> _tokens;
        int _pos;

        public FlatMdxQuery(FlatCube cube, string statement)
        {
            this._cube = cube;
            // The whole statement is split into tokens first; parsing then walks them with _pos.
            this._tokens = Tokenize(statement);
        }

        class AxisSpec
        {
            public int Index;
            public bool NonEmpty;
            public List<List<FlatMember>> Tuples;
        }

        public Result Execute()
        {
            var axes = new List<AxisSpec>();
            List<List<FlatMember>> slicer = null;

            this.Expect("SELECT");
            // Axes are read up to FROM, separated by commas. With no axes, the result is a single
            // cell over all the items the slicer keeps.
            while (this.Peek() != "FROM")
            {
                var spec = new AxisSpec();
                if (this.Accept("NON"))
                {
                    this.Expect("EMPTY");
                    spec.NonEmpty = true;
                }
                spec.Tuples = this.ParseSet();
                if (this.Accept("DIMENSION"))
                {
                    this.Expect("PROPERTIES");
                    // Dimension properties are skipped, each taken as one token.
                    do { this.Next(); } while (this.Accept(","));
                }
                this.Expect("ON");
                spec.Index = this.ParseAxisIndex();
                axes.Add(spec);
                if (!this.Accept(","))
                    break;
            }

            this.Expect("FROM");
            // The cube name is skipped without being checked.
            this.Next();
            if (this.Accept("WHERE"))
                slicer = this.ParseSet();
            // Any token left after the WHERE set is an error.
            if (this._pos < this._tokens.Count)
                throw new FormatException("Unexpected '" + this._tokens[this._pos] + "' in the MDX statement.");

            // The axes are put in index order. Only the order matters, so the indices need not run
            // without gaps; the result names them Axis0, Axis1 and so on by position.
            axes = axes.OrderBy(a => a.Index).ToList();
            return this.Evaluate(axes, slicer);
        }

        Result Evaluate(List<AxisSpec> axes, List<List<FlatMember>> slicer)
        {
            var items = this._cube.Items;
            // Within the slicer, tuples are alternatives, and the members of one tuple must all
            // match. An empty slicer set keeps every item.
            if (slicer != null && slicer.Count > 0)
                items = items.Where(i => slicer.Any(t => t.All(m => m.Matches(i)))).ToList();

            FlatMeasure defaultMeasure = null;
            // A measure in the slicer becomes the default. Otherwise the cube's first measure is
            // used, and with no measures at all every cell is empty.
            if (slicer != null)
                defaultMeasure = slicer.SelectMany(t => t).Where(m => m.Measure != null).Select(m => m.Measure).FirstOrDefault();
            if (defaultMeasure == null)
                defaultMeasure = this._cube.Measures.FirstOrDefault();

            // NON EMPTY drops the tuples of an axis with no value in any cell.
            var tuples = axes.Select(a => a.Tuples).ToList();
            // Axes are filtered in order, each one against the already filtered earlier axes.
            for (int k = 0; k < axes.Count; k++)
            {
                if (!axes[k].NonEmpty)
                    continue;
                int axisIndex = k;
                tuples[k] = tuples[k].Where(t =>
                    Combinations(tuples, axisIndex).Any(other => this.Value(items, t.Concat(other), defaultMeasure) != null)).ToList();
            }

            var result = new Result();
            // If any axis is left with no tuples, the whole result is empty.
            if (tuples.Any(t => t.Count == 0))
            {
                result.IsEmpty = true;
                return result;
            }

            for (int k = 0; k < tuples.Count; k++)
            {
                var axisTuples = tuples[k].Select((t, i) => new Infragistics.Olap.Core.Data.Tuple(t.Select((m, mi) => ToAxisMember(m, tuples[k], i, mi)).ToList())).ToList();
                // The member count of the first tuple stands for the whole axis, so all tuples of
                // an axis must be the same length.
                result.Axes.Add(new Axis(axisTuples, axisTuples[0].Members.Count) { Name = "Axis" + k });
            }

            // The cell count is the product of the axis sizes, and the first axis varies fastest.
            // With 3 columns × 2 rows, ordinal 4 is column 1, row 1.
            int count = tuples.Aggregate(1, (c, t) => c * t.Count);
            for (int ordinal = 0; ordinal < count; ordinal++)
            {
                var members = new List<FlatMember>();
                int rest = ordinal;
                foreach (var axis in tuples)
                {
                    members.AddRange(axis[rest % axis.Count]);
                    rest /= axis.Count;
                }
                var value = this.Value(items, members, defaultMeasure);
                // Cells without a value are not added to the result.
                if (value == null)
                    continue;
                var cell = new Cell { CellOrdinal = ordinal };
                cell.Properties["Value"] = value;
                cell.Properties["FmtValue"] = MeasureOf(members, defaultMeasure).Format(value);
                result.Cells.Add(cell);
            }
            return result;
        }

        static IEnumerable<IEnumerable<FlatMember>> Combinations(List<List<List<FlatMember>>> axes, int skip)
        {
            // Starting from one empty combination, a query with only the skipped axis still gives
            // one combination.
            IEnumerable<IEnumerable<FlatMember>> combos = new[] { Enumerable.Empty<FlatMember>() };
            for (int k = 0; k < axes.Count; k++)
            {
                if (k == skip)
                    continue;
                var axis = axes[k];
                // Each step is materialized, so the product is built once rather than rebuilt on
                // every enumeration.
                combos = combos.SelectMany(c => axis.Select(t => c.Concat(t))).ToList();
            }
            return combos;
        }

        static FlatMeasure MeasureOf(IEnumerable<FlatMember> members, FlatMeasure defaultMeasure)
        {
            // A measure in the tuple wins over the default measure.
            return members.Where(m => m.Measure != null).Select(m => m.Measure).FirstOrDefault() ?? defaultMeasure;
        }

        object Value(IList<object> items, IEnumerable<FlatMember> members, FlatMeasure defaultMeasure)
        {
            var list = members.ToList();
            var measure = MeasureOf(list, defaultMeasure);
            if (measure == null)
                return null;
            // An item counts only if it matches every member of the tuple.
            return measure.Aggregate(items.Where(i => list.All(m => m.Matches(i))));
        }

        static AxisMember ToAxisMember(FlatMember member, List<List<FlatMember>> tuples, int tupleIndex, int memberIndex)
        {
            // The low 16 bits hold the child count, capped at 0xFFFF. The 0x10000 bit is set when
            // the next tuple's member in the same position has this member as its parent. For
            // example, an All member with 5 children, followed by one of them, gives 0x10005.
            uint displayInfo = (uint)Math.Min(member.Children.Count, 0xFFFF);
            if (tupleIndex + 1 < tuples.Count && tuples[tupleIndex + 1][memberIndex].Parent == member)
                displayInfo |= 0x10000;
            return new AxisMember
            {
                HierarchyUniqueName = member.HierarchyUniqueName,
                UniqueName = member.UniqueName,
                LevelUniqueName = member.LevelUniqueName,
                Caption = member.Caption,
                LevelNumber = member.Depth,
                DisplayInfo = displayInfo,
                Properties = new Dictionary<string, string>
                {
                    { "CHILDREN_CARDINALITY", member.Children.Count.ToString(CultureInfo.InvariantCulture) },
                    { "PARENT_UNIQUE_NAME", member.Parent == null ? null : member.Parent.UniqueName },
                },
            };
        }

        #region Parsing

        int ParseAxisIndex()
        {
            // COLUMNS is 0 and ROWS is 1; AXIS(n) and a bare number give n.
            if (this.Accept("COLUMNS")) return 0;
            if (this.Accept("ROWS")) return 1;
            if (this.Accept("AXIS"))
            {
                this.Expect("(");
                int n = int.Parse(this.Next(), CultureInfo.InvariantCulture);
                this.Expect(")");
                return n;
            }
            return int.Parse(this.Next(), CultureInfo.InvariantCulture);
        }

        List<List<FlatMember>> ParseSet()
        {
            List<List<FlatMember>> set;
            if (this.Accept("{"))
            {
                set = new List<List<FlatMember>>();
                if (!this.Accept("}"))
                {
                    // Braces join the nested sets in order, keeping duplicates; "{}" is an empty
                    // set.
                    do { set.AddRange(this.ParseSet()); } while (this.Accept(","));
                    this.Expect("}");
                }
            }
            else if (this.Accept("("))
            {
                // A parenthesized list is cross-joined, so (a, b) gives tuples of a and b. A
                // single set inside parentheses stays as it is.
                set = this.ParseSet();
                while (this.Accept(","))
                    set = CrossJoin(set, this.ParseSet());
                this.Expect(")");
            }
            else if (this.Accept("CROSSJOIN"))
            {
                this.Expect("(");
                set = this.ParseSet();
                while (this.Accept(","))
                    set = CrossJoin(set, this.ParseSet());
                this.Expect(")");
            }
            else if (this.Accept("HIERARCHIZE"))
            {
                this.Expect("(");
                set = Hierarchize(this.ParseSet());
                this.Expect(")");
            }
            else if (this.Accept("ADDCALCULATEDMEMBERS"))
            {
                // The flat cube has no calculated members.
                this.Expect("(");
                set = this.ParseSet();
                this.Expect(")");
            }
            else
            {
                set = this.ParseMemberExpression();
            }
            return set;
        }

        List<List<FlatMember>> ParseMemberExpression()
        {
            var name = new StringBuilder();
            string function = null;
            while (true)
            {
                var token = this.Next();
                // Only bracketed names are accepted; the dots between them are put back into the
                // name.
                if (token.StartsWith("[", StringComparison.Ordinal) || token.StartsWith("&[", StringComparison.Ordinal))
                {
                    name.Append(token);
                }
                else
                {
                    throw new FormatException("Unexpected '" + token + "' in the MDX statement.");
                }
                if (!this.Accept("."))
                    break;
                // Peek returns upper case, so .Members, .AllMembers and .Children are matched in
                // any case.
                var upper = this.Peek();
                if (upper == "MEMBERS" || upper == "ALLMEMBERS" || upper == "CHILDREN")
                {
                    function = this.Next();
                    break;
                }
                name.Append(".");
            }

            var uniqueName = name.ToString();
            IEnumerable<FlatMember> members;
            if (function == null)
            {
                // A bare name matches a member or measure by exact, case-sensitive unique name.
                members = this._cube.AllMembers.Concat(this._cube.Measures.Select(m => m.Member)).Where(m => m.UniqueName == uniqueName);
            }
            else if (function == "CHILDREN")
            {
                // Only All members have children, so .Children of a value member gives nothing.
                members = this._cube.AllMembers.Where(m => m.Parent != null && m.Parent.UniqueName == uniqueName);
            }
            else if (uniqueName == "[Measures]")
            {
                // [Measures].Members and [Measures].AllMembers list every measure.
                members = this._cube.Measures.Select(m => m.Member);
            }
            else
            {
                // A level name gives that level's members. A hierarchy name gives the All member
                // and the value members.
                members = this._cube.AllMembers.Where(m => m.LevelUniqueName == uniqueName || m.Hierarchy.UniqueName == uniqueName);
            }

            var list = members.Select(m => new List<FlatMember> { m }).ToList();
            // An unknown bare member is an error. The function forms may come back empty.
            if (list.Count == 0 && function == null)
                throw new FormatException("The member '" + uniqueName + "' was not found in the cube.");
            return list;
        }

        static List<List<FlatMember>> CrossJoin(List<List<FlatMember>> a, List<List<FlatMember>> b)
        {
            // Each tuple of a is paired with every tuple of b in turn. {x1,x2}×{y1,y2} gives x1y1,
            // x1y2, x2y1, x2y2.
            return a.SelectMany(x => b.Select(y => x.Concat(y).ToList())).ToList();
        }

        /// <summary>
        /// Puts each member's children right after it, keeping the order of the set otherwise.
        /// </summary>
        static List<List<FlatMember>> Hierarchize(List<List<FlatMember>> set)
        {
            // A parentless member's key is its name plus "|", and a child's key is its parent's
            // name, "|" and its rank. "[R].[R].[All]|" is a prefix of "[R].[R].[All]|00000002", so
            // a parent sorts just before its children. Equal keys keep their original order.
            return set.Select((t, i) => new { t, i })
                .OrderBy(x => string.Join("|", x.t.Select(m => (m.Parent != null ? m.Parent.UniqueName + "|" + RankOf(m) : m.UniqueName + "|"))))
                .ThenBy(x => x.i)
                .Select(x => x.t).ToList();
        }

        static string RankOf(FlatMember m)
        {
            // Padding to 8 digits makes string order match number order, so rank 2, "00000002",
            // sorts before rank 10, "00000010".
            return m.Parent.Children.IndexOf(m).ToString("D8", CultureInfo.InvariantCulture);
        }

        string Peek()
        {
            // Returns null at the end, so Accept fails there instead of throwing.
            return this._pos < this._tokens.Count ? this._tokens[this._pos].ToUpperInvariant() : null;
        }

        string Next()
        {
            if (this._pos >= this._tokens.Count)
                throw new FormatException("Unexpected end of the MDX statement.");
            var token = this._tokens[this._pos++];
            // Bracketed names keep their case; every other token is upper-cased.
            return token.StartsWith("[", StringComparison.Ordinal) || token.StartsWith("&[", StringComparison.Ordinal) ? token : token.ToUpperInvariant();
        }

        bool Accept(string token)
        {
            if (this.Peek() == token)
            {
                this._pos++;
                return true;
            }
            return false;
        }

        void Expect(string token)
        {
            if (!this.Accept(token))
                throw new FormatException("'" + token + "' expected in the MDX statement.");
        }

        static List<string> Tokenize(string text)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '[' || (c == '&' && i + 1 < text.Length && text[i + 1] == '['))
                {
                    int start = i;
                    // The token starts at "[" or "&[", and scanning begins just after the opening
                    // bracket.
                    i = text.IndexOf('[', i) + 1;
                    while (i < text.Length)
                    {
                        if (text[i] == ']')
                        {
                            // "]]" inside a name is an escaped bracket, so [a]]b] is one token.
                            if (i + 1 < text.Length && text[i + 1] == ']')
                            {
                                i += 2;
                                continue;
                            }
                            break;
                        }
                        i++;
                    }
                    tokens.Add(text.Substring(start, i + 1 - start));
                    i++;
                }
                else if (char.IsLetterOrDigit(c) || c == '_')
                {
                    int start = i;
                    // Words and numbers are runs of letters, digits and underscores, so 1.5
                    // becomes the three tokens 1, . and 5.
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
                else
                {
                    // Every other non-space character is a token of its own, such as ( ) { } , and
                    // the dot.
                    tokens.Add(c.ToString());
                    i++;
                }
            }
            return tokens;
        }

        #endregion
    }
}
