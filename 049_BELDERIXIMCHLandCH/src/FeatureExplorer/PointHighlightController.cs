/*
 * Draws and removes red circular markers around coordinates in the AutoCAD drawing, and zooms the
 * view to a fixed window around a point. A single lazily created instance keeps the ids of every
 * marker it added. UnhighlightAllPoints erases them in one transaction and then starts a fresh
 * list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AcColor = Autodesk.AutoCAD.Colors.Color;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.GeometryConverter.AutoCAD;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.Area;
using BELDERIX.AC.API.Edit;

namespace BELDERIX.IM.CH.LandCH.FeatureExplorer
{
	internal class PointHighlightController
	{
		/// <summary>
		/// Double-checked lock in GetInstance ensures only one instance is created even if two
		/// threads race on first use.
		/// </summary>
		private static PointHighlightController instance = null;

		private static readonly object singletonLock = new object();

		private List<ObjectId> highlightedPoints = new();

		/// <summary>
		/// Circle radius in drawing units.
		/// </summary>
		private const double HIGHLIGHTRADIUS = 1.0d;

		private const int ZOOMEXTENTS = 50;

		internal static PointHighlightController GetInstance()
		{
			if (instance == null)
			{
				lock (singletonLock)
				{
					if (instance == null)
					{
						instance = new PointHighlightController();
					}
				}
			}

			return instance;
		}

		internal void HighlightPoint(double xCoordinate, double yCoordinate)
		{
			// Two three-point arcs form a full circle. For (10,5) the first arc runs (11,5) via
			// (10,6) to (9,5), and the second runs back via (10,4).
			LinePoint point1 = new(xCoordinate+HIGHLIGHTRADIUS, yCoordinate, Interpretations.ArcStart);
			LinePoint point2 = new(xCoordinate, yCoordinate+HIGHLIGHTRADIUS, Interpretations.ArcMiddle);
			LinePoint point3 = new(xCoordinate-HIGHLIGHTRADIUS, yCoordinate, Interpretations.ArcEnd);

			LinePoint point4 = new(xCoordinate-HIGHLIGHTRADIUS, yCoordinate, Interpretations.ArcStart);
			LinePoint point5 = new(xCoordinate, yCoordinate-HIGHLIGHTRADIUS, Interpretations.ArcMiddle);
			LinePoint point6 = new(xCoordinate+HIGHLIGHTRADIUS, yCoordinate, Interpretations.ArcEnd);

			LineString lineString = new(new List<LinePoint> { point1, point2, point3, point4, point5, point6 });
			Converter converter = new();
			Polyline pline = (Polyline)converter.ConvertTo(lineString, typeof(Polyline), Autodesk.Map.IM.GeometryConverter.API.Dimensionality._2D);
			pline.LineWeight = LineWeight.LineWeight140;
			pline.Color = AcColor.FromColor(System.Drawing.Color.Red);

			// The appended entity's id is kept so UnhighlightAllPoints can erase it later.
			highlightedPoints.Add(AcEntityUtil.AppendToDatabase(pline));
		}

		internal void UnhighlightAllPoints()
		{
			EraseObjects(highlightedPoints);
			// Reached only if erasing succeeded; if EraseObjects throws, the old ids stay for a
			// later attempt.
			highlightedPoints = new List<ObjectId>();
		}

		internal void ZoomPoint(double xCoordinate, double yCoordinate)
		{
			// Integer division gives 25, so for (100,200) the window is (75,175) to (125,225).
			int limit = ZOOMEXTENTS/2;
			Point2d startPoint = new Point2d((xCoordinate-limit), (yCoordinate-limit));
			Point2d endPoint = new Point2d((xCoordinate+limit), (yCoordinate+limit));
			AcEditorUtils.ZoomWindow(new WExtents(startPoint, endPoint));
		}

		private void EraseObjects(List<ObjectId> objectIds)
		{
			// The new transaction is also assigned to AcHelper.TR.
			Transaction m_tr = AcHelper.TR = AcHelper.TM().StartTransaction();
			DocumentLock docLock = AcHelper.Doc().LockDocument();

			try
			{
				foreach (ObjectId objectId in objectIds)
				{
					// Ids already erased are skipped, because opening them for write would fail.
					if (objectId.IsErased)
					{
						continue;
					}

					m_tr.GetObject(objectId, OpenMode.ForWrite).Erase();
				}

				m_tr.Commit();
			}

			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				AcHelper.WriteMessage(string.Format(
					"\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
					MethodBase.GetCurrentMethod().ToString(),
					ex.Message, ex.StackTrace));
				// AutoCAD exceptions are logged to the command line and rethrown unchanged.
				throw;
			}
			catch (Exception)
			{
				throw new ApplicationException("Failed to add object to Drawing database");
			}
			finally
			{
				// Disposing without a commit aborts the transaction, so a failure part-way leaves
				// every marker in place.
				docLock.Dispose();
				m_tr.Dispose();
			}
		}
	}
}
