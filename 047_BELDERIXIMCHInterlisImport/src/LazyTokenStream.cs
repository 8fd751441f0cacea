namespace BELDERIX.IM.CH.InterlisImport
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Antlr.Runtime;
    using Autodesk.Map.IM.Collections.Generic;

    /// <summary>
    /// Represents a lazy stream of tokens which keeps track of the number of
    /// lazy reads and writes and lookbacks.
    /// </summary>
    /// <remarks>While this class is based on the native C# implementation of
    /// <see cref="CommonTokenStream"/>, it doesn't require immediately
    /// tokenizing the whole file. Instead it tokenizes tokens from the
    /// source on demand.</remarks>
    /// <see cref="Antlr.Runtime.CommonTokenStream"/>
    public class LazyTokenStream : ITokenStream
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LazyTokenStream"/> class.
        /// </summary>
        /// <param name="source">The token source.</param>
        /// <param name="lookback">The number of tokens kept before the current token.</param>
        public LazyTokenStream(ITokenSource source, int lookback)
            : this(source, lookback, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LazyTokenStream"/> class.
        /// </summary>
        /// <param name="source">The token source.</param>
        /// <param name="lookback">The number of tokens kept before the current token.</param>
        /// <param name="channel">The channel to use.</param>
        public LazyTokenStream(ITokenSource source, int lookback, int channel)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (lookback < 0)
            {
                throw new ArgumentOutOfRangeException("lookback");
            }

            this.source = source;
            this.channel = channel;
            this.lookback = lookback;
            // As in the character stream, the buffer is created lazily by the first call that
            // needs a token.
            this.marks = new System.Collections.Generic.Stack<MarkData>();
        }

        #endregion

        #region Type Declarations

        /// <summary>
        /// Represents the token stream at a given point.
        /// </summary>
        private class MarkData
        {
            #region Data Members

            /// <summary>
            /// The token index of the start token in the buffer.
            /// </summary>
            public int startIndex;

            /// <summary>
            /// The buffer index to the current token.
            /// </summary>
            public int bufferIndex;

            /// <summary>
            /// The number of tokens kept before the current token.
            /// </summary>
            public int currentLookback;

            /// <summary>
            /// A temporary stack of tokens dropped by the stream while the
            /// current mark is active. Since all these tokens are valid, they
            /// are just added back to the main buffer when the stream is rewound
            /// back to the mark.
            /// </summary>
            private Stack<IToken> droppedTokens;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="LazyTokenStream.MarkData"/> class.
            /// </summary>
            /// <param name="stream">The stream to take mark on.</param>
            public MarkData(LazyTokenStream stream)
            {
                this.droppedTokens = new Stack<IToken>();
                this.startIndex = stream.startIndex;
                this.bufferIndex = stream.bufferIndex;
                // Only positions are saved. Tokens dropped while this mark is on top, or while a
                // mark later released above it was, are collected in droppedTokens.
                this.currentLookback = stream.currentLookback;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Drops a token that was just dropped by the stream. This is required
            /// to keep track of tokens dropped in the middle of the buffer when the
            /// mark is at the beginning of the buffer.
            /// </summary>
            /// <param name="token">The token that was dropped by the stream.</param>
            public void DropToken(IToken token)
            {
                this.droppedTokens.Push(token);
            }

            /// <summary>
            /// Hands the tokens dropped while this mark was on top to the mark below it, oldest
            /// first, so that rewinding to that mark puts them back as well.
            /// </summary>
            /// <param name="below">The mark that is on top once this one is released.</param>
            public void PassDroppedTokens(MarkData below)
            {
                IToken[] dropped = this.droppedTokens.ToArray();
                for (int i = dropped.Length - 1; i >= 0; i--)
                {
                    below.DropToken(dropped[i]);
                }
            }

            /// <summary>
            /// Rewinds the specified token stream to the current state.
            /// </summary>
            /// <param name="stream">The token stream to rewind.</param>
            public void Restore(LazyTokenStream stream)
            {
                while (this.droppedTokens.Count != 0)
                {
                    // Tokens come back in their original order at the front, which lines
                    // startIndex up with buffer[0] again.
                    stream.buffer.PushFront(this.droppedTokens.Pop());
                }

                stream.startIndex = this.startIndex;
                stream.bufferIndex = this.bufferIndex;
                stream.currentLookback = this.currentLookback;
                // The cached LT(1) may belong to the position being left, so it is cleared and
                // worked out again.
                stream.cachedLT1 = null;
            }

            #endregion
        }

        #endregion

        #region Methods

        public IToken Get(int index)
        {
            // startIndex is the token index of buffer[0]. Tokens before it have been dropped.
            if (index < startIndex)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            if (this.buffer == null)
            {
                this.ReadFirstToken();
            }

            index -= startIndex;
            while (index >= this.buffer.Count)
            {
                if (!ReadToken())
                {
                    // Past the end of input this returns the last buffered token, which is the EOF
                    // token, instead of throwing.
                    return buffer.PeekBack();
                }
            }

            return this.buffer[index];
        }

        public IToken LT(int k)
        {
            IToken token;

            // LT(1) is answered from the cache set by Consume, Seek or the last LT(1) call.
            if (k == 1)
            {
                if (this.cachedLT1 != null)
                {
                    return this.cachedLT1;
                }
            }
            else if (k <= 0)
            {
                if (k == 0)
                {
                    return null;
                }

                // currentLookback counts only on-channel tokens behind the current one. That is
                // how far back LT can reach.
                if (k < -this.currentLookback)
                {
                    throw new ArgumentOutOfRangeException("k");
                }

                int index = this.bufferIndex;
                while (true)
                {
                    // Walks backwards and skips off-channel tokens. LT(-2) returns the second
                    // on-channel token before the current one.
                    token = this.buffer[--index];
                    if (token.Channel == this.channel)
                    {
                        if (++k == 0)
                        {
                            break;
                        }
                    }
                }

                return token;
            }

            /* k > 0 */
            if (this.buffer == null)
            {
                this.ReadFirstToken();
                token = this.buffer.PeekFront();
            }
            else
            {
                token = this.buffer[this.bufferIndex];
            }

            // This moves the stream itself past off-channel tokens, so LT(1) changes Index when
            // hidden tokens come first.
            while (token.Channel != this.channel)
            {
                if (!this.AdvancePosition())
                {
                    return token;
                }

                token = this.buffer[this.bufferIndex];
            }

            if (--k != 0)
            {
                int index = this.bufferIndex;
                int count = this.buffer.Count;
                while (true)
                {
                    if (++index == count)
                    {
                        if (!ReadToken())
                        {
                            // When the end of input comes before k tokens, the last token read,
                            // the EOF token, is returned.
                            return buffer.PeekBack();
                        }

                        count++;
                        token = buffer.PeekBack();
                    }
                    else
                    {
                        token = buffer[index];
                    }

                    if (token.Channel == this.channel)
                    {
                        if (--k == 0)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Only LT(1) is cached. Deeper lookahead does not move the position.
                this.cachedLT1 = token;
            }

            return token;
        }

        /// <summary>
        /// Gets a string representation of the specified tokens.
        /// </summary>
        /// <param name="start">The first token in the range.</param>
        /// <param name="stop">The last token in the range.</param>
        /// <returns>The string value of the range of tokens.</returns>
        public string ToString(IToken start, IToken stop)
        {
            return this.ToString(start.TokenIndex, stop.TokenIndex);
        }

        /// <summary>
        /// Gets a string representation of the specified tokens.
        /// </summary>
        /// <param name="start">The token start index in the filter <see cref="ITokenStream"/>.</param>
        /// <param name="stop">The token stop index in the filter <see cref="ITokenStream"/>.</param>
        /// <returns>The string value of the range of tokens.</returns>
        public string ToString(int start, int stop)
        {
            if (start < this.startIndex)
            {
                throw new ArgumentOutOfRangeException("start");
            }

            if (stop < start)
            {
                throw new ArgumentOutOfRangeException("stop");
            }

            StringBuilder b = new StringBuilder();
            if (this.buffer == null)
            {
                this.ReadFirstToken();
            }

            int startIndex = start - this.startIndex;
            // As in the character stream, the text of tokens start up to and including stop is
            // joined.
            int length = stop - start + 1;
            while (startIndex >= buffer.Count)
            {
                if (!ReadToken())
                {
                    return string.Empty;
                }
            }

            b.Append(buffer[startIndex].Text);
            for (int i = 1; i < length; i++)
            {
                if ((++startIndex >= buffer.Count) && !ReadToken())
                {
                    break;
                }

                b.Append(buffer[startIndex].Text);
            }

            return b.ToString();
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The token source.
        /// </summary>
        private ITokenSource source;

        /// <summary>
        /// The current channel.
        /// </summary>
        private int channel;

        /// <summary>
        /// A value indicating whether the end of file was reached.
        /// </summary>
        private bool eofReached;

        /// <summary>
        /// The number of tokens the stream keeps before the current token.
        /// </summary>
        private int lookback;

        /// <summary>
        /// A deque (double ended queue) holding the tokens from the source.
        /// </summary>
        private Deque<IToken> buffer;

        /// <summary>
        /// The token index of the start token in the buffer.
        /// </summary>
        private int startIndex;

        /// <summary>
        /// The buffer index to the current token.
        /// </summary>
        private int bufferIndex;

        /// <summary>
        /// The number of tokens kept before the current token. This can be equal
        /// to or less than the <see cref="lookback"/> member.
        /// </summary>
        private int currentLookback;

        /// <summary>
        /// The stream marks.
        /// </summary>
        private Stack<MarkData> marks;

        /// <summary>
        /// The token in the <see cref="channel"/> after the <see cref="bufferIndex"/>.
        /// </summary>
        private IToken cachedLT1;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance of the <see cref="ITokenSource"/>
        /// that is talking to this stream.
        /// </summary>
        /// <value>
        /// The instance of the <see cref="ITokenSource"/> that is
        /// talking to this stream.
        /// </value>
        public ITokenSource TokenSource
        {
            get
            {
                return this.source;
            }
        }

        /// <summary>
        /// Gets the name of the source of this token stream.
        /// </summary>
        /// <value>
        /// The name of the source of this token stream.
        /// </value>
        public string SourceName
        {
            get
            {
                return this.source.SourceName;
            }
        }

        /// <summary>
        /// Gets the number of tokens in this token stream.
        /// </summary>
        /// <value>
        /// The number of tokens in this token stream.
        /// </value>
        public int Count
        {
            get
            {
                return Size();
            }
        }

        #endregion
        public void Consume()
        {
            if (this.buffer == null)
            {
                this.ReadFirstToken();
            }

            IToken token = buffer[this.bufferIndex];
            // First skips any off-channel tokens at the current position, then moves to the next
            // on-channel token. LT(1) is then cached.
            while (token.Channel != this.channel)
            {
                if (!AdvancePosition())
                {
                    return;
                }

                token = buffer[bufferIndex];
            }

            do
            {
                if (!AdvancePosition())
                {
                    return;
                }

                token = buffer[bufferIndex];
            }
            while (token.Channel != this.channel);

            this.cachedLT1 = token;
        }

        public int Index
        {
            // This is the absolute index of the current token, counting off-channel tokens.
            get { return this.startIndex + this.bufferIndex; }
        }

        /// <summary>
        /// The index of the furthest token read so far.
        /// </summary>
        public int Range
        {
            get { return this.buffer == null ? -1 : this.startIndex + this.buffer.Count - 1; }
        }

        public int LA(int i)
        {
            return LT(i).Type;
        }

        public int Mark()
        {
            this.marks.Push(new MarkData(this));
            return this.marks.Count - 1;
        }

        public void Release(int marker)
        {
            if (marker < 0 || marker >= marks.Count)
            {
                throw new ArgumentOutOfRangeException("marker");
            }

            while (marker < this.marks.Count)
            {
                // Marks above the marker are released too. Tokens they saved go to the mark below,
                // which holds them for its own rewind.
                MarkData released = this.marks.Pop();
                if (this.marks.Count != 0)
                {
                    released.PassDroppedTokens(this.marks.Peek());
                }
            }
        }

        public void Rewind()
        {
            if (this.marks.Count == 0)
            {
                throw new InvalidOperationException();
            }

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
                // Marks are restored newest first, each returning its dropped tokens before the
                // older state is applied.
                this.marks.Pop().Restore(this);
            }
        }

        public void Seek(int index)
        {
            if (index < startIndex)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            if (this.buffer == null)
            {
                this.ReadFirstToken();
            }

            index -= startIndex;
            if (index < this.bufferIndex)
            {
                do
                {
                    // Walking backwards also takes back lookback credit for each on-channel token
                    // passed, and caches the last one as LT(1).
                    IToken token = buffer[--this.bufferIndex];
                    if (token.Channel == this.channel)
                    {
                        currentLookback--;
                        this.cachedLT1 = token;
                    }
                }
                while (index < this.bufferIndex);
            }
            else if (index > bufferIndex)
            {
                do
                {
                    // At the last buffered token one more is read first. Without it the seek stops
                    // early at the end of input.
                    if (this.bufferIndex == this.buffer.Count - 1)
                    {
                        if (!this.ReadToken())
                        {
                            return;
                        }
                    }

                    if (this.buffer[this.bufferIndex++].Channel == this.channel)
                    {
                        this.currentLookback++;
                    }
                }
                while (index > this.bufferIndex);

                // The new position may be an off-channel token, so the cache is cleared instead of
                // set.
                this.cachedLT1 = null;
            }
        }

        public int Size()
        {
            if (!this.eofReached)
            {
                throw new InvalidOperationException();
            }

            // The last slot holds the EOF token, so it is not counted as a token.
            return this.startIndex + this.buffer.Count - 1;
        }

        /// <summary>
        /// Reads the first token from the source.
        /// </summary>
        private void ReadFirstToken()
        {
            IToken token = this.source.NextToken();
            // An empty source gives only the EOF token, and the stream counts as finished at once.
            this.eofReached = token.Type == CharStreamConstants.EndOfFile;
            this.buffer = new Deque<IToken>();
            this.buffer.PushBack(token);
            this.startIndex = 0;
            this.bufferIndex = 0;
            this.currentLookback = 0;
        }

        /// <summary>
        /// Reads the next token from the source and adds it to the end of the buffer.
        /// </summary>
        private bool ReadToken()
        {
            if (this.eofReached)
            {
                return false;
            }

            IToken token = this.source.NextToken();
            this.eofReached = token.Type == CharStreamConstants.EndOfFile;
            this.buffer.PushBack(token);
            return true;
        }

        /// <summary>
        /// Advances the position in the stream.
        /// </summary>
        /// <returns><c>True</c>, if the position was advanced; <c>False</c> if
        /// the end of the stream was reached.</returns>
        private bool AdvancePosition()
        {
            int count = buffer.Count;

            IToken token;
            // The token being left is read before ReadToken adds a new one to the back. An EOF
            // token already at the end makes the move fail.
            if (this.bufferIndex == count - 1)
            {
                token = this.buffer.PeekBack();
                if (!this.ReadToken())
                {
                    return false;
                }

                count++;
            }
            else
            {
                token = buffer[bufferIndex];
            }

            this.bufferIndex++;
            
            if (token.Channel == this.channel)
            {
                this.currentLookback++;
            }

            // Tokens are dropped from the front until exactly lookback on-channel tokens remain
            // behind. Off-channel tokens in front of them go too. Example: lookback 2 with 3
            // on-channel tokens behind drops up to and including the oldest of them.
            if (this.currentLookback > this.lookback)
            {
                token = buffer.PopFront();
                while (true)
                {
                    // Only the top mark records drops, so rewinding to it restores them.
                    if (this.marks.Count != 0)
                    {
                        marks.Peek().DropToken(token);
                    }

                    this.startIndex++;
                    this.bufferIndex--;
                    count--;

                    if (token.Channel == this.channel)
                    {
                        this.currentLookback--;
                        if (this.currentLookback == this.lookback)
                        {
                            break;
                        }
                    }

                    token = buffer.PopFront();
                }
            }

            // This uses the same shrink rule as the character buffer: shrink when less than one
            // eighth is used, and halve down to the smallest power of two at least four times the
            // count.
            int capacity = this.buffer.Capacity + 1;
            if (count < (capacity >> 3))
            {
                do
                {
                    capacity >>= 1;
                }
                while (count < (capacity >> 2));

                this.buffer.Resize(capacity - 1);
            }

            return true;
        }
    }
}
