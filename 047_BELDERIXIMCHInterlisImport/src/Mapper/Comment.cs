/*
 * Holds comment text with an integer position. The text must not be null, and the one-argument
 * constructor places the comment at position 0.
 */
using System;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class Comment
    {
        private int position;
        private string text;

        [DelegationMethod]
        public Comment(string text)
            : this(0, text)
        { }

        public Comment(int position, string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");
            this.position = position;
            this.text = text;
        }

        public int Position
        {
            get { return position; }
        }

        public string Text
        {
            get { return text; }
        }
    }
}
