using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Streetmanagement.MapButtons;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.Functions;

public static class ButtonHelper
{
    /// <summary>
    /// Diese Methode erstellt den hervorheben-und-zoomen Button, welcher in der
    /// Kartenanzeige verwendet wird.</summary>
    /// <param name="plugin">Aufrufende Instanz des plugin's.</param>
    /// <param name="controlName">Name des Buttons.</param>
    /// <param name="toolTip">Beschreibungstext der sich hinter dem Button verbirgt.</param>
    /// <param name="click">Methode, welche nach einem Klick auf den button aufgerufen wird.</param>
    /// <returns>Erstellter Button.</returns>
    public static Button CreateHighlightButton(this DialogPlugIn plugin,
        string controlName, string toolTip, Action<object, EventArgs> click)
    {
        // The shared HighlightButton is wrapped and its underlying button control is returned.
        return HighlightButton.CreateButton(plugin.Dialog, controlName, toolTip, click).ButtonControl;
    }


    /// <summary>
    /// Diese Methode erstellt den hervorheben-und-zoomen-loeschen Button, welcher in der
    /// Kartenanzeige verwendet wird.</summary>
    /// <param name="plugin">Aufrufende Instanz des plugin's.</param>
    /// <param name="controlName">Name des Buttons.</param>
    /// <param name="toolTip">Beschreibungstext der sich hinter dem Button verbirgt.</param>
    /// <param name="click">Methode, welche nach einem Klick auf den button aufgerufen wird.</param>
    /// <returns>Erstellter Button.</returns>
    public static Button CreateUnhighlightButton(this DialogPlugIn plugin,
        string controlName, string toolTip, Action<object, EventArgs> click)
    {
        return UnHighlightButton.CreateButton(plugin.Dialog, controlName, toolTip, click).ButtonControl;
    }


    /// <summary>
    /// A null document is ignored.
    /// </summary>
    public static void BtnUnhighlight_Click(Document doc)
    {
        doc?.Map.UnhighlightFeatures();
    }


    /// <summary>
    /// Diese Methode erstellt den select-Button, welcher verwendet wird, wenn
    /// aus der Kartenanzeige ein Objekt ausgewählt werden soll.</summary>
    /// <param name="plugin">Aufrufende Instanz des plugin's.</param>
    /// <param name="controlName">Name des Buttons.</param>
    /// <param name="toolTip">Beschreibungstext der sich hinter dem Button verbirgt.</param>
    /// <param name="click">Methode, welche nach einem Klick auf den button aufgerufen wird.</param>
    /// <returns>Erstellter Button.</returns>
    public static Button CreateSelectInMapButton(this DialogPlugIn plugin,
        string controlName, string toolTip, Action<object, EventArgs> click)
    {
        return DefaultApiControlButton.Create(controlName, TiffFactory.GetImage(TiffNames.FeaSelectByGeometry),
            string.Empty, toolTip, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), plugin.Dialog, click).ButtonControl;
    }


    /// <summary>
    /// Diese Methode erstellt den Info-Button, welcher mehrheitlich verwendet wird
    /// um einen Hinweistext anzuzeigen.
    /// </summary>
    /// <param name="plugin">Aufrufende Instanz des plugin's.</param>
    /// <param name="controlName">Name des Buttons.</param>
    /// <param name="toolTip">Beschreibungstext der sich hinter dem Button verbirgt.</param>
    /// <param name="click">Methode, welche nach einem Klick auf den button aufgerufen wird.</param>
    /// <returns>Erstellter Button.</returns>
    public static Button CreateInfoButton(this DialogPlugIn plugin,
        string controlName, string toolTip, Action<object, EventArgs> click)
    {
        return DefaultApiControlButton.Create(controlName, TiffFactory.GetImage(TiffNames.GenOptions),
            string.Empty, toolTip, MapRuntimeEnvironment.IsAutodeskMapClientRunning(), plugin.Dialog, click).ButtonControl;
    }
}
