/*
 * Carries the comparer factory that comparers read to resolve nested comparers. CreateDefault
 * supplies a new DiffComparerFactory with an empty cache.
 */
namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffContext : IDiffContext
	{
		private IDiffComparerFactory diffComparerFactory;


		public IDiffComparerFactory DiffComparerFactory
		{
			get { return diffComparerFactory; }
			set { diffComparerFactory = value; }
		}


		public static IDiffContext CreateDefault()
		{
			return new DiffContext
			{
				DiffComparerFactory = new DiffComparerFactory()
			};
		}
	}
}
