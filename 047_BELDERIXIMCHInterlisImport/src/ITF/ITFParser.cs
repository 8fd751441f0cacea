/*
 * Parses the ITF token stream and reports what it reads through events instead of returning rows.
 * A caller runs parseTransferDescription first, which creates Transfer. It may then peek at the
 * model name with detectModelName, set ILITransfer and call parseDaten. parseDaten walks topics
 * and tables; for each OBJE row it joins the CONT lines, reads the lines that follow and builds a
 * Record against the ILI table. Expect checks and consumes each structural line and throws a
 * ParsingException with line and column on a mismatch, while bad values or points only raise
 * failure events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Antlr.Runtime;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using Attribute = BELDERIX.IM.CH.InterlisImport.ILI.Attribute;

namespace BELDERIX.IM.CH.InterlisImport.ITF
{
    /// <summary>
    /// Reads an INTERLIS 1 transfer file (ITF) line by line from the tokens of the <see cref="ITFLexer"/>:
    /// the description (SCNT ... ////, MTID), then the data (MODL, TOPI, TABL, OBJE with the lines that
    /// follow it, ETAB, ETOP, EMOD, ENDE). Each row becomes a <see cref="Record"/> of the table of the
    /// model (<see cref="ILITransfer"/>) and is handed on by <see cref="RecordFound"/>.
    /// </summary>
    public class ITFParser : Parser
    {
        /// <summary>
        /// Set for each TOPI in parseDaten; ParseTable uses it for the table lookup and for the
        /// event arguments.
        /// </summary>
        private string currentTopic;

        public ITFParser(ITokenStream input)
            : base(input, new RecognizerSharedState())
        {
        }

        public override string GrammarFileName
        {
            get { return "ITF"; }
        }

        /// <summary>The model the rows belong to.</summary>
        public ILI.Transfer ILITransfer { get; set; }

        /// <summary>The description read by <see cref="parseTransferDescription"/>.</summary>
        public Transfer Transfer { get; private set; }

        public event ModelFoundEventHandler ModelFound;
        public event TopicFoundEventHandler TopicFound;
        public event TableFoundEventHandler TableFound;
        public event TableFinishedEventHandler TableFinished;
        public event RecordFoundEventHandler RecordFound;
        public event AttributeParsingFailedEventHandler AttributeParsingFailed;
        public event LineSequenceParsingFailedEventHandler LineSequenceParsingFailed;

        /// <summary>Reads SCNT, the description lines up to "////", and MTID.</summary>
        public void parseTransferDescription()
        {
            // parseDaten later writes Transfer.Name, so this method must run before it.
            Transfer = new Transfer();
            Expect(ITFLexer.SCNT);
            var description = new System.Text.StringBuilder();
            // The description lines are joined with a line break between them and none before the
            // first: lines "A" and "B" give "A", a line break, then "B".
            while (input.LA(1) == ITFLexer.TEXT)
            {
                if (description.Length != 0)
                    description.AppendLine();
                description.Append(input.LT(1).Text);
                input.Consume();
            }
            Expect(ITFLexer.END_DESCRIPTION);
            Transfer.ContentDescription = description.ToString();
            // MTID is optional; when present, its text is trimmed.
            if (input.LA(1) == ITFLexer.MTID)
                Transfer.TransferDescription = Expect(ITFLexer.MTID).Trim();
        }

        /// <summary>The name of the model (MODL) that follows the description; null when there is none.</summary>
        public string detectModelName()
        {
            // Only peeks with LT and consumes nothing, so parseDaten still reads the MODL line
            // itself.
            return input.LA(1) == ITFLexer.MODL ? input.LT(1).Text.Trim() : null;
        }

        /// <summary>Reads the data up to ENDE; true when a handler cancelled the reading.</summary>
        public bool parseDaten()
        {
            // ParseTable looks topics and tables up in ILITransfer.Model, so reading without it
            // throws at once.
            if (ILITransfer == null)
                throw new InvalidOperationException();
            string modelName = Expect(ITFLexer.MODL).Trim();
            Transfer.Name = modelName;
            if (ModelFound != null)
                ModelFound(this, new ModelFoundEventArgs(new Model(modelName)));
            while (input.LA(1) == ITFLexer.TOPI)
            {
                currentTopic = Expect(ITFLexer.TOPI).Trim();
                if (TopicFound != null)
                    TopicFound(this, new TopicFoundEventArgs(currentTopic));
                while (input.LA(1) == ITFLexer.TABL)
                {
                    // True means a handler cancelled; the rest of the stream is left unread and
                    // the ETOP, EMOD and ENDE checks are skipped.
                    if (ParseTable())
                        return true;
                }
                Expect(ITFLexer.ETOP);
            }
            Expect(ITFLexer.EMOD);
            Expect(ITFLexer.ENDE);
            return false;
        }

        private bool ParseTable()
        {
            string tableName = Expect(ITFLexer.TABL).Trim();
            ILI.Topic topic;
            ILI.Table table;
            // An unknown topic or table throws a ParsingException naming "Topic.Table"; unlike
            // Expect, it sets no line or column.
            if (!ILITransfer.Model.TryGetTopic(currentTopic, out topic) || !topic.TryGetTable(tableName, out table))
                throw new ParsingException(string.Format(Properties.Resources.TableNotFound, currentTopic + "." + tableName));

            var found = new TableFoundEventArgs(new Table(currentTopic, tableName));
            if (TableFound != null)
                TableFound(this, found);
            // Cancel is read after all handlers have run; none of the table's rows are read then.
            if (found.Cancel)
                return true;

            while (input.LA(1) == ITFLexer.OBJE)
            {
                // The OBJE token is kept so that failure events can report its line and column.
                IToken obje = input.LT(1);
                string values = Expect(ITFLexer.OBJE);
                // CONT texts are appended with no separator, so a value split over lines joins
                // again: OBJE "1 2 Ab" and CONT "c 3" give "1 2 Abc 3".
                while (input.LA(1) == ITFLexer.CONT)
                    values += Expect(ITFLexer.CONT);
                // The lines are read before the row is parsed, so the lines of a dropped row are
                // still consumed and cannot be taken for the next row.
                var lineSequences = ParseLineSequences();
                Record record = ParseRecord(table, obje, values, lineSequences);
                // Null means a failure event has already been raised; the row is dropped and
                // reading goes on with the next OBJE.
                if (record == null)
                    continue;
                var args = new RecordFoundEventArgs(record);
                if (RecordFound != null)
                    RecordFound(this, args);
                if (args.Cancel)
                    return true;
            }
            // A perimeter block (PERI, its lines) is read over.
            if (input.LA(1) == ITFLexer.PERI)
            {
                // The PERI line and its lines are consumed and their result is thrown away.
                input.Consume();
                ParseLineSequences();
            }
            Expect(ITFLexer.ETAB);
            if (TableFinished != null)
                TableFinished(this, new TableFinishedEventArgs(table));
            return false;
        }

        /// <summary>The lines (STPT, LIPT and ARCP points, ELIN) that follow a row.</summary>
        private List<LineSequence> ParseLineSequences()
        {
            // Each sequence runs from STPT to ELIN; a row with no STPT gets an empty list.
            var sequences = new List<LineSequence>();
            while (input.LA(1) == ITFLexer.STPT)
            {
                IToken start = input.LT(1);
                double[] point;
                // A bad start point raises the event and falls back to (0, 0), so the rest of the
                // sequence is still read.
                if (!TryParsePoint(Expect(ITFLexer.STPT), out point))
                {
                    OnLineSequenceParsingFailed(start);
                    point = new double[2];
                }
                var sequence = new LineSequence(point);
                // Holds an ARCP point until the next LIPT. STPT a, ARCP m, LIPT b gives an
                // ArcSegment(b, m); STPT a, LIPT b gives a StraightSegment(b).
                double[] middle = null;
                while (input.LA(1) == ITFLexer.LIPT || input.LA(1) == ITFLexer.ARCP)
                {
                    IToken token = input.LT(1);
                    int type = token.Type;
                    input.Consume();
                    if (!TryParsePoint(token.Text, out point))
                    {
                        OnLineSequenceParsingFailed(token);
                        // An unreadable point is left out and any pending arc middle is kept for
                        // the next LIPT.
                        continue;
                    }
                    if (type == ITFLexer.ARCP)
                        middle = point;
                    else
                    {
                        sequence.AddSegment(middle == null ? (LineSegment)new StraightSegment(point) : new ArcSegment(point, middle));
                        // Cleared, so a later LIPT with no ARCP before it makes a straight segment
                        // again.
                        middle = null;
                    }
                }
                Expect(ITFLexer.ELIN);
                sequences.Add(sequence);
            }
            return sequences;
        }

        /// <summary>
        /// A row: TID, the parent's TID for the table of a surface, then the values of the table's
        /// attributes in order (a coordinate takes two or three values, a line none: its points follow
        /// the row). A value that does not fit its type skips the row.
        /// </summary>
        private Record ParseRecord(ILI.Table table, IToken obje, string text, List<LineSequence> lineSequences)
        {
            // Blanks and tabs separate values, and empty entries are dropped, so several blanks in
            // a row count as one.
            string[] values = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int index = 0;
            // The TID is the first value, kept as a string; an empty row gets a null TID.
            object tid = values.Length > 0 ? values[index++] : null;
            object parentTid = null;
            if (table.HasParentTid && index < values.Length)
                parentTid = values[index++];

            ILI.Encoding encoding = ILITransfer.Encoding;
            // Without an encoding, '@' marks an undefined value and '_' stands for a blank inside
            // text.
            char undefined = encoding != null ? encoding.Undefined : '@';
            char blank = encoding != null ? encoding.Blank : '_';
            var attributes = new List<KeyValuePair<Attribute, object>>();
            foreach (Attribute attribute in table.Attributes)
            {
                AttributeType type = attribute.Type;
                // Follows resolved domain references down to the real type; an unresolved one
                // stays a DomainReference and is read as text below.
                while (type is DomainReference && ((DomainReference)type).IsResolved)
                    type = ((DomainReference)type).Referenced.Type;
                // Lines, other than AreaPartition, take no value in the row; their geometry comes
                // from lineSequences.
                if (type is Line && !(type is AreaPartition))
                    continue;

                // Too few values: the event names the first attribute that has none, and the whole
                // row is dropped.
                if (index >= values.Length)
                {
                    OnAttributeParsingFailed(obje, Properties.Resources.ErrorUnableToParseAttribute + ": " + attribute.Name);
                    return null;
                }
                object value;
                string error = null;
                // The undefined mark takes one value even for a coordinate, so "@" for a Coord3D
                // uses one value, not three.
                if (values[index].Length == 1 && values[index][0] == undefined)
                {
                    value = null;
                    index++;
                }
                else if (type is Coord2D || type is Coord3D || type is AreaPartition)
                {
                    // Coord3D takes three numbers; Coord2D and AreaPartition take two. For
                    // AreaPartition these are its point, since its lines come after the row.
                    int count = type is Coord3D ? 3 : 2;
                    var coordinates = new double[count];
                    for (int i = 0; i < count && error == null; ++i)
                    {
                        if (index >= values.Length || !double.TryParse(values[index++], NumberStyles.Float, CultureInfo.InvariantCulture, out coordinates[i]))
                            error = attribute.Name;
                    }
                    value = coordinates;
                }
                else if (type is Enumeration || type is Length || type is Area || type is Interval || type is Angle)
                {
                    double number;
                    // An enumeration value must equal an entry's key after conversion to long; "2"
                    // passes only if some key is 2. Enumerations are stored as long and the other
                    // numeric types as double.
                    if (!double.TryParse(values[index++], NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                        || type is Enumeration enumeration && !enumeration.Values.Any(v => v.Key == (long)number))
                        error = attribute.Name;
                    value = type is Enumeration ? (object)(long)number : number;
                }
                else if (type is TableReference)
                {
                    // A reference is kept as the referenced row's TID text.
                    value = values[index++];
                }
                else
                {
                    // With blank '_', the text "Haupt_strasse" is stored as "Haupt strasse".
                    value = values[index++].Replace(blank, ' ');
                }
                if (error != null)
                {
                    OnAttributeParsingFailed(obje, Properties.Resources.ErrorUnableToParseAttribute + ": " + error);
                    return null;
                }
                attributes.Add(new KeyValuePair<Attribute, object>(attribute, value));
            }
            // The record gets the row's line sequences even when the table has no line attribute.
            return new Record(table, tid, parentTid, attributes, lineSequences);
        }

        private static bool TryParsePoint(string text, out double[] point)
        {
            // The out array gets one slot per value even when the count is wrong; only a true
            // result means it holds two or three parsed numbers.
            string[] values = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            point = new double[values.Length];
            if (values.Length < 2 || values.Length > 3)
                return false;
            for (int i = 0; i < values.Length; ++i)
            {
                if (!double.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out point[i]))
                    return false;
            }
            return true;
        }

        private void OnAttributeParsingFailed(IToken token, string message)
        {
            if (AttributeParsingFailed != null)
                AttributeParsingFailed(this, new AttributeParsingFailedEventArgs(token.Line, token.CharPositionInLine + 1, message, true));
        }

        private void OnLineSequenceParsingFailed(IToken token)
        {
            if (LineSequenceParsingFailed != null)
                LineSequenceParsingFailed(this, new LineSequenceParsingFailedEventArgs(token.Line, token.CharPositionInLine + 1));
        }

        /// <summary>Reads a line of that type and answers its text; another line throws.</summary>
        private string Expect(int type)
        {
            // The token text is already stripped of the keyword and its blank by ITFLexer, so
            // callers trim only surrounding spaces.
            IToken token = input.LT(1);
            if (token.Type != type)
            {
                var ex = new ParsingException(string.Format(Properties.Resources.UnexpectedTokenErrorMsg, token.Text));
                ex.Line = token.Line;
                ex.Column = token.CharPositionInLine + 1;
                throw ex;
            }
            input.Consume();
            return token.Text;
        }
    }
}
