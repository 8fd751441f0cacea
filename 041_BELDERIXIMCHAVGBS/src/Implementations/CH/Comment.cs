using BELDERIX.IM.CH.AVGBS.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
	/// <summary/>
	public class Comment
	{
		/// <summary>
		/// Feature identifier of the comment record, used to relate the serialized remark to its
		/// source row.
		/// </summary>
		private long _fidComment;
		private GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung _avgbsComment;

		/// <summary>
		/// Gets or sets the Comment's feature identifier.
		/// </summary>
		/// <value>The Comment's feature identifier.</value>
		public long FidComment
		{
			get { return _fidComment; }
			set { _fidComment = value; }
		}

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		public GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung AvgbsComment
		{
			get { return _avgbsComment; }
			set { _avgbsComment = value; }
		}
	}
}
