namespace BELDERIX.IM.CH.InterlisImport
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Antlr.Runtime;
    using Autodesk.Map.IM.Collections.Generic;

    /// <summary>
    /// Represents a lazy stream of characters which keeps track read characters.
    /// </summary>
    public class LazyCharStream : ICharStream
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LazyCharStream"/> class.
        /// </summary>
        /// <param name="stream">The stream that will be used as token source.</param>
        public LazyCharStream(Stream stream)
            : this(new StreamReader(stream, Encoding.Default))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LazyCharStream"/> class.
        /// </summary>
        /// <param name="source">The text reader to be used as source.</param>
        public LazyCharStream(TextReader source)
            : this(source, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LazyCharStream"/> class.
        /// </summary>
        /// <param name="stream">The stream that will be used to read characters from.</param>
        /// <param name="lookback">The number of tokens kept before the current token.</param>
        public LazyCharStream(Stream stream, int lookback)
            : this(new StreamReader(stream, Encoding.Default), lookback)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LazyCharStream"/> class.
        /// </summary>
        /// <param name="source">The reader to be used as source.</param>
        /// <param name="lookback">The number of characters kept before the current character.</param>
        public LazyCharStream(TextReader source, int lookback)
        {
            // The reader is only stored here and read on demand, so the source must stay open for
            // as long as the stream is used.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (lookback < 0)
            {
                throw new ArgumentOutOfRangeException("lookback");
            }

            this.source = source;
            // -1 means no substring has been requested yet. AdvancePosition then works out a keep
            // limit of index, so characters before the current one may be dropped.
            this.substringIndex = -1;

            // The buffer is not created here. It stays null until the first Consume, LA, LT or
            // Substring call runs ReadFirstCharacter.
            this.marks = new System.Collections.Generic.Stack<MarkData>();
        }

        #endregion

        #region Type Declarations

        /// <summary>
        /// Represents a character in a <see cref="LazyCharStream"/>. Keeps track
        /// of the number of cut sequences before the character.
        /// </summary>
        private struct ReadChar
        {
            #region Data Members

            /// <summary>
            /// The character in the stream.
            /// </summary>
            public char Char;

            /// <summary>
            /// The number of cut sequences before this character.
            /// </summary>
            public int CutSequences;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="ReadChar"/> struct
            /// with the specified character and number of cut sequences.
            /// </summary>
            /// <param name="character">The character read from the stream.</param>
            /// <param name="cutSequences">The number of cut sequences before the character.</param>
            public ReadChar(char character, int cutSequences)
            {
                this.Char = character;
                this.CutSequences = cutSequences;
            }

            #endregion
        }

        /// <summary>
        /// Represents the character stream at a given point.
        /// </summary>
        private class MarkData
        {
            #region Data Members

            /// <summary>
            /// The line index and the position in the line.
            /// </summary>
            public int lineIndex;
            /// <summary>
            /// Both fields are zero-based. Line adds one when it reports the line.
            /// </summary>
            public int charIndex;

            /// <summary>
            /// The buffer index to the current character.
            /// </summary>
            public int bufferIndex;

            /// <summary>
            /// The index of the character.
            /// </summary>
            public int index;

            /// <summary>
            /// A temporary stack of characters dropped by the stream while the
            /// current mark is active. Since all these characters are valid, they
            /// are just added back to the main buffer when the stream is rewound
            /// back to the mark.
            /// </summary>
            private Stack<ReadChar> droppedCharacters;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="MarkData"/> class.
            /// </summary>
            /// <param name="stream">The stream to take the mark on.</param>
            public MarkData(LazyCharStream stream)
            {
                // The mark holds only positions, not buffer contents. Characters dropped from the
                // front while it is the top mark, or while a mark later released above it was, are
                // gathered here so they can be put back on rewind.
                this.droppedCharacters = new Stack<ReadChar>();
                this.lineIndex = stream.lineIndex;
                this.charIndex = stream.charIndex;
                this.bufferIndex = stream.bufferIndex;
                this.index = stream.index;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Drops a character that was just dropped by the stream. This is required
            /// to keep track of characters dropped in the middle of the buffer when the
            /// mark is at the beginning of the buffer.
            /// </summary>
            /// <param name="character">The character that was dropped by the stream.</param>
            public void DropCharacter(ReadChar character)
            {
                this.droppedCharacters.Push(character);
            }

            /// <summary>
            /// Hands the characters dropped while this mark was on top to the mark below it,
            /// oldest first, so that rewinding to that mark puts them back as well.
            /// </summary>
            /// <param name="below">The mark that is on top once this one is released.</param>
            public void PassDroppedCharacters(MarkData below)
            {
                ReadChar[] dropped = this.droppedCharacters.ToArray();
                for (int i = dropped.Length - 1; i >= 0; i--)
                {
                    below.DropCharacter(dropped[i]);
                }
            }

            /// <summary>
            /// Rewinds the specified character stream to the current state.
            /// </summary>
            /// <param name="stream">The character stream to rewind.</param>
            public void Restore(LazyCharStream stream)
            {
                while (this.droppedCharacters.Count != 0)
                {
                    // The stack pops the most recently dropped character first, and each one goes
                    // to the front. So the oldest dropped character ends up at the front again, in
                    // its original order.
                    stream.buffer.PushFront(this.droppedCharacters.Pop());
                }

                // Positions are restored after the characters are pushed back. This way
                // bufferIndex points into the same buffer layout that existed when the mark was
                // taken.
                stream.lineIndex = this.lineIndex;
                stream.charIndex = this.charIndex;
                stream.bufferIndex = this.bufferIndex;
                stream.index = this.index;
            }

            #endregion
        }

        #endregion

        #region Data Members

        /// <summary>
        /// The character source.
        /// </summary>
        private TextReader source;

        /// <summary>
        /// The sequence of characters to be cut out.
        /// </summary>
        private int[] sequenceToCut;

        /// <summary>
        /// A value indicating whether the end of file was reached.
        /// </summary>
        private bool eofReached;

        /// <summary>
        /// The index of the last requested character through <see cref="Substring(int, int)"/>.
        /// </summary>
        private int substringIndex;

        /// <summary>
        /// A deque (double ended queue) holding the characters from the source.
        /// </summary>
        private Deque<ReadChar> buffer;

        /// <summary>
        /// Zero-based line and column of the current character. Skipped sequences still count
        /// towards them, so they describe the unfiltered source text.
        /// </summary>
        private int lineIndex;
        private int charIndex;

        /// <summary>
        /// The index of the current character.
        /// </summary>
        private int index;

        /// <summary>
        /// The buffer index to the current character.
        /// </summary>
        private int bufferIndex;

        /// <summary>
        /// The stream marks.
        /// </summary>
        private Stack<MarkData> marks;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the sequence of characters to be cut out of the stream.
        /// </summary>
        /// <value>
        /// The character sequence to be cut out of the stream.
        /// </value>
        public int[] SequenceToCut
        {
            get { return this.sequenceToCut; }
            // Each element is compared with the int returned by TextReader.Read. Change it only
            // before the first read, because characters already buffered were filtered with the
            // old value.
            set { this.sequenceToCut = value; }
        }

        public int CharPositionInLine
        {
            get
            {
                return this.charIndex;
            }

            set
            {
                // Columns can only move backwards within characters still held before bufferIndex.
                // Moving forwards never crosses a line break, because AdvancePosition is called
                // with stayInLine set.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                if (value < charIndex)
                {
                    int delta = charIndex - value;

                    // Example: at column 10 with bufferIndex 4, asking for column 5 needs delta 5
                    // > 4 and throws, because those characters are no longer buffered.
                    if (delta > this.bufferIndex)
                    {
                        throw new ArgumentOutOfRangeException("value");
                    }

                    this.bufferIndex -= delta;
                    this.index -= delta;
                    this.charIndex = value;
                }
                else if (value > charIndex)
                {
                    int delta = value - this.charIndex;
                    for (int i = 0; i < delta; i++)
                    {
                        // AdvancePosition returns false at end of input or at a line break. The
                        // column then stops short of the requested value without an error.
                        if (!AdvancePosition(true, true))
                        {
                            return;
                        }
                    }
                }
            }
        }

        public int LT(int i)
        {
            int laSymbol = LA(i);
            // A negative lookahead before the start of the buffer returns EndOfFile from LA. Here
            // it is turned into an exception so it cannot be read as a real end of input.
            if (i < 0 && laSymbol == CharStreamConstants.EndOfFile)
            {
                // LA(-1) can be -1 at the start of the substream
                throw new ArgumentOutOfRangeException("i");
            }

            return laSymbol;
        }

        public int Line
        {
            get
            {
                // lineIndex is zero-based, and the ANTLR Line property is one-based.
                return this.lineIndex + 1;
            }

            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                int c = value - 1;

                // Lines can only move forwards. Characters of earlier lines may already have been
                // dropped from the buffer.
                if (c < lineIndex)
                {
                    throw new NotSupportedException();
                }
                else if (c > lineIndex)
                {
                    // save column so we can restore it, because AdvancePosition will set it to 0
                    int column = this.charIndex;

                    while (c > lineIndex)
                    {
                        if (!AdvancePosition(false, true))
                        {
                            return;
                        }
                    }

                    // Returning to the saved column moves forwards within the new line. If that
                    // line is shorter than the column, the move stops at the line end.
                    CharPositionInLine = column;
                }
            }
        }

        /// <summary>
        /// Gets the name of the source of this character stream.
        /// </summary>
        /// <value>
        /// The name of the source of this character stream.
        /// </value>
        public string SourceName
        {
            // A fixed name is returned because a TextReader carries no file name.
            get { return "LazyCharStream"; }
        }

        /// <summary>
        /// Gets the number of characters in this character stream.
        /// </summary>
        /// <value>
        /// The number of characters in this character stream.
        /// </value>
        public int Count
        {
            // The total length is known once the end of input has been reached. Before that,
            // Antlr3.Runtime 3.5 still asks for it (a token's text is taken only while its stop
            // lies below Count): the characters read so far, up to the one read ahead, count.
            get { return this.eofReached ? this.Size() : this.index + 1; }
        }

        #endregion

        #region Methods

        public string Substring(int start, int length)
        {
            // index - bufferIndex is the stream index of buffer[0]. Anything earlier has been
            // dropped and cannot be returned.
            if (start < this.index - this.bufferIndex)
            {
                throw new ArgumentOutOfRangeException("start");
            }

            // Antlr3.Runtime 3.5 asks for a start and a length (a token's text is
            // Substring(start, stop - start + 1)).
            if (length <= 0)
            {
                // An empty range gives an empty string instead of an error.
                if (length == 0)
                {
                    return string.Empty;
                }

                throw new ArgumentOutOfRangeException("length");
            }

            StringBuilder b = new StringBuilder(length);
            if (this.buffer == null)
            {
                this.ReadFirstCharacter();
            }

            int startIndex = start - (this.index - bufferIndex);
            while (startIndex >= this.buffer.Count)
            {
                if (!ReadCharacter())
                {
                    // Returns an empty string if start lies past the end of input.
                    return string.Empty;
                }
            }

            b.Append(this.buffer[startIndex].Char);
            for (int i = 1; i < length; i++)
            {
                if ((++startIndex >= this.buffer.Count) && !ReadCharacter())
                {
                    break;
                }

                b.Append(this.buffer[startIndex].Char);
            }

            // Recording the highest last position keeps AdvancePosition from dropping characters
            // that a later Substring call (the next token) may still ask for.
            this.substringIndex = Math.Max(start + length - 1, this.substringIndex);
            return b.ToString();
        }

        public void Consume()
        {
            if (this.buffer == null)
            {
                this.ReadFirstCharacter();
            }

            // keepOldCharacters is false, so characters behind the current position may be
            // released here, unless a mark or substringIndex still holds them.
            this.AdvancePosition(false, false);
        }

        public int Index
        {
            get { return this.index; }
        }

        public int LA(int i)
        {
            if (i <= 0)
            {
                if (i == 0)
                {
                    // LA(0) is undefined in ANTLR and is answered with EndOfFile.
                    return CharStreamConstants.EndOfFile;
                }

                // Backward lookahead is limited to what is still buffered. Example: with
                // bufferIndex 2, LA(-3) returns EndOfFile.
                if (i < -this.bufferIndex)
                {
                    return CharStreamConstants.EndOfFile;
                }

                if (this.buffer == null)
                {
                    this.ReadFirstCharacter();
                }

                return this.buffer[this.bufferIndex + i].Char;
            }

            /* i > 0 */
            if (this.buffer == null)
            {
                this.ReadFirstCharacter();
            }

            // Starts one before the current character so that LA(1) lands on bufferIndex. Each
            // further step reads one more character if the buffer has run out.
            int index = this.bufferIndex - 1;
            while (i-- != 0)
            {
                if ((++index == this.buffer.Count) && !this.ReadCharacter())
                {
                    return CharStreamConstants.EndOfFile;
                }
            }

            return this.buffer[index].Char;
        }

        public int Mark()
        {
            this.marks.Push(new MarkData(this));
            // The marker is the depth of the mark stack, so Release and Rewind take everything
            // from that depth upwards.
            return this.marks.Count - 1;
        }

        public void Release(int marker)
        {
            if (marker < 0 || marker >= this.marks.Count)
            {
                throw new ArgumentOutOfRangeException("marker");
            }

            while (marker < this.marks.Count)
            {
                // Releasing a marker also drops all marks taken after it. Characters they saved
                // go to the mark below, which holds them for its own rewind.
                MarkData released = this.marks.Pop();
                if (this.marks.Count != 0)
                {
                    released.PassDroppedCharacters(this.marks.Peek());
                }
            }
        }

        public void Rewind()
        {
            if (this.marks.Count == 0)
            {
                throw new InvalidOperationException();
            }

            // Rewind without a marker keeps the mark, so the same point can be returned to again.
            this.marks.Peek().Restore(this);
        }

        public void Rewind(int marker)
        {
            if (marker < 0 || marker >= this.marks.Count)
            {
                throw new ArgumentOutOfRangeException("marker");
            }

            while (marker < this.marks.Count)
            {
                // Newer marks are restored first, so each one puts back its own dropped characters
                // before the older mark sets the final position.
                this.marks.Pop().Restore(this);
            }
        }

        public void Seek(int index)
        {
            if (index < 0)
            {
                // Like CharPositionInLine, a backwards seek only reaches characters still in the
                // buffer. A forwards seek stops at a line break or at the end of input.
                throw new ArgumentOutOfRangeException("value");
            }

            if (index < this.index)
            {
                int delta = this.index - index;

                if (delta > this.bufferIndex)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                this.bufferIndex -= delta;
                this.charIndex -= delta;
                this.index = index;
            }
            else if (index > this.index)
            {
                int delta = index - this.index;
                for (int i = 0; i < delta; i++)
                {
                    if (!AdvancePosition(true, true))
                    {
                        return;
                    }
                }
            }
        }

        public int Size()
        {
            if (!this.eofReached)
            {
                throw new InvalidOperationException();
            }

            // The total is the current index plus the characters still buffered from it on.
            return this.index + (this.buffer.Count - this.bufferIndex);
        }

        private void ReadFirstCharacter()
        {
            this.buffer = new Deque<ReadChar>();
            this.eofReached = false;
            this.ReadCharacter();
            // Starting at -1 and treating the position as just after a '\n' gives line 0, column
            // 0. Any sequences cut before the first character are still counted. On empty input
            // the same call gives line 0, column 0.
            this.lineIndex = -1;
            this.UpdateLineAndCharPos('\n', this.buffer.Count);
            this.index = 0;
            this.bufferIndex = 0;
        }

        private bool ReadCharacter()
        {
            if (this.eofReached)
            {
                return false;
            }

            // The cut count belongs to the character pushed next. It records how many whole
            // sequences were skipped just before that character.
            int cutSequences;

            if (this.sequenceToCut == null)
            {
                int read = this.source.Read();
                if (read == -1)
                {
                    this.eofReached = true;
                    return false;
                }

                this.buffer.PushBack(new ReadChar((char)read, 0));
                return true;
            }

            // Example with a sequence "ab": input "xaby" buffers 'x', then 'y' with CutSequences
            // 1. The input "ac" buffers 'a' and then 'c', each with CutSequences 0.
            int matchingElement = 0;
            cutSequences = 0;

            while (true)
            {
                int c = this.source.Read();
                if (c == -1)
                {
                    this.eofReached = true;
                    // A partial match at the end of input is kept as normal text. Only the first
                    // restored character carries the count of sequences cut before it.
                    if (matchingElement != 0)
                    {
                        // We've already read some elements of the sequence to cut.
                        // Since the sequence couldn't be found, we need to
                        // put the elements into the buffer.
                        buffer.PushBack(new ReadChar((char)this.sequenceToCut[0], cutSequences));
                        for (int i = 1; i < matchingElement; i++)
                        {
                            buffer.PushBack(new ReadChar((char)this.sequenceToCut[i], 0));
                        }

                        return true;
                    }
                    else
                    {
                        // Nothing at all was read
                        return false;
                    }
                }
                else if (c != this.sequenceToCut[matchingElement])
                {
                    if (matchingElement != 0)
                    {
                        // We've already read some elements of the sequence to cut.
                        // Since the sequence couldn't be found, we need to
                        // put the elements into the buffer.
                        buffer.PushBack(new ReadChar((char)this.sequenceToCut[0], cutSequences));
                        for (int i = 1; i < matchingElement; i++)
                        {
                            buffer.PushBack(new ReadChar((char)this.sequenceToCut[i], 0));
                        }

                        // The count was attached to the restored sequence start, so the
                        // mismatching character that follows gets zero.
                        cutSequences = 0;
                    }

                    buffer.PushBack(new ReadChar((char)c, cutSequences));
                    return true;
                }

                // A completed sequence is discarded. Matching starts again, so sequences that
                // follow each other back to back are all removed.
                if (++matchingElement == this.sequenceToCut.Length)
                {
                    cutSequences++;
                    matchingElement = 0;
                }
            }
        }

        /// <summary>
        /// stayInLine makes the call refuse to step over a line end. keepOldCharacters turns off
        /// trimming of the buffer front. Returns false at the end of input or when refused.
        /// </summary>
        private bool AdvancePosition(bool stayInLine, bool keepOldCharacters)
        {
            int count = this.buffer.Count;

            while (this.bufferIndex >= count)
            {
                if (!this.ReadCharacter())
                {
                    return false;
                }

                count++;
            }

            bool stopLine;
            char currentChar = buffer[bufferIndex].Char;

            // "\r\n" counts as a single line end at the '\n'. A lone '\r', including one as the
            // last character, ends the line by itself.
            if (currentChar == '\n')
            {
                stopLine = true;
            }
            else if (currentChar == '\r')
            {
                int nextIndex = this.bufferIndex + 1;
                if (nextIndex == count)
                {
                    if (!this.ReadCharacter())
                    {
                        // since the last character was a '\r' there will be no more
                        // characters after that, so the line has ended
                        stopLine = true;
                    }
                    else
                    {
                        count++;
                        stopLine = buffer[nextIndex].Char != '\n';
                    }
                }
                else
                {
                    stopLine = buffer[nextIndex].Char != '\n';
                }
            }
            else
            {
                stopLine = false;
            }

            if (stopLine && stayInLine)
            {
                return false;
            }

            this.index++;

            // One character is read ahead so that UpdateLineAndCharPos can look at the new current
            // character and the cut sequences before it.
            if (++this.bufferIndex == count)
            {
                if (ReadCharacter())
                {
                    count++;
                }
            }

            this.UpdateLineAndCharPos(currentChar, count);

            if (!keepOldCharacters)
            {
                // Characters from index - substringIndex - 1 onwards stay buffered, which keeps
                // everything from the highest requested Substring stop onwards. bufferIndex > 0
                // always keeps the current character.
                int index = this.index - this.substringIndex - 1;
                while (this.bufferIndex > index && this.bufferIndex > 0)
                {
                    ReadChar c = this.buffer.PopFront();

                    // Only the top mark records drops. Rewinding to it puts these characters back
                    // in front.
                    if (this.marks.Count != 0)
                    {
                        this.marks.Peek().DropCharacter(c);
                    }

                    this.bufferIndex--;
                }

                // Example: capacity 63 is treated as 64. With 5 elements, 5 < 8, so it halves to
                // 32 and then 16, where 5 is not below 4, and resizes to 15. This shrinks the
                // buffer only when it is less than one eighth full.
                int capacity = this.buffer.Capacity + 1;
                if (count < (capacity >> 3))
                {
                    do
                    {
                        capacity >>= 1;
                    }
                    while (this.buffer.Count < (capacity >> 2));

                    this.buffer.Resize(capacity - 1);
                }
            }

            return true;
        }

        private void UpdateLineAndCharPos(char lastChar, int count)
        {
            // At the end of input there is no next character, so only the character just passed
            // moves the position.
            if (bufferIndex == count)
            {
                if ((lastChar == '\n') || (lastChar == '\r'))
                {
                    ++this.lineIndex;
                    this.charIndex = 0;
                }
                else
                {
                    ++this.charIndex;
                }
            }
            else
            {
                ReadChar readChar = this.buffer[this.bufferIndex];
                // Skipped sequences move the line and column as if their characters were still
                // there. A '\r' followed by '\n' counts as one line end.
                for (int i = 0; i < readChar.CutSequences; ++i)
                {
                    for (int j = 0; j < sequenceToCut.Length; ++j)
                    {
                        char c = (char)this.sequenceToCut[j];
                        if ((lastChar == '\n') || ((lastChar == '\r') && (c != '\n')))
                        {
                            ++this.lineIndex;
                            this.charIndex = 0;
                        }
                        else
                        {
                            ++this.charIndex;
                        }

                        lastChar = c;
                    }
                }

                // The final step uses the real current character, so a '\r' before a buffered '\n'
                // does not count twice.
                if ((lastChar == '\n') || ((lastChar == '\r') && (readChar.Char != '\n')))
                {
                    ++this.lineIndex;
                    this.charIndex = 0;
                }
                else
                {
                    ++this.charIndex;
                }
            }
        }

        #endregion
    }
}
