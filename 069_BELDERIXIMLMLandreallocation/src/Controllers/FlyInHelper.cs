/*
 * Builds the captioned, image-keyed TreeNode objects for a tree that shows a property's state, its
 * calculation sections with their area and rating values, and calculation totals, plus two error
 * nodes for when no object or the wrong object is selected. Every public builder formats its
 * caption and passes it with an image key to GetNode, the one place a TreeNode is created, so each
 * node gets a Text and an ImageKey and nothing else. The class holds no state, so the builders can
 * be called in any order and each call returns a new node.
 */
using System.Windows.Forms;

namespace BELDERIX.IM.LM.Landreallocation.Controllers
{
    /// <summary>
    /// Names the three states a property root node can show; since no values are given, OldState is
    /// 0 and is also the default value of the type.
    /// </summary>
    internal enum OwStateTypes
    {
        OldState,
        PlanState,
        NewState
    }

    internal class FlyInHelper
    {
        internal TreeNode GetPropRootNode(OwStateTypes owStateType)
        {
            string text = string.Empty;
            // A value outside the three named members, such as an int cast to the enum, falls
            // through to the default caption.
            switch (owStateType)
            {
                case OwStateTypes.NewState:
                    text = "Neuer Zustand";
                    break;
                case OwStateTypes.PlanState:
                    text = "Entwurfs Zustand";
                    break;
                case OwStateTypes.OldState:
                    text = "Alter Bestand";
                    break;
                default:
                    text = "Liegenschaft";
                    break;
            }
            return GetNode(text, "Centroid");
        }

        internal TreeNode GetPropNumberNode(string propertyNumber)
        {
            return GetNode("Nummer: " + propertyNumber, "Attribute");
        }

        internal TreeNode GetPropAreaNode(double propertyArea)
        {
            // The format follows the current culture and always shows two decimals: 1234.5 becomes
            // 1,234.50 under an English culture and 1.234,50 under a German one.
            string text = "Fläche: " + string.Format("{0:#,##0.00}", propertyArea);
            return GetNode(text, "CaptureMap", false);
        }

        internal TreeNode GetIsRootNode()
        {
            return GetNode("Berechnungabschnitte", "IntersectionPolygonPolygon", false);
        }

        internal TreeNode GetIsSectionNode(long fid)
        {
            string text = string.Format("{0}: {1}", "Abschnitt", fid.ToString());
            return GetNode(text, "Intersection");
        }

        internal TreeNode GetIsChildNode(double value, bool isRating = false)
        {
            string text = string.Empty;
            string picFile = "Bottom";
            if (isRating)
            {
                // Ratings are rounded to whole numbers, so 1234.6 shows as 1,235.
                text = string.Format("{0}: {1:#,##0}", "Bewertungswert", value);
            }
            else
            {
                text = string.Format("{0}: {1:#,##0.00}", "Fläche", value);
            }
            return GetNode(text, picFile, false);
        }

        internal TreeNode GetIsChildNodeWith(string value)
        {
            string picFile = "Bottom";
            string text = "Wert mit Abzug: " + value;
            return GetNode(text, picFile, false);
        }

        internal TreeNode GetCalcRootNode(string addText = "")
        {
            // addText is appended with no separator, so the caller has to supply any leading
            // space.
            return GetNode("Berechnung" + addText, "CalculateLoad");
        }

        internal TreeNode GetCalcAreaNode(double area)
        {
            return GetCalcNode(string.Format("{0}: {1:#,##0.00}", "Fläche", area));
        }

        internal TreeNode GetCalcWithoutNode(double value)
        {
            return GetCalcNode(string.Format("{0}: {1:#,##0.00}", "Wert ohne", value));
        }

        internal TreeNode GetCalcWithNode(double value)
        {
            return GetCalcNode(string.Format("{0}: {1:#,##0.00}", "Wert mit", value));
        }

        internal TreeNode GetCalcNode(string text)
        {
            return GetNode(text, "Collapse", false);
        }

        internal TreeNode GetAllPropRootNode(string count)
        {
            return GetNode("Alle Grundstücke (" + count + ")", "CalculateLoad");
        }

        internal TreeNode GetAllPropNode(string text)
        {
            return GetNode(text, "Collapse", false);
        }

        internal TreeNode GetErrorNoObjectNode()
        {
            return GetNode("kein Objekt gewählt", "Stop.ico");
        }

        internal TreeNode GetErrorWrongObjectNode()
        {
            return GetNode("falsches Objekt gewählt", "Stop.ico");
        }

        /// <summary>
        /// The expand argument is never read, so no node built here is expanded by this method.
        /// </summary>
        private TreeNode GetNode(string text, string picFile, bool expand = true)
        {
            return new TreeNode
            {
                Text = text,
                ImageKey = picFile
            };
        }
    }
}
