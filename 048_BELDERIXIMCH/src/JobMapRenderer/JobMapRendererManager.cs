/*
 * Reads label-renderer settings for a document, falling back to built-in defaults, and then draws
 * property labels for the selected job onto one AutoCAD layer. PropertyAreaLabels builds text
 * styles from the settings and draws rounded area values for the new and old property states. It
 * then splits property feature ids into new-only, old-only and shared sets, and redraws each
 * feature's label text with the matching style. All drawing shares one transaction, committed at
 * the end. The cached job info and the loaded settings are kept in fields between calls.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using BELDERIX.IM.CH.JobMapRendererSerial;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;

namespace BELDERIX.IM.CH.JobMapRenderer
{
	public sealed class JobMapRendererManager
	{
		/// <summary>
		/// Settings used by PropertyAreaLabels; if it is still null when drawing starts, defaults
		/// are loaded there.
		/// </summary>
		private BELDERIX.IM.CH.JobMapRendererSerial.JM_Renderer jmRenderer = null;

		/// <summary>
		/// Style for new-state area labels; unlike the other four styles, this instance is kept
		/// across calls.
		/// </summary>
		private LabelStyle labelStyle = new LabelStyle();

		/// <summary>
		/// Job data created on the first PropertyAreaLabels call and reused by every later call on
		/// this instance.
		/// </summary>
		private JobInfo lmchJobInfo = null;

		/// <summary>
		/// Set only by ReadUserSettings; until then JMSettingsPath reports the not-found resource
		/// text.
		/// </summary>
		private JobMapRendererObject jobMapRendereObject = null;

		public BELDERIX.IM.CH.JobMapRendererSerial.JM_Renderer JmRenderer
		{
			get
			{
				return this.jmRenderer;
			}
			set
			{
				this.jmRenderer = value;
			}
		}

		public string JMSettingsPath()
		{
			if (this.jobMapRendereObject == null)
			{
				return Resources.SettingsJMFilePathNotFound;
			}
			return this.jobMapRendereObject.JMSettingsPath;
		}

		/// <summary>
		/// Any exception while loading is swallowed with a command-line note; the finally block
		/// then ensures jmRenderer is never left null, even when loading returns null without
		/// throwing.
		/// </summary>
		public void ReadUserSettings(Autodesk.Map.IM.Forms.Document tbDocument)
		{
			try
			{
				this.jobMapRendereObject = new JobMapRendererObject();
				this.jmRenderer = this.jobMapRendereObject.JobMapRendererSettings(tbDocument);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				Ac.WriteMessageToCmdLine(string.Format("{0}.", Resources.JobMapRenderer__Defaults_will_be_used));
			}
			finally
			{
				if (this.jmRenderer == null)
				{
					this.jmRenderer = (new JobMapRendererObject()).JobMapRendererDefaults();
				}
			}
		}

		public void PropertyAreaLabels(double acLabelScale, Autodesk.Map.IM.Data.TBConnection tbConnection, BELDERIX.IM.CH.DynamicLabels.DynamicLabelCommands dynamicLabelCommands)
		{
			// Jobs with an ID below 3 return at once, with no message and no transaction.
			long id = tbConnection.Jobs.Selected.ID;
			if (id < (long)3)
			{
				return;
			}
			Transaction transaction = null;
			try
			{
				if (this.jmRenderer == null)
				{
					this.jmRenderer = (new JobMapRendererObject()).JobMapRendererDefaults();
				}
				Ac.WriteMessageToCmdLine(string.Concat(Resources.Processing, " LM_PropertyAreaLabels..."));
				System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
				stopwatch.Start();
				TimeSpan zero = TimeSpan.Zero;
				string empty = null;
				if (this.lmchJobInfo == null)
				{
					this.lmchJobInfo = new BELDERIX.IM.CH.LandCH.PropertiesInJob.JobInfo(tbConnection, 0.5);
				}
				// The check runs before any transaction is opened, so returning here leaves
				// nothing to dispose.
				if (this.lmchJobInfo.HasErrors)
				{
					string str = string.Empty;
					Ac.WriteMessageToCmdLine(this.lmchJobInfo.Errors);
					return;
				}
				transaction = Ac.TM().StartTransaction();
				string layerName = this.jmRenderer.PropertyAreaLabels.LayerName;
				AcLayer acLayer = new AcLayer(layerName);
				// When the target layer already exists, its id is passed to AcLayers.empty before
				// any new labels are drawn.
				if (acLayer.has())
				{
					ObjectId objectId = acLayer.getObjectId();
					AcLayers.empty(objectId);
				}
				this.AddAcadLayerAloneToLayerManager(layerName);
				// MText unit suffix, where the Unicode escape renders as a superscript two after
				// the m.
				string str1 = "m{\\U+00B2}";
				LabelStyle labelStyle = this.labelStyle;
				LabelStyle labelStyle1 = null;
				LabelStyle labelStyle2 = null;
				LabelStyle labelStyle3 = null;
				LabelStyle labelStyle4 = null;
				bool writeArea = false;
				bool writeArea1 = false;
				bool writeLabel = false;
				bool writeLabel1 = false;
				bool writeLabel2 = false;
				if (this.jmRenderer.PropertyAreaLabels.NewArea.WriteArea)
				{
					writeArea = true;
					JM_RendererPropertyAreaLabelsNewArea newArea = this.jmRenderer.PropertyAreaLabels.NewArea;
					JM_TextProperties jMTextProperty = newArea.JM_TextProperties;
					// This style is the kept field, so InitValues runs on it before mapping; the
					// other styles are new instances.
					labelStyle.InitValues();
					labelStyle.LayerName = this.jmRenderer.PropertyAreaLabels.LayerName;
					labelStyle.LayerColor = Ac.FromColorIndex(this.jmRenderer.PropertyAreaLabels.LayerColorIndex);
					this.mapAreaLabels(ref labelStyle, ref jMTextProperty, acLabelScale);
					labelStyle.SetLayerAndTextStyle();
				}
				if (this.jmRenderer.PropertyAreaLabels.OldArea.WriteArea)
				{
					writeArea1 = true;
					labelStyle1 = new LabelStyle();
					JM_RendererPropertyAreaLabelsOldArea oldArea = this.jmRenderer.PropertyAreaLabels.OldArea;
					JM_TextProperties jMTextProperty1 = oldArea.JM_TextProperties;
					labelStyle1.LayerName = layerName;
					labelStyle1.LayerColor = Ac.FromColorIndex(this.jmRenderer.PropertyAreaLabels.LayerColorIndex);
					this.mapAreaLabels(ref labelStyle1, ref jMTextProperty1, acLabelScale);
					labelStyle1.SetLayerAndTextStyle();
				}
				if (this.jmRenderer.PropertyAreaLabels.NewLabel.WriteLabel)
				{
					writeLabel = true;
					labelStyle2 = new LabelStyle();
					JM_RendererPropertyAreaLabelsNewLabel newLabel = this.jmRenderer.PropertyAreaLabels.NewLabel;
					JM_TextProperties jMTextProperty2 = newLabel.JM_TextProperties;
					labelStyle2.LayerName = layerName;
					labelStyle2.LayerColor = Ac.FromColorIndex(this.jmRenderer.PropertyAreaLabels.LayerColorIndex);
					this.mapAreaLabels(ref labelStyle2, ref jMTextProperty2, acLabelScale);
					labelStyle2.SetLayerAndTextStyle();
				}
				if (this.jmRenderer.PropertyAreaLabels.OldLabel.WriteLabel)
				{
					writeLabel1 = true;
					labelStyle3 = new LabelStyle();
					JM_RendererPropertyAreaLabelsOldLabel oldLabel = this.jmRenderer.PropertyAreaLabels.OldLabel;
					JM_TextProperties jMTextProperty3 = oldLabel.JM_TextProperties;
					labelStyle3.LayerName = layerName;
					labelStyle3.LayerColor = Ac.FromColorIndex(this.jmRenderer.PropertyAreaLabels.LayerColorIndex);
					this.mapAreaLabels(ref labelStyle3, ref jMTextProperty3, acLabelScale);
					labelStyle3.SetLayerAndTextStyle();
				}
				if (this.jmRenderer.PropertyAreaLabels.ModifiedLabel.WriteLabel)
				{
					writeLabel2 = true;
					labelStyle4 = new LabelStyle();
					JM_RendererPropertyAreaLabelsModifiedLabel modifiedLabel = this.jmRenderer.PropertyAreaLabels.ModifiedLabel;
					JM_TextProperties jMTextProperty4 = modifiedLabel.JM_TextProperties;
					// If the modified label has no text properties and no new-label style was
					// built, the new label's text properties are borrowed. If it has none and a
					// new-label style exists, that same style object is reused.
					if (jMTextProperty4 == null && labelStyle2 == null)
					{
						jMTextProperty4 = this.jmRenderer.PropertyAreaLabels.NewLabel.JM_TextProperties;
					}
					if (jMTextProperty4 == null)
					{
						labelStyle4 = labelStyle2;
					}
					else
					{
						labelStyle4.LayerName = layerName;
						labelStyle4.LayerColor = Ac.FromColorIndex(this.jmRenderer.PropertyAreaLabels.LayerColorIndex);
						this.mapAreaLabels(ref labelStyle4, ref jMTextProperty4, acLabelScale);
						labelStyle4.SetLayerAndTextStyle();
					}
				}
				// When nothing is enabled, the empty transaction is committed and the method ends
				// before any features are read.
				if (!writeArea && !writeArea1 && !writeLabel && !writeLabel1 && !writeLabel2)
				{
					transaction.Commit();
					return;
				}
				string str2 = null;
				int num = 0;
				if (writeArea)
				{
					double areaNew = 0;
					int num1 = 0;
					foreach (JobProperty value in this.lmchJobInfo.NewState.Values)
					{
						areaNew = value.AreaNew;
						// Math.Round uses banker's rounding, so 1234.5 becomes 1234 and 1235.5
						// becomes 1236. A result of 0 or less, such as from 0.4, skips the
						// property.
						num1 = (int)Math.Round(areaNew);
						if (num1 <= 0)
						{
							continue;
						}
						Autodesk.Map.IM.Graphic.Point geometry = value.Geometry;
						Point3d point3d = new Point3d(geometry.X, geometry.Y, 0);
						// A point exactly at the origin is treated as having no placement and gets
						// no label.
						if (point3d == Point3d.Origin)
						{
							continue;
						}
						// For example, a rounded area of 1234 gives the text "1234 m{\U+00B2}".
						str2 = string.Format("{0} {1}", num1, str1);
						labelStyle.DrawLabel(str2, point3d, 0, transaction);
						num++;
					}
				}
				int num2 = 0;
				if (writeArea1)
				{
					double areaOld = 0;
					int num3 = 0;
					foreach (JobProperty jobProperty in this.lmchJobInfo.OldState.Values)
					{
						areaOld = jobProperty.AreaOld;
						num3 = (int)Math.Round(areaOld);
						if (num3 <= 0)
						{
							continue;
						}
						Autodesk.Map.IM.Graphic.Point geometry1 = jobProperty.Geometry;
						Point3d point3d1 = new Point3d(geometry1.X, geometry1.Y, 0);
						if (point3d1 == Point3d.Origin)
						{
							continue;
						}
						str2 = string.Format("{0} {1}", num3, str1);
						labelStyle1.DrawLabel(str2, point3d1, 0, transaction);
						num2++;
					}
				}
				int num4 = 0;
				// The previous setting is saved so the finally block can restore it even if
				// drawing throws.
				bool showDeletedRows = tbConnection.Jobs.ShowDeletedRows;
				try
				{
					tbConnection.Jobs.ShowDeletedRows = true;
					FeatureClass item = tbConnection.FeatureClasses["LM_OW_PROPERTY"];
					if (item != null)
					{
						System.Collections.Generic.List<long> nums = new System.Collections.Generic.List<long>();
						System.Collections.Generic.List<long> nums1 = new System.Collections.Generic.List<long>();
						System.Collections.Generic.List<long> nums2 = new System.Collections.Generic.List<long>();
						foreach (JobProperty value1 in this.lmchJobInfo.NewState.Values)
						{
							nums.Add(value1.FidProperty);
						}
						foreach (JobProperty jobProperty1 in this.lmchJobInfo.OldState.Values)
						{
							nums1.Add(jobProperty1.FidProperty);
						}
						// Collects ids found in both states. For example, new {10, 11, 12} and old
						// {11, 13} give shared {11}.
						foreach (long num5 in nums)
						{
							foreach (long num6 in nums1)
							{
								if (num5 != num6)
								{
									continue;
								}
								nums2.Add(num5);
								break;
							}
						}
						// Removing the shared ids leaves new-only {10, 12} and old-only {13} in
						// the example. List.Remove drops only the first match, so an id listed
						// twice in one state stays once.
						foreach (long num7 in nums2)
						{
							nums.Remove(num7);
							nums1.Remove(num7);
						}
						if (writeLabel)
						{
							foreach (long num8 in nums)
							{
								if (!this.drawFeature(item, num8, labelStyle2, transaction, "newState"))
								{
									continue;
								}
								num4++;
							}
						}
						if (writeLabel1)
						{
							foreach (long num9 in nums1)
							{
								if (!this.drawFeature(item, num9, labelStyle3, transaction, "oldState"))
								{
									continue;
								}
								num4++;
							}
						}
						if (writeLabel2)
						{
							foreach (long num10 in nums2)
							{
								if (!this.drawFeature(item, num10, labelStyle4, transaction, "modified"))
								{
									continue;
								}
								num4++;
							}
						}
					}
					// Appended counts are new-state area labels, old-state area labels, and
					// feature labels drawn across all three sets.
					Ac.AppendMessageToCmdLine(string.Format(" [{0}, {1}, {2}]", num, num2, num4));
				}
				catch (Exception exception)
				{
					Exception exception1 = exception;
					Ac.ErrorToCmdLine(exception1);
				}
				finally
				{
					tbConnection.Jobs.ShowDeletedRows = showDeletedRows;
				}
				transaction.Commit();
				stopwatch.Stop();
				zero = stopwatch.Elapsed;
				// Milliseconds divided by 10 gives hundredths, so 1.237 seconds prints as
				// 00:00:01.23.
				empty = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", new object[] { zero.Hours, zero.Minutes, zero.Seconds, zero.Milliseconds / 10 });
				Ac.WriteMessage(string.Format("{0,30} : {1}", Resources.elapsed_Time, empty));
			}
			catch (Autodesk.Map.IM.Exception.IMException vCFException)
			{
				Autodesk.Map.IM.Exception.IMException vCFException1 = vCFException;
				Ac.ErrorToCmdLine(vCFException1);
			}
			catch (Exception exception2)
			{
				Exception exception3 = exception2;
				Ac.ErrorToCmdLine(exception3);
			}
			finally
			{
				if (transaction != null)
				{
					transaction.Dispose();
				}
			}
		}

		/// <summary>
		/// Only the first label child that has a LABEL_TEXT attribute is used. It returns true once
		/// such a child is found, even if its point is at the origin and nothing is drawn, and
		/// false if no child has the attribute.
		/// </summary>
		private bool drawFeature(FeatureClass fc, long fid, LabelStyle style, Transaction tr, string state)
		{
			Feature feature = new Feature(fc, fid);
			if (feature != null)
			{
				foreach (Feature childFeature in feature.LabelChildFeatures)
				{
					Attributes attributes = childFeature.Attributes;
					Autodesk.Map.IM.Data.Attribute attribute = attributes.Get("LABEL_TEXT");
					if (attribute != null)
					{
						string valueString = attribute.ValueString;
						Autodesk.Map.IM.Graphic.Point geometry = childFeature.Geometry as Autodesk.Map.IM.Graphic.Point;
						Point3d point3d = new Point3d(geometry.X, geometry.Y, 0);
						if (point3d != Point3d.Origin)
						{
							// A matching MText is removed before redrawing, so repeated runs do
							// not stack identical labels at one spot.
							JobMapRendererManager.deleteMTextAtPosition(valueString, point3d);
							style.DrawLabel(valueString, point3d, 0, tr);
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Works in its own transaction on the working database, apart from the caller's
		/// transaction. It commits only after erasing a match; with no match, it is disposed
		/// without a commit.
		/// </summary>
		private static void deleteMTextAtPosition(string label_text, Point3d acPoint)
		{
			Database workingDatabase = HostApplicationServices.WorkingDatabase;
			Transaction transaction = workingDatabase.TransactionManager.StartTransaction();
			try
			{
				try
				{
					BlockTable blockTableId = (BlockTable)transaction.GetObject(workingDatabase.BlockTableId, OpenMode.ForRead);
					BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(blockTableId[BlockTableRecord.ModelSpace], OpenMode.ForRead);
					foreach (ObjectId objectId in blockTableRecord)
					{
						// Comparing the runtime class avoids opening entities that are not MText.
						if (Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(MText)) != objectId.ObjectClass)
						{
							continue;
						}
						MText mTextObject = (MText)transaction.GetObject(objectId, OpenMode.ForRead);
						if (mTextObject.Contents != label_text)
						{
							continue;
						}
						// With the AutoCAD Tolerance(equalVector, equalPoint) constructor,
						// locations up to 5 drawing units from the target count as equal.
						Tolerance tolerance = new Tolerance(1, 5);
						if (!mTextObject.Location.IsEqualTo(acPoint, tolerance))
						{
							continue;
						}
						DBObject dBObject = transaction.GetObject(((DBObject)mTextObject).ObjectId, OpenMode.ForWrite);
						dBObject.Erase();
						// Only the first MText with the same contents and nearby location is
						// erased; the loop stops after the commit.
						transaction.Commit();
						break;
					}
				}
				catch (Exception exception)
				{
					Exception exception1 = exception;
					Ac.ErrorToCmdLine(exception1);
				}
			}
			finally
			{
				transaction.Dispose();
			}
		}

		/// <summary>
		/// Copies every text, line and frame setting onto the style. Colour indices are converted
		/// through Ac.FromColorIndex, and the height is passed to SetHeight together with the label
		/// scale.
		/// </summary>
		private void mapAreaLabels(ref LabelStyle style, ref JM_TextProperties tp, double acLabelScale)
		{
			style.TextStyleName = tp.StyleName;
			style.FontName = tp.FontName;
			style.Bold = tp.Bold;
			style.Italic = tp.Italic;
			style.AttachmentPoint = LabelStyle.MapAttachmentPoint(tp.AttachmentPoint);
			style.Color = Ac.FromColorIndex(tp.ColorIndex);
			style.SetHeight(tp.Height, acLabelScale);
			style.Overline = tp.JM_Overline.DrawLine;
			style.Midline = tp.JM_Midline.DrawLine;
			style.Underline = tp.JM_Underline.DrawLine;
			style.OverLineColorIndex = tp.JM_Overline.ColorIndex;
			style.MidLineColorIndex = tp.JM_Midline.ColorIndex;
			style.UnderLineColorIndex = tp.JM_Underline.ColorIndex;
			style.FrameLineColorUsed = tp.JM_Frame.FrameLineColorUsed;
			style.FrameLineColor = Ac.FromColorIndex(tp.JM_Frame.ColorIndex);
			style.FrameFillColorUsed = tp.JM_Frame.FrameFillColorUsed;
			style.FrameFillColor = Ac.FromColorIndex(tp.JM_Frame.FrameFillColorIndex);
			style.CircumscribedCircleUsed = tp.JM_Frame.CircumscribedCircleUsed;
			style.CircumscribedEllipseUsed = tp.JM_Frame.CircumscribedEllipseUsed;
			style.CircumscribedColor = Ac.FromColorIndex(tp.JM_Frame.CircumscribedColorIndex);
		}

		/// <summary>
		/// The layer is registered only when the label-manager singleton exists; otherwise the call
		/// does nothing.
		/// </summary>
		private void AddAcadLayerAloneToLayerManager(string layerName)
		{
			if (BELDERIX.IM.CH.DynamicLabels.LayerLabelManager.Instance != null)
			{
				BELDERIX.IM.CH.DynamicLabels.LayerLabelManager.Instance.AddAcadLayersAlone(layerName);
			}
		}
	}
}
