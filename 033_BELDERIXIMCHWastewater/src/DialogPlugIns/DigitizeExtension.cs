/*
 * Adds a toolbar button to a dialog plug-in that digitizes a new feature of a given feature class.
 * The class name and the name of the attribute pointing to the parent are passed to the digitizer.
 * The constructor rejects a null plug-in and blank class or attribute names, and falls back to a
 * resource tooltip. Register only subscribes to InitToolBar, so it has to be called before the
 * dialog builds its toolbar. A click digitizes only while the document's map is connected, and any
 * API errors from the result are shown in a message box.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    internal sealed class DigitizeExtension
  {
    private readonly DialogPlugIn dialogPlugIn;
    private readonly string toolbarPictureName;
    private readonly string digitizeFeatureClassName;
    private readonly string attributeNamePointingToParent;
    private readonly string toolTipText;
    /// <summary>
    /// One button instance per extension; InitToolBar adds this same instance to the toolbar it
    /// receives.
    /// </summary>
    private readonly ToolBarButton digiLineToolbarButton = new ToolBarButton();

    public DigitizeExtension(DialogPlugIn dialogPlugIn, string toolbarPictureName, string toolTipText, string digitizeFeatureClassName,
      string attributeNamePointingToParent)
    {
      dialogPlugIn.ThrowIfIsNull(nameof(dialogPlugIn));
      digitizeFeatureClassName.ThrowIfStringIsNullOrWhitespace(nameof(digitizeFeatureClassName));
      attributeNamePointingToParent.ThrowIfStringIsNullOrWhitespace(nameof(attributeNamePointingToParent));

      this.dialogPlugIn = dialogPlugIn;
      this.toolbarPictureName = toolbarPictureName;
      this.digitizeFeatureClassName = digitizeFeatureClassName;
      // A null, empty or whitespace-only tooltip is replaced by the default text from resources.
      this.toolTipText = string.IsNullOrWhiteSpace(toolTipText)
        ? Properties.Resources.DigitizeLineExtension_DefaultTooltipText
        : toolTipText;
      this.attributeNamePointingToParent = attributeNamePointingToParent;
    }

    public void Register()
    {
      dialogPlugIn.InitToolBar += InitToolBar;
    }

    private void InitToolBar(object sender, ToolBarEventArgs e)
    {
      // The click handler is attached inside InitToolBar, so the button only reacts after the
      // dialog has built its toolbar.
      digiLineToolbarButton.Click += DigitizeToolbar_Click;
      e.ToolBar.Buttons.Add(digiLineToolbarButton, toolbarPictureName,
        toolTipText);
    }

    private void DigitizeToolbar_Click(object sender, EventArgs e)
    {
      Digitize();
    }

    private void Digitize()
    {
      // Returns without any message when the map is not connected.
      if (!dialogPlugIn.Document.Map.IsConnected()) return;

      var digitizeData = InteractionDigitizeData.CreateDefault(dialogPlugIn as IApiDialog, digitizeFeatureClassName,
        attributeNamePointingToParent);
      var digitizeResult = new InteractionDigitizer().Digitize(digitizeData);

      // Digitizing that completes without API errors shows nothing; otherwise the summary of all
      // errors is shown under the prompt title.
      if (digitizeResult.HasApiErrors())
      {
        dialogPlugIn.Application.MessageBox(Properties.Resources.DigitizeExtension_PromptTitle,
          digitizeResult.GetErrorsSummary());
      }
    }
    }
}
