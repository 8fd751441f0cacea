/*
 * Builds one parent menu item whose child items each create one kind of wastewater equipment.
 * Create checks its three arguments for null, keeps only the equipment entries that have
 * HasCreateMenu set, sorts them by CreateMenuOrder and turns each one into a child item. All
 * children share a single EquipmentHandler. The private constructor titles the parent from
 * resources and attaches the children in the sorted order.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Functions;
using log4net;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    internal sealed class CreateEquipmentMenuExtension
  {
    private CreateEquipmentMenuExtension(IEnumerable<MenuItem> equipmentMenuItems)
    {
      CreateEquipmentMenuItem.Text = Properties.Resources.DlgMenuEquipmentTitle;
      foreach (MenuItem equipmentMenuItem in equipmentMenuItems)
      {
        CreateEquipmentMenuItem.MenuItems.Add(equipmentMenuItem);
      }
    }

    public MenuItem CreateEquipmentMenuItem { get; } =  new MenuItem();

    public static CreateEquipmentMenuExtension Create(DialogPlugIn dialogPlugIn, ILog logger,
      WasteWaterEquipmentList wasteWaterEquipmentList)
    {
      dialogPlugIn.ThrowIfIsNull(nameof(dialogPlugIn));
      logger.ThrowIfIsNull(nameof(logger));
      wasteWaterEquipmentList.ThrowIfIsNull(nameof(wasteWaterEquipmentList));

      var equipmentHandler = new EquipmentHandler();

      var createEquipmentMenuItems = new List<MenuItem>();

      // OrderBy is a stable sort, so entries with equal CreateMenuOrder keep the order that GetAll
      // returned them in.
      foreach (var wasteWaterEquipment in wasteWaterEquipmentList.GetAll().Where(equipment => equipment.HasCreateMenu)
        .OrderBy(equipment => equipment.CreateMenuOrder))
      {
        createEquipmentMenuItems.Add(CreateCreateEquipmentMenuItem(dialogPlugIn, logger, equipmentHandler,
          wasteWaterEquipment));
      }

      return new CreateEquipmentMenuExtension(createEquipmentMenuItems);
    }

    private static MenuItem CreateCreateEquipmentMenuItem(DialogPlugIn dialogPlugIn, ILog logger,
      EquipmentHandler equipmentHandler, WasteWaterEquipment wasteWaterEquipment)
    {
      var item = new MenuItem { Text = wasteWaterEquipment.CreateMenuText };
      // The lambda captures dialogPlugIn, so Dialog and Document.Name are read when the item is
      // clicked, not when the menu is built; false is passed as the third argument for every menu
      // entry.
      item.Click += (_, _) =>
      {
        equipmentHandler.CreateEquipment(dialogPlugIn.Dialog, wasteWaterEquipment.EquipmentCreateType, false, logger,
          dialogPlugIn.Document.Name);
      };

      return item;
    }
  }
}
