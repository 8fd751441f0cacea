using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator {

	/// <summary>
	/// An implementation of the <see cref="FidGetter"/> class that only hands out memory fids.
	/// </summary>
	public class DummyFidGetter : FidGetter {
		/// <summary>
		/// lower bound of the interval of reserved fids dealt with in <see cref="NextFid"/>,
		///   i.e. all memory fids between <c>lastReserved</c> and <c>current</c> are
		///   already reserved.
		/// </summary>
		private long lastReserved;

		/// <summary>
		/// <c>true</c> if this fid getter automatically reserves one fid with every new memory fid,
		///   <c>false</c> otherwise.
		/// </summary>
		private bool autoReserve;

		/// <summary>
		/// The next memory fid to hand out, or <c>0</c> if this fid getter has been disposed.
		/// </summary>
		private long current = -1L;

		/// <summary>
		/// Creates a new dummy fid getter.
		/// </summary>
		/// <param name="autoReserve"><c>true</c> if new fids should be reserved automatically by <see cref="NextFid"/>,
		///   <c>false</c> otherwise.</param>
		public DummyFidGetter(bool autoReserve) {
			this.autoReserve = autoReserve;
		}

		/// <summary>
		/// The number of memory fids that is automatically reserved upon demand (by <see cref="NextFid"/>),
		///   or <c>0</c> if new memory fids should not be reserved automatically.
		/// <para>
		/// only automatically reserves 1 because this dummy fid getter doesn't reserve (real) fids at all.
		/// </para>
		/// </summary>
		public override int AutoReserveAmount {
			get {
				return autoReserve ? 1 : 0;
			}
			set {
				// Any positive amount turns automatic reservation on; the amount itself is not
				// kept, and the getter then reports 1.
				autoReserve = (value > 0);
			}
		}

		/// <summary>
		/// Gets the current memory fid.
		/// If <see cref="AutoReserveAmount"/> isn't <c>0</c>,
		///   a new amount of memory fids is automatically
		///   reserved, otherwise this methods throws an <see cref="InvalidOperationException"/>
		///   if the amount of previously reserved memory fids is exhausted.
		/// </summary>
		/// <exception cref="ObjectDisposedException">this fid getter has been disposed.</exception>
		/// <exception cref="System.InvalidOperationException">No more fids left,
		///   don't know what to do.</exception>
		public override long NextFid {
			get {
				// Memory fids count down from -1, so 0 is never handed out and can mark a disposed
				// getter.
				if (current == 0L) {
					throw new ObjectDisposedException("DummyFidGetter");
				}
				if (current < lastReserved) {
					if (!autoReserve) {
						throw new InvalidOperationException();
					}
					// With automatic reservation the bound follows the fid being handed out on
					// every call.
					lastReserved = current;
				}
				// Post-decrement: the first call returns -1, the next -2, and so on.
				return current--;
			}
		}

		/// <summary>
		/// Reserves memory fids, i.e. the memory fids of the reserved fids can be handed out
		///   by <see cref="NextFid"/> afterwards.
		/// </summary>
		/// <param name="amount">amount of fids to reserve.</param>
		/// <exception cref="ObjectDisposedException">this fid getter has been disposed.</exception>
		/// <exception cref="ArgumentOutOfRangeException">amount is zero or negative.</exception>
		public override void ReserveFids(int amount) {
			// The amount is checked before disposal, so a non-positive amount throws
			// ArgumentOutOfRangeException even after Dispose.
			if (amount <= 0) {
				throw new ArgumentOutOfRangeException("amountFids");
			}
			if (current == 0L) {
				throw new ObjectDisposedException("DummyFidGetter");
			}
			lastReserved -= amount;
		}

		/// <summary>
		/// Marks this fid getter as disposed.
		/// </summary>
		/// <param name="disposing"><c>true</c> if this method is called within
		///   <see cref="ContainerObject.Dispose"/>, <c>false</c> if called from a finalizer.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Only the disposing path marks the getter, after which NextFid and ReserveFids
				// throw ObjectDisposedException.
				current = 0L;
			}
		}

		/// <summary>
		/// Always returns <c>true</c> because this dummy fid getter doesn't even exist anywhere.
		/// </summary>
		public override bool FidsInMemory {
			get {
				return true;
			}
		}
	}
}
