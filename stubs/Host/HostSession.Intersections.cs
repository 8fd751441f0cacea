// The document's intersections as the administrator defines them: which feature classes are
// intersected and which class keeps the results (the host's intersections are the document's).
using System;
using System.Collections.Generic;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// INTERSECTION NAME PRIMARY SECONDARY RESULT [PRIMJOB SECJOB]: defines the document's intersection of that name
        /// (one of that name is replaced): the primary and secondary classes and the result class, and the jobs
        /// whose data it intersects.
        /// </summary>
        [HostAction("INTERSECTION")]
        public void DefineIntersection(IList<string> words)
        {
            var intersections = Document.Connection.Intersections;
            intersections.RemoveAll(i => string.Equals(i.Name, words[0], StringComparison.OrdinalIgnoreCase));
            intersections.Add(new Autodesk.Map.IM.Data.Doc.Intersection(intersections.Count + 1, words[0])
            {
                PrimaryFeatureClassName = words[1],
                SecondaryFeatureClassName = words[2],
                IntersectionFeatureClassName = words[3],
                IntersectionFeatureClass = Document.Connection.FeatureClasses[words[3]],
                PrimJobID = words.Count > 5 ? ParseFid(words[4]) : 0,
                SecJobID = words.Count > 5 ? ParseFid(words[5]) : 0,
            });
            output.WriteLine($"Intersection {words[0]}: {words[1]} / {words[2]} -> {words[3]}");
        }
    }
}
