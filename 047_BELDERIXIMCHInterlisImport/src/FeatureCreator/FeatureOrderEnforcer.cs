using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Collections.Generic;
using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;
using FeatureClassSet = Autodesk.Map.IM.Collections.Generic.HashSet<Autodesk.Map.IM.Data.FeatureClass>;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator {
	/// <summary>
	/// A feature handler that enforces that features of a class that have references
	/// by other classes (i.e. are referenced by a foreign key) are passed on before
	/// any feature of classes referencing them.
	/// </summary>
	public class FeatureOrderEnforcer : AbstractFeatureHandler {
		/// <summary>
		/// Feature handler to hand features over to.
		/// </summary>
		private IFeatureHandler next;

		/// <summary>
		/// Feature classes flushed via <see cref="FeatureClassFinished"/>,
		///   although the real counterpart of additional foreign keys may not even have been
		///   handed over (because this feature handler is still waiting for other feature classes
		///   to finish).
		/// </summary>
		private FeatureClassSet finishedFeatureClasses;

		/// <summary>
		/// Feature classes for which WaitForCompletion
		///   has already been passed on.
		/// </summary>
		private FeatureClassSet waitedFeatureClasses;

		/// <summary>
		/// Mapping of a feature class to others that it is waiting for before
		///   it can potentially pass features on.
		/// </summary>
		private MultiHashMap<FeatureClass, FeatureClass, FeatureClassSet> fcsWaitingForOtherFcs;

		/// <summary>
		/// A mapping to all <see cref="Feature"/>s that this handler hasn't handed over,
		///   grouped per feature class.
		/// </summary>
		private HashMap<FeatureClass, List<PackedFeature>> blockedFeatures;

		/// <summary>
		/// Creates a new feature order enforcer that upon features passes them to the given
		///   feature handler.
		/// </summary>
		/// <param name="next">feature handler to hand features over to, mustn't be null.</param>
		public FeatureOrderEnforcer(IFeatureHandler next) {
			if (next == null) {
				throw new ArgumentNullException("next");
			}
			this.next = next;
			this.finishedFeatureClasses = new FeatureClassSet(
				EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance);
			this.waitedFeatureClasses = new FeatureClassSet(
				EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance);
			this.fcsWaitingForOtherFcs = new MultiHashMap<FeatureClass, FeatureClass, FeatureClassSet>(
				EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance,
				ContainerManipulators.HashSetManipulator<FeatureClass>.Instance,
				EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance);
			this.blockedFeatures = new HashMap<FeatureClass, List<PackedFeature>>(
				EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance);
		}

		/// <summary>
		/// Signalizes that no more features will be added to the specified feature class.
		/// </summary>
		/// <param name="featureClass">feature class to send the signal for.</param>
		public override void FeatureClassFinished(FeatureClass featureClass) {
			// While features of this class are still buffered, the finished signal is withheld;
			// the recursive call below sends it once its dependencies finish.
			if (blockedFeatures.ContainsKey(featureClass)) {
				// features from this feature class have already been buffered
				// but not been forwarded yet. Feature class has to wait too.
				return;
			}
			// The signal is forwarded even for a class that was finished before; only the
			// bookkeeping below runs once.
			next.FeatureClassFinished(featureClass);
			if (!finishedFeatureClasses.Put(featureClass)) {
				// class has already been flushed before
				return;
			}
			// A finished class no longer waits for anything, so it can't be flushed again from the
			// loop below.
			fcsWaitingForOtherFcs.Remove(featureClass);
			bool calledWaitForCompletion = false;
			// The keys are copied because the loop removes entries and the recursive call can
			// change the map.
			List<FeatureClass> waitingClasses = new List<FeatureClass>(fcsWaitingForOtherFcs.Keys);
			foreach (FeatureClass waiting in waitingClasses) {
				if (fcsWaitingForOtherFcs.RemoveValue(waiting, featureClass)) {
					if (!calledWaitForCompletion) {
						// WaitForCompletion is sent at most once per finished class, and only if
						// some class waited on it, before its dependants are flushed.
						next.WaitForCompletion(featureClass);
						waitedFeatureClasses.Put(featureClass);
						calledWaitForCompletion = true;
					}
					if (fcsWaitingForOtherFcs.ValueCountOf(waiting) == 0) {
						// new features of class <waiting> can be added since all
						// classes that class <waiting> depends on are finished.
						// flush buffered features.
						List<PackedFeature> buffered;
						blockedFeatures.GetAndRemove(waiting, out buffered);
						FlushList(buffered);
						// also flush feature class now, since next feature class finished
						// event may come through this method.
						FeatureClassFinished(waiting);
					}
				}
			}
		}

		/// <summary>
		/// Passes the specified feature to the feature handler to hand it over to,
		///   unless the feature would presently violate foreign key constraints in
		///   the database (i.e. newly added fields refer to objects in other feature
		///   classes that aren't there yet).
		/// </summary>
		/// <param name="feature">feature to add.</param>
		public override void HandleFeature(Feature feature) {
			FileProfiler.WriteRecordFunctionStart(this.GetType().Name + ".HandleFeature", 5);
			FeatureClass fc = feature.FeatureClass;
			int outstandingDependencies = fcsWaitingForOtherFcs.ValueCountOf(fc);
			// A negative count means the map holds no entry for the class: its first feature, or
			// the first one after the class was finished.
			if (outstandingDependencies < 0) {
				// if it's the first feature handed over for this feature
				// class, assume it doesn't depend on any other classes.
				fcsWaitingForOtherFcs.Add(fc);
				// also remove it from the finished list (if it was finished before)
				if (finishedFeatureClasses.Remove(fc)) {
					waitedFeatureClasses.Remove(fc);
				}
				// add the feature classes this feature class depends on
				// to its dependencies.
				foreach (FeatureClass dependsOn in FindFeatureClassesToWaitFor(fc)) {
					// A dependency that is already finished needs no buffering, but gets
					// WaitForCompletion once so its features are complete downstream.
					if (finishedFeatureClasses.Contains(dependsOn)) {
						if (waitedFeatureClasses.Put(dependsOn)) {
							next.WaitForCompletion(dependsOn);
						}
					} else {
						fcsWaitingForOtherFcs.PutValue(fc, dependsOn);
					}
				}
				outstandingDependencies = fcsWaitingForOtherFcs.ValueCountOf(fc);
			}
			if (outstandingDependencies == 0) {
				// no other classes that this feature depends on are waiting to be finished,
				// pass on immediately
				next.HandleFeature(feature);
				return;
			} else {
				// there are classes this one depends on that aren't finished
				// yet, buffer the feature until the last one has been finished.
				List<PackedFeature> buffered;
				if (!blockedFeatures.TryGetValue(fc, out buffered)) {
					buffered = new List<PackedFeature>();
					blockedFeatures.Add(fc, buffered);
				}
				// pack it, so that it doesn't eat up as much space
				// as it potentially would otherwise
				PackedFeature packed = new PackedFeature(feature);
				buffered.Add(packed);

			}
			FileProfiler.WriteRecordFunctionEnd(this.GetType().Name + ".HandleFeature", 5);
		}

		public override void WaitForCompletion() {
			// flush remaining features, even if there's a dependency missing
			foreach (List<PackedFeature> packed in blockedFeatures.Values) {
				FlushList(packed);
			}
			next.WaitForCompletion();
		}

		/// <summary>
		/// Forces any buffered features of the specified feature class down to the
		///   following feature handler.
		/// Also passes the method call on to after having forced down all buffered features.
		/// </summary>
		/// <param name="featureClass">feature class to force completion.</param>
		public override void WaitForCompletion(FeatureClass featureClass) {
			List<PackedFeature> packed;
			if (blockedFeatures.TryGetValue(featureClass, out packed)) {
				FlushList(packed);
			}
			next.WaitForCompletion(featureClass);
		}

		/// <summary>
		/// Helper method that determines which feature classes the specified
		///   one has to wait for.
		/// </summary>
		/// <param name="featureClass">feature class to wait for.</param>
		/// <returns>the feature classes to wait for.</returns>
		private ICollection<FeatureClass> FindFeatureClassesToWaitFor(FeatureClass featureClass) {
			List<FeatureClass> waitingFor = new List<FeatureClass>();
			// The only dependency is a line class that is the compound child of its parent, which
			// waits for the parent; features of other classes are never buffered.
			if (featureClass.Type == FeatureClassType.LINE
				&& featureClass.ParentFeatureClass != null
				&& featureClass.Equals(featureClass.ParentFeatureClass.CompoundChildFeatureClass))
			{
				// child feature line needs to wait for its parent feature line to be flushed
				waitingFor.Add(featureClass.ParentFeatureClass);
			}
			return waitingFor;
		}

		/// <summary>
		/// Helper method that unpacks all the features of the specified list,
		///   hands them over to the following feature handler and clears the list,
		///   so multiple calls won't hand features over twice.
		/// </summary>
		/// <param name="packed">feature list to flush, will be cleared.</param>
		private void FlushList(List<PackedFeature> packed) {
			for (int i = 0; i < packed.Count; ++i) {
				Feature unpacked = packed[i].Unpack();
				next.HandleFeature(unpacked);
			}
			// Clearing the list makes a second flush hand nothing over.
			packed.Clear();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && next != null) {
				next.Dispose();
			}
		}
	}
}
