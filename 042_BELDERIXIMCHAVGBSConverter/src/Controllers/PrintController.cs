/*
 * Builds a printable report of the loaded data as a WPF FlowDocument and saves it as an XPS file.
 * The constructor loads a page template and fills its header labels. SaveXpsFile then appends up
 * to three sections and writes the paginated document to disk, opening it afterwards: a mutation
 * table only for mutation-table files, then properties and buildings only when their lists have
 * entries. Each section is a three-column table built row by row through shared helpers that
 * create styled cells and put each row in its own row group. The flow document, the section tables
 * and their row counters are instance state shared by all these helpers.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System.Windows.Xps;

namespace BELDERIX.IM.CH.AVGBS.Converter.Controllers
{
    /// <summary>
    /// The flow document is created once, in the constructor, and every save appends the data
    /// sections to that same document.
    /// </summary>
    internal class PrintController
    {
        /// <summary>
        /// Starts true. It is set false when no data controller is given or when the template load
        /// returns nothing, and SaveXpsFile refuses to run while it is false.
        /// </summary>
        private bool isReadyForPrint = true;
        /// <summary>
        /// Loaded from the page template in CreateFlowDocument; section titles and tables are
        /// appended to its Blocks in the order they are built.
        /// </summary>
        private FlowDocument flowDoc;

        /// <summary>
        /// Style values for the cell helpers: plain cells use 12 pt, object title rows 14 pt on
        /// light gray, subtitle rows 12 pt on white smoke, and column header rows 11 pt gray
        /// italic.
        /// </summary>
        private int TABLE_CELL_FONTSIZE = 12;
        private int TABLE_CELL_TITLE_FONTSIZE = 14;
        private Brush TABLE_ROW_TITLE_BACKGROUNDCOLOR = Brushes.LightGray;
        private int TABLE_CELL_SUBTITLE_FONTSIZE = 12;
        private Brush TABLE_ROW_SUBTITLE_BACKGROUNDCOLOR = Brushes.WhiteSmoke;
        private int TABLE_CELL_TABLETITLE_FONTSIZE = 11;
        private Brush TABLE_CELL_TABLETITLE_FONTCOLOR = Brushes.Gray;

        private SettingsController settingsController;
        private IDataController dataController;
        /// <summary>
        /// Set by the private SaveXpsFile to a resource text, either for success or for a failed
        /// delete of an existing file; exposed through LastMessage.
        /// </summary>
        private string lastMessage = string.Empty;

        /// <summary>
        /// Each section has its own table and counter. The counter is reset to zero when the
        /// section starts and is incremented after every row its helpers add.
        /// </summary>
        private int mutationTableRowCounter = 0;
        private Table mutationTable = null;
        private int propertyTableRowCounter = 0;
        private Table propertyTable = null;
        private int buildingTableRowCounter = 0;
        private Table buildingTable = null;

        public string LastMessage { get { return lastMessage; } }

        /// <summary>
        /// Requires a non-null data controller. With null it marks itself not ready and returns
        /// before storing either controller, so no document is created. Both fields are assigned
        /// before CreateFlowDocument because the header fill reads from both controllers.
        /// </summary>
        internal PrintController(IDataController printDataController, SettingsController printSettingsController)
        {
            if (printDataController == null)
            {
                isReadyForPrint = false;
                return;
            }

            settingsController = printSettingsController;
            dataController = printDataController;
            CreateFlowDocument();
        }

        /// <summary>
        /// Public entry point. When not ready it returns false without touching the file. Otherwise
        /// it appends the data sections and delegates to the private overload with openFile true,
        /// so a successful save also launches the file. Because sections are appended to the same
        /// document on every call, a second call on one instance writes them twice.
        /// </summary>
        internal bool SaveXpsFile(string xpsSaveFilePath)
        {
            if (!isReadyForPrint) { return false; }
            AddDataToDocument();
            return SaveXpsFile(xpsSaveFilePath, true);
        }

        private void AddDataToDocument()
        {
            // Only the mutation section depends on the open file type. The property and building
            // sections are attempted for every type and skip themselves when their lists are
            // empty.
            if (dataController.FileType == Functions.FileTypeIsOpen.AVGBSMutationstabelle)
            {
                AddMutationtableTableToDocument(dataController.MutationtableDetails);
            }
            // ToList takes a snapshot of each model list, which is then handed to the section
            // builders.
            AddPropertyListToDocument(dataController.PropertyDetails.PropertyDetailsModelList.ToList());
            AddBuildingListToDocument(dataController.BuildingDetails.BuildingDetailsModelList.ToList());
        }


        #region Mutationstabelle zur Druckvorlage hinzufügen 
        /// <summary>
        /// Emits the mutation section: a heading paragraph, then a table with the mutation header,
        /// description, plan file name, the two status values, an area check block with the total
        /// difference and the totals in and out, and one block per affected property, closed by an
        /// empty spacer row. Unlike the other sections it is written even when the property list is
        /// empty.
        /// </summary>
        private void AddMutationtableTableToDocument(MutationtableViewModel mutationTableInfos)
        {
            AddSectionTitle("Mutationstabelle:");

            // Reset before the table is created so that counting starts at this table's first row.
            mutationTableRowCounter = 0;
            CreateNewMutationtableTable();
            // Rows are added between BeginInit and EndInit, and the table is added to the document
            // only after EndInit.
            mutationTable.BeginInit();

            // The title row uses the counter at zero; every later step increments it after adding
            // its row.
            AddMutationTitleRow(mutationTableInfos.MutNummer, mutationTableInfos.NBIdent);
            mutationTableRowCounter++;
            AddTableRowTitle2SpanValue(mutationTableRowCounter, mutationTable, "Beschrieb:", mutationTableInfos.Beschrieb);
            mutationTableRowCounter++;
            AddTableRowTitle2SpanValue(mutationTableRowCounter, mutationTable, "Dateiname Plan:", mutationTableInfos.PlanName);
            mutationTableRowCounter++;
            // Three plain cells: the combined label, then the two status values in columns two and
            // three.
            List<string> row2 = new List<string> {
                    "EndeTechBereit/IstProjektMutation:",
                    mutationTableInfos.EndeTechBereit,
                    mutationTableInfos.IstProjektMutation
                };
            AddTableRow(mutationTableRowCounter, mutationTable, row2);
            mutationTableRowCounter++;
            // Passing true right-aligns and bolds the last cell, so the total difference lines up
            // with the other area values.
            AddObjectSubTitleRow(mutationTableRowCounter, mutationTable,
                new List<string>(new string[] {
                    "Flächenkontrolle:",
                    string.Empty,
                    GetFormatedAreaValueString(mutationTableInfos.TotalAreaDifference)
                }), true);
            mutationTableRowCounter++;
            AddTableRowTitle2SpanValue(mutationTableRowCounter, mutationTable, "Total Zugänge:", GetFormatedAreaValueString(mutationTableInfos.TotalAreaIn));
            mutationTableRowCounter++;
            AddTableRowTitle2SpanValue(mutationTableRowCounter, mutationTable, "Total Abgänge:", GetFormatedAreaValueString(mutationTableInfos.TotalAreaOut));
            mutationTableRowCounter++;
            // A title-styled heading row with empty second and third cells, introducing the
            // per-property blocks below it.
            AddObjectTitleRow(mutationTableRowCounter, mutationTable, new List<string>(new string[] {
                    "betroffene Grundstücke:",
                    string.Empty,
                    string.Empty
                }));
            mutationTableRowCounter++;
            // Each property advances the shared counter itself, so the spacer row below always
            // follows the last property row.
            AddMutationtablePropertysInMutation(mutationTableInfos.PropertyInMutationList.ToList());
            AddEmptyRowToTable(mutationTableRowCounter, mutationTable, 3);
            mutationTableRowCounter++;

            mutationTable.EndInit();
            flowDoc.Blocks.Add(mutationTable);
        }

        private void CreateNewMutationtableTable()
        { mutationTable = CreateTableWith3Columns(); }

        /// <summary>
        /// Title row on gray: the label, the mutation number, and "NBIdent: &lt;value&gt;" in the
        /// third column.
        /// </summary>
        private void AddMutationTitleRow(string mutNumber, string ndIdent)
        {
            List<string> row1 = new List<string>();
            row1.Add("Mutationsnummer:");
            row1.Add(mutNumber);
            row1.Add(GetConcatedValuesString("NBIdent", ndIdent));
            AddObjectTitleRow(mutationTableRowCounter, mutationTable, row1);
        }

        private void AddMutationtablePropertysInMutation(List<MutationtableProperty> propertyList)
        {
            // An empty list adds nothing, which leaves the heading row directly above the spacer.
            if (propertyList.Count < 1) { return; }
            foreach (MutationtableProperty property in propertyList)
            {
                AddMutationtablePropertyInMutation(property);
            }
        }

        /// <summary>
        /// Per-property block: a subtitle with type and number, the new and old areas, a gray
        /// italic column header row, then the incoming and outgoing area lists, each led by its
        /// total.
        /// </summary>
        private void AddMutationtablePropertyInMutation(MutationtableProperty property)
        {
            AddObjectSubTitleRow(mutationTableRowCounter, mutationTable, new List<string>(new string[] {
                property.PropertyType,
                property.PropertyNumber,
                string.Empty
            }));
            mutationTableRowCounter++;

            AddMutationtableAreaSummaryRow("Fläche neu/alt(berechnet):", property.PropertyAreaNew, property.PropertyAreaOld);
            mutationTableRowCounter++;

            // Header cells are keyed by their text and carry a right-align flag. Keys must be
            // distinct because Dictionary.Add throws on a duplicate. The first key is empty and
            // the other two end in ": ", so the two resource titles must differ from each other.
            Dictionary<string, bool> areaInfoTitle = new Dictionary<string, bool>();
            areaInfoTitle.Add(string.Empty, false);
            areaInfoTitle.Add(GetConcatedValuesString(Properties.Resources.PrintMutationSectionAreaInfo, string.Empty), false);
            areaInfoTitle.Add(GetConcatedValuesString(Properties.Resources.PrintMutationSectionAreaArea, string.Empty), true);
            AddTableTitleRow(mutationTableRowCounter, mutationTable, areaInfoTitle);
            mutationTableRowCounter++;

            // Incoming areas come first, then outgoing, each under its own total row.
            AddMutationtableAreaSectionListRows("Zugänge:", property.TotalAreaIn, property.AreaInList.ToList());
            AddMutationtableAreaSectionListRows("Abgänge:", property.TotalAreaOut, property.AreaOutList.ToList());
        }

        /// <summary>
        /// Area values are right-aligned. The second argument goes to the middle column and the
        /// third to the right column, so the caller's new area is shown before the old one.
        /// </summary>
        private void AddMutationtableAreaSummaryRow(string title, double areaIn, double areaOut)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(title));
            TableCell areaInCell = GetSimpleCell(GetFormatedAreaValueString(areaIn));
            areaInCell.TextAlignment = TextAlignment.Right;
            cells.Add(areaInCell);
            TableCell areaOutCell = GetSimpleCell(GetFormatedAreaValueString(areaOut));
            areaOutCell.TextAlignment = TextAlignment.Right;
            cells.Add(areaOutCell);

            AddRowToTable(mutationTableRowCounter, mutationTable, cells);
        }

        /// <summary>
        /// Writes a total row under the given title, then one row per area entry, advancing the
        /// counter after each. An empty list still produces the total row.
        /// </summary>
        private void AddMutationtableAreaSectionListRows(string title, double areaTotal, List<MutationtablePropertyAreaInfo> areaList)
        {
            AddMutationtableAreaSectionRow(title, areaTotal);
            mutationTableRowCounter++;
            foreach (MutationtablePropertyAreaInfo area in areaList)
            {
                AddMutationtableAreaSectionRow(area.PropertyNumber, area.SectionArea);
                mutationTableRowCounter++;
            }
        }

        /// <summary>
        /// The first column stays blank so that the title and value indent under the property
        /// subtitle. For example, "Zugänge:" with 12.5 gives the cells "", "Zugänge:" and "12.5
        /// m²", with separators that depend on the culture.
        /// </summary>
        private void AddMutationtableAreaSectionRow(string title, double areaValue)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(string.Empty));
            cells.Add(GetSimpleCell(title));
            TableCell valueCell = GetSimpleCell(GetFormatedAreaValueString(areaValue));
            valueCell.TextAlignment = TextAlignment.Right;
            cells.Add(valueCell);

            AddRowToTable(mutationTableRowCounter, mutationTable, cells);
        }
        #endregion


        #region Grundstuecksaenderungen zur Druckvorlage hinzufügen
        /// <summary>
        /// Returns before writing a heading when there are no properties, so the whole section
        /// disappears. Otherwise it builds one table with a block per property.
        /// </summary>
        private void AddPropertyListToDocument(List<PropertyDetailProperty> propertyDetailList)
        {
            if (propertyDetailList.Count < 1) { return; }

            AddSectionTitle("Grundstücksbeschrieb:");

            propertyTableRowCounter = 0;
            CreateNewPropertyTable();
            propertyTable.BeginInit();
            foreach (PropertyDetailProperty property in propertyDetailList)
            {
                AddPropertyToDocument(property);
            }
            propertyTable.EndInit();
            flowDoc.Blocks.Add(propertyTable);
        }

        /// <summary>
        /// Block layout: title row, area row, a row with the three number parts, the municipality
        /// with its number, then optional sub-blocks for plans, named areas, land cover, buildings,
        /// remarks and base surfaces. Each sub-block is written only when its list has entries, and
        /// an empty spacer row closes the block.
        /// </summary>
        private void AddPropertyToDocument(PropertyDetailProperty property)
        {
            AddPropertyTitleRow(property.PropertyType, property.PropertyNumber, property.EgridString);
            propertyTableRowCounter++;
            AddPropertyAreaRow(property.PropertyNumberAddition, property.PropertyArea);
            propertyTableRowCounter++;

            #region Nummern
            // Each cell reads "Label: value"; a lot value of 3, for example, gives "Los: 3".
            List<string> row3 = new List<string>() {
                    GetConcatedValuesString("Amt", property.PropertyNumberDepartment),
                    GetConcatedValuesString("SubKreis", property.PropertyNumberSubDistrict),
                    GetConcatedValuesString("Los", property.PropertyNumberLot)
                };
            AddTableRow(propertyTableRowCounter, propertyTable, row3);
            propertyTableRowCounter++;

            List<string> row4 = new List<string>() {
                    "Gemeinde/BFS-Nummer:",
                    property.Municipality,
                    property.FOSNumber
                };
            AddTableRow(propertyTableRowCounter, propertyTable, row4);
            propertyTableRowCounter++;
            #endregion

            #region Plannummer
            // The plan sub-block is a subtitle, a header row, then one row per plan, with the
            // first column left empty to indent.
            if (property.PlanModelList.Count > 0)
            {
                AddObjectSubTitleRow(propertyTableRowCounter, propertyTable, new List<string>(new string[] {
                    "GBPlan Nummer:",
                    string.Empty,
                    string.Empty
                }));
                propertyTableRowCounter++;
                // The list overload of the header row is used here, so no header cell is
                // right-aligned; the first column stays empty to match the indented rows.
                List<string> row1 = new List<string>() {
                        string.Empty,
                        GetConcatedValuesString(Properties.Resources.PlanListPlanNumberTitle, string.Empty),
                        GetConcatedValuesString(Properties.Resources.PlanListPlanIdentNdTitle, string.Empty)
                    };
                AddTableTitleRow(propertyTableRowCounter, propertyTable, row1);
                propertyTableRowCounter++;
                foreach (PropertyDetailPlan plan in property.PlanModelList)
                {
                    List<string> inrow = new List<string>() {
                            string.Empty,
                            plan.PlanNumber,
                            plan.PlanIdentNd
                        };
                    AddTableRow(propertyTableRowCounter, propertyTable, inrow);
                    propertyTableRowCounter++;
                }
            }
            #endregion

            #region Flurname
            // Named areas use only the middle column; the first and third cells stay empty.
            if (property.NamedAreaModelList.Count > 0)
            {
                AddObjectSubTitleRow(propertyTableRowCounter, propertyTable, new List<string>(new string[] {
                    "Flurnamen:",
                    string.Empty,
                    string.Empty
                }));
                propertyTableRowCounter++;
                List<string> row1 = new List<string>() {
                        string.Empty,
                        GetConcatedValuesString(Properties.Resources.NamedAreaNameTitle, string.Empty),
                        string.Empty
                    };
                AddTableTitleRow(propertyTableRowCounter, propertyTable, row1);
                propertyTableRowCounter++;
                foreach (PropertyDetailNamedArea names in property.NamedAreaModelList)
                {
                    List<string> inrow = new List<string>() {
                            string.Empty,
                            names.Name,
                            string.Empty
                        };
                    AddTableRow(propertyTableRowCounter, propertyTable, inrow);
                    propertyTableRowCounter++;
                }
            }
            #endregion

            #region Landcover
            if (property.LandCoverModelList.Count > 0)
            {
                // The land cover subtitle shows the total area bold and right-aligned in the third
                // column.
                AddObjectSubTitleRow(propertyTableRowCounter, propertyTable,
                    new List<string>(new string[] {
                        "Bodenbedeckung:",
                        string.Empty,
                        GetFormatedAreaValueString(property.TotalLandCoverArea)
                    }), true);
                propertyTableRowCounter++;
                // Keys must be distinct for Dictionary.Add; the bool flag right-aligns the area
                // header above the right-aligned area values.
                Dictionary<string, bool> landCoverTitleRow = new Dictionary<string, bool>();
                landCoverTitleRow.Add(GetConcatedValuesString(Properties.Resources.LandcoverListTypeTitle, string.Empty), false);
                landCoverTitleRow.Add(GetConcatedValuesString(Properties.Resources.LandcoverListTypeDescriptionTitle, string.Empty), false);
                landCoverTitleRow.Add(GetConcatedValuesString(Properties.Resources.LandcoverListAreaTitle, string.Empty), true);
                AddTableTitleRow(propertyTableRowCounter, propertyTable, landCoverTitleRow);
                propertyTableRowCounter++;
                foreach (PropertyDetailLandCover cover in property.LandCoverModelList)
                {
                    AddLandcoverRow(cover.LandCoverType, cover.DescriptionType, cover.Area);
                    propertyTableRowCounter++;
                }
            }
            #endregion

            #region Gebaeude
            if (property.BuildingModelList.Count > 0)
            {
                AddObjectSubTitleRow(propertyTableRowCounter, propertyTable,
                    new List<string>(new string[] {
                        "Gebäude:",
                        string.Empty,
                        GetFormatedAreaValueString(property.TotalLandCoverBuildingArea)
                    }), true);
                propertyTableRowCounter++;
                // Both area headers are right-aligned to match the two numeric columns that
                // AddBuildingRow writes.
                Dictionary<string, bool> row2 = new Dictionary<string, bool>();
                row2.Add(GetConcatedValuesString(Properties.Resources.BuildingListNumberTitle, string.Empty), false);
                row2.Add(GetConcatedValuesString(Properties.Resources.BuildingListAreaTitle, string.Empty), true);
                row2.Add(GetConcatedValuesString(Properties.Resources.BuildingListAreaOnPropertyTitle, string.Empty), true);
                AddTableTitleRow(propertyTableRowCounter, propertyTable, row2);
                propertyTableRowCounter++;
                foreach (BuildingDetail building in property.BuildingModelList)
                {
                    AddBuildingRow(building.BuildingNumber, building.Area, building.AreaOnProperty);
                    propertyTableRowCounter++;
                }
            }
            #endregion

            #region Bemerkungen
            if (property.RemarkList.Count > 0)
            {
                AddObjectSubTitleRow(propertyTableRowCounter, propertyTable, new List<string>(new string[] {
                    "AV-Bemerkung:",
                    string.Empty,
                    string.Empty
                }));
                propertyTableRowCounter++;
                // The remark header uses the list overload, so all three headers stay
                // left-aligned, matching the text-only rows below.
                List<string> row1 = new List<string>() {
                        GetConcatedValuesString(Properties.Resources.RemarkListTypeTitle, string.Empty),
                        GetConcatedValuesString(Properties.Resources.RemarkListTypeOtherTitle, string.Empty),
                        GetConcatedValuesString(Properties.Resources.RemarkListRemarkTitle, string.Empty)
                    };
                AddTableTitleRow(propertyTableRowCounter, propertyTable, row1);
                propertyTableRowCounter++;
                foreach (PropertyDetailRemark remark in property.RemarkList)
                {
                    List<string> row2 = new List<string>() {
                            remark.Type,
                            remark.TypeOther,
                            remark.Remark
                        };
                    AddTableRow(propertyTableRowCounter, propertyTable, row2);
                    propertyTableRowCounter++;
                }
            }
            #endregion

            #region Liegt auf
            // The base surface sub-block follows the land cover pattern: a total in the subtitle,
            // a header row with a right-aligned area column, then one row per entry.
            if (property.BaseSurfaceList.Count > 0)
            {
                AddObjectSubTitleRow(propertyTableRowCounter, propertyTable,
                    new List<string>(new string[] {
                        "Liegt auf:",
                        string.Empty,
                        GetFormatedAreaValueString(property.TotalBaseSurfaceArea)
                    }), true);
                propertyTableRowCounter++;
                Dictionary<string, bool> baseSurfaceTitleRow = new Dictionary<string, bool>();
                baseSurfaceTitleRow.Add(GetConcatedValuesString(Properties.Resources.BaseSurfaceListPropertyNumberTitle, string.Empty), false);
                baseSurfaceTitleRow.Add(GetConcatedValuesString(Properties.Resources.BaseSurfaceListPropertyEgridTitle, string.Empty), false);
                baseSurfaceTitleRow.Add(GetConcatedValuesString(Properties.Resources.BaseSurfaceListAreaTitle, string.Empty), true);
                AddTableTitleRow(propertyTableRowCounter, propertyTable, baseSurfaceTitleRow);
                propertyTableRowCounter++;
                foreach (PropertyDetailBaseSurface baseSurface in property.BaseSurfaceList)
                {
                    AddBaseSurfaceRow(baseSurface.PropertyNumber, baseSurface.EgridString, baseSurface.Area);
                    propertyTableRowCounter++;
                }
            }
            #endregion


            // Spacer row separating this property's block from the next one in the same table.
            AddEmptyRowToTable(propertyTableRowCounter, propertyTable, 3);
            propertyTableRowCounter++;
        }

        private void CreateNewPropertyTable()
        { propertyTable = CreateTableWith3Columns(); }

        /// <summary>
        /// Title row on gray: the property type, then "GS-Nummer: &lt;n&gt;" and "E-GRID:
        /// &lt;id&gt;".
        /// </summary>
        private void AddPropertyTitleRow(string type, string number, string egrid)
        {
            List<string> row1 = new List<string>();
            row1.Add(type);
            row1.Add(GetConcatedValuesString("GS-Nummer", number));
            row1.Add(GetConcatedValuesString("E-GRID", egrid));
            AddObjectTitleRow(propertyTableRowCounter, propertyTable, row1);
        }

        /// <summary>
        /// The first cell shows "Zusatz: &lt;addition&gt;". The area is bold and right-aligned, and
        /// an area of exactly zero prints as "-".
        /// </summary>
        private void AddPropertyAreaRow(string addition, double area)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(GetConcatedValuesString("Zusatz", addition)));
            cells.Add(GetSimpleCell("Grundstücksfläche:"));
            TableCell areaCell = GetSimpleCell(GetFormatedAreaValueString(area));
            areaCell.TextAlignment = TextAlignment.Right;
            areaCell.FontWeight = FontWeights.Bold;
            cells.Add(areaCell);

            AddRowToTable(propertyTableRowCounter, propertyTable, cells);
        }

        private void AddLandcoverRow(string type, string description, double area)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(type));
            cells.Add(GetSimpleCell(description));
            TableCell areaCell = GetSimpleCell(GetFormatedAreaValueString(area));
            areaCell.TextAlignment = TextAlignment.Right;
            cells.Add(areaCell);

            AddRowToTable(propertyTableRowCounter, propertyTable, cells);
        }

        /// <summary>
        /// The building's total area and the part on this property, both right-aligned.
        /// </summary>
        private void AddBuildingRow(string number, double totalArea, double sectionArea)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(number));
            TableCell totalAreaCell = GetSimpleCell(GetFormatedAreaValueString(totalArea));
            totalAreaCell.TextAlignment = TextAlignment.Right;
            cells.Add(totalAreaCell);
            TableCell sectionAreaCell = GetSimpleCell(GetFormatedAreaValueString(sectionArea));
            sectionAreaCell.TextAlignment = TextAlignment.Right;
            cells.Add(sectionAreaCell);

            AddRowToTable(propertyTableRowCounter, propertyTable, cells);
        }

        private void AddBaseSurfaceRow(string number, string egrid, double area)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(number));
            cells.Add(GetSimpleCell(egrid));
            TableCell areaCell = GetSimpleCell(GetFormatedAreaValueString(area));
            areaCell.TextAlignment = TextAlignment.Right;
            cells.Add(areaCell);

            AddRowToTable(propertyTableRowCounter, propertyTable, cells);
        }
        #endregion


        #region Gebaeude zur Druckvorlage hinzufügen
        /// <summary>
        /// Follows the property section pattern: it skips itself on an empty list, otherwise writes
        /// a heading and one table with a block per building.
        /// </summary>
        private void AddBuildingListToDocument(List<BuildingDetail> buildingDetailList)
        {
            if (buildingDetailList.Count < 1) { return; }

            AddSectionTitle("Gebäude:");

            buildingTableRowCounter = 0;
            CreateNewBuildingTable();
            buildingTable.BeginInit();
            foreach (BuildingDetail building in buildingDetailList)
            {
                AddBuildingToDocument(building);
            }
            buildingTable.EndInit();
            flowDoc.Blocks.Add(buildingTable);
        }

        /// <summary>
        /// Block layout: title, bold area, type and type code (each value spanning two columns),
        /// the project and underground flags, then optional address and property-area sub-blocks,
        /// closed by a spacer row.
        /// </summary>
        private void AddBuildingToDocument(BuildingDetail building)
        {
            AddBuildingTitleRow(building.BuildingNumber, building.GwrEgid);
            buildingTableRowCounter++;
            AddBuildingAreaRow(building.Area);
            buildingTableRowCounter++;
            AddBuildingTypeRow("Gebäude-Art:", building.BuildingType);
            buildingTableRowCounter++;
            AddBuildingTypeRow("Gebäude-Art Code:", building.BuildingTypeCode);
            buildingTableRowCounter++;
            AddBuildingRemarkRow(building.IsProject, building.IsUnderground);
            buildingTableRowCounter++;

            // Addresses get a subtitle only; each address row uses the two-cell spanning layout,
            // so no header row is needed.
            if (building.AddressModelList.Count > 0)
            {
                AddObjectSubTitleRow(buildingTableRowCounter, buildingTable, new List<string>(new string[] {
                    "Gebäudeadressen:",
                    string.Empty,
                    string.Empty
                }));
                buildingTableRowCounter++;
                foreach (BuildingDetailBuildingAddress address in building.AddressModelList)
                {
                    AddBuildingAddressRow(address.GwrEdid, address.AddressDisplayComplete);
                    buildingTableRowCounter++;
                }
            }

            // The subtitle shows the building's area total across properties, as supplied by the
            // model, bold on the right.
            if (building.AllPropertyAreaList.Count > 0)
            {
                AddObjectSubTitleRow(buildingTableRowCounter, buildingTable,
                    new List<string>(new string[] {
                        "Grundstücke (liegt auf)",
                        string.Empty,
                        GetFormatedAreaValueString(building.TotalAreaFromPropertys)
                    }), true);
                buildingTableRowCounter++;
                Dictionary<string, bool> row2 = new Dictionary<string, bool>();
                row2.Add(GetConcatedValuesString(Properties.Resources.BuildingBuildingOnPropertyNumber, string.Empty), false);
                row2.Add(GetConcatedValuesString(Properties.Resources.BuildingBuildingOnPropertyType, string.Empty), false);
                row2.Add(GetConcatedValuesString(Properties.Resources.BuildingBuildingOnPropertyArea, string.Empty), true);
                AddTableTitleRow(buildingTableRowCounter, buildingTable, row2);
                buildingTableRowCounter++;
                foreach (BuildingDetailAreaInfo info in building.AllPropertyAreaList)
                {
                    AddBuildingAreaInfoRow(info.PropertyNumber, info.PropertyType, info.SectionArea);
                    buildingTableRowCounter++;
                }
            }
            // The spacer row is added even when both optional sub-blocks were skipped.
            AddEmptyRowToTable(buildingTableRowCounter, buildingTable, 3);
            buildingTableRowCounter++;
        }

        private void CreateNewBuildingTable()
        { buildingTable = CreateTableWith3Columns(); }

        /// <summary>
        /// The middle cell is empty so the number and the EGID sit in the outer columns.
        /// </summary>
        private void AddBuildingTitleRow(string buildingNumber, string gwrEgid)
        {
            List<string> rows = new List<string>();
            rows.Add(GetConcatedValuesString("Nummer", buildingNumber));
            rows.Add(string.Empty);
            rows.Add(GetConcatedValuesString("GWR-EGID", gwrEgid));
            AddObjectTitleRow(buildingTableRowCounter, buildingTable, rows);
        }

        /// <summary>
        /// The first column is left blank so the label and the bold, right-aligned area line up
        /// with the sub-block rows.
        /// </summary>
        private void AddBuildingAreaRow(double area)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(string.Empty));
            cells.Add(GetSimpleCell("Gebäudefläche:"));
            TableCell areaCell = GetSimpleCell(GetFormatedAreaValueString(area));
            areaCell.TextAlignment = TextAlignment.Right;
            areaCell.FontWeight = FontWeights.Bold;
            cells.Add(areaCell);

            AddRowToTable(buildingTableRowCounter, buildingTable, cells);
        }

        private void AddBuildingTypeRow(string title, string value)
        {
            AddTableRowTitle2SpanValue(buildingTableRowCounter, buildingTable, title, value);
        }

        /// <summary>
        /// The flags render as "Ist Projektiert: ja" or "Ist Projektiert: nein", and the same
        /// pattern applies to the underground flag.
        /// </summary>
        private void AddBuildingRemarkRow(bool isProject, bool isUnderground)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell("Bemerkungen:"));
            cells.Add(GetSimpleCell(GetConcatedValuesString("Ist Projektiert", GetFormatedBooleanString(isProject))));
            cells.Add(GetSimpleCell(GetConcatedValuesString("Ist Unterirdisch", GetFormatedBooleanString(isUnderground))));

            AddRowToTable(buildingTableRowCounter, buildingTable, cells);
        }

        private void AddBuildingAreaInfoRow(string valueNumber, string valueType, double area)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(valueNumber));
            cells.Add(GetSimpleCell(valueType));
            TableCell areaCell = GetSimpleCell(GetFormatedAreaValueString(area));
            areaCell.TextAlignment = TextAlignment.Right;
            cells.Add(areaCell);

            AddRowToTable(buildingTableRowCounter, buildingTable, cells);
        }

        /// <summary>
        /// Address row: "EDID: &lt;id&gt;" in the first column and the full address spanning the
        /// other two.
        /// </summary>
        private void AddBuildingAddressRow(string gwrEdid, string addressDisplayComplete)
        {
            string title = GetConcatedValuesString("EDID", gwrEdid);
            AddTableRowTitle2SpanValue(buildingTableRowCounter, buildingTable, title, addressDisplayComplete);
        }
        #endregion

        #region XPS File
        /// <summary>
        /// Removes any existing file first. If the delete throws, it stores the error message and
        /// returns false without writing. It then writes the whole paginated flow document into a
        /// new XPS package and closes it. On success the message is set before the optional launch,
        /// and a failed launch is ignored, so the result stays true.
        /// </summary>
        private bool SaveXpsFile(string xpsDocSavePath, bool openFile = false)
        {
            if (File.Exists(xpsDocSavePath))
            {
                try
                {
                    File.Delete(xpsDocSavePath);
                }
                catch
                {
                    lastMessage = Properties.Resources.SaveXpsFileExistFileNotDeletedError;
                    return false;
                }
            }
            // The package is opened for writing at the same path that was just cleared.
            XpsDocument xpsDoc = new XpsDocument(xpsDocSavePath, FileAccess.Write);
            XpsDocumentWriter xpsDocWriter = XpsDocument.CreateXpsDocumentWriter(xpsDoc);
            // The paginator lays out the flow document into pages when it is written, so every
            // section must already be appended by this point.
            DocumentPaginator paginator = ((IDocumentPaginatorSource)flowDoc).DocumentPaginator;
            xpsDocWriter.Write(paginator);
            xpsDoc.Close();

            lastMessage = Properties.Resources.SaveXpsFileSuccess;
            // Process.Start with a file path opens the file in the program associated with its
            // extension; any exception is swallowed.
            if (openFile) { try { Process.Start(xpsDocSavePath); } catch { } }

            return true;
        }

        /// <summary>
        /// Sends the document to a printer. PrintQueue.CreateXpsDocumentWriter with a job name
        /// shows the print dialog and returns null when the user cancels, in which case nothing is
        /// written.
        /// </summary>
        private void PrintXpsFile()
        {
            PrintDocumentImageableArea oDimensions = null;
            XpsDocumentWriter xpsDocumentWriter = PrintQueue.CreateXpsDocumentWriter("XML-Konverter-Ausdruck", ref oDimensions);

            if (xpsDocumentWriter != null)
            { xpsDocumentWriter.Write(((IDocumentPaginatorSource)flowDoc).DocumentPaginator); }
        }
        #endregion 

        #region FlowDokuemnt
        /// <summary>
        /// Loads the page template from the application's resources and fills four header labels:
        /// the title with the assembly version, the file type text, the source file name and the
        /// print date. Readiness is then set from whether a document came back.
        /// </summary>
        private void CreateFlowDocument()
        {
            // Direct cast, so the template's root element must be a FlowDocument.
            FlowDocument doc = (FlowDocument)Application.LoadComponent(new Uri("Print\\PageTemplate.xaml", UriKind.RelativeOrAbsolute));
            if (doc != null)
            {
                flowDoc = doc;
                #region printPage
                // The version text from the settings controller is placed inside the parentheses
                // after the fixed title.
                string applicationTitle = string.Format("BELDERIX - XML-Konverter ({0})", settingsController.GetAssemblyVersionString());
                (flowDoc.FindName("HeaderApplicationTitleLabel") as System.Windows.Controls.Label).Content = applicationTitle;
                (flowDoc.FindName("HeaderPrintFileTypeLabel") as System.Windows.Controls.Label).Content = dataController.FileTypeString;
                (flowDoc.FindName("HeaderPrintFileNameLabel") as System.Windows.Controls.Label).Content = settingsController.GetSourceFileName();
                DateTimeHelper dtHelper = new DateTimeHelper();
                (flowDoc.FindName("HeaderPrintDateLabel") as System.Windows.Controls.Label).Content = dtHelper.GetDateFormated();
                #endregion
                // Overwrites the field only on this path; the constructor's null check returns
                // before this method is ever reached.
                isReadyForPrint = true;
            }
            else
            { isReadyForPrint = false; }
        }

        /// <summary>
        /// Formats "title: value". With an empty value it yields "title: ", which is how column
        /// headers get their trailing colon.
        /// </summary>
        private string GetConcatedValuesString(string title, string value)
        {
            return string.Format("{0}: {1}", title, value);
        }

        /// <summary>
        /// Only exactly zero prints as "-". Any other value uses one decimal place, digit grouping
        /// and the literal " m²" suffix, with the current culture's separators. For example,
        /// 1234.56 gives "1,234.6 m²" under en-US, and 0.04 gives "0.0 m²" rather than "-".
        /// </summary>
        private string GetFormatedAreaValueString(double value)
        {
            if (value == 0)
            { return "-"; }
            return value.ToString("#,##0.0 m²");
        }

        /// <summary>
        /// True gives "ja" and false gives "nein".
        /// </summary>
        private string GetFormatedBooleanString(bool value)
        {
            if (value == true)
            { return "ja"; }
            else if (value == false)
            { return "nein"; }
            return "-";
        }

        /// <summary>
        /// Bold 16 pt paragraph placed before a section's table.
        /// </summary>
        private void AddSectionTitle(string title)
        {
            Paragraph para = new Paragraph();
            para.FontSize = 16;
            para.FontWeight = FontWeights.Bold;
            para.Inlines.Add(new Run(title));
            flowDoc.Blocks.Add(para);
        }


        #region Table helper
        /// <summary>
        /// The first two columns are fixed at 225 pixels each; the third has no width set.
        /// </summary>
        private Table CreateTableWith3Columns()
        {
            Table table = CreateBlancTable();
            TableColumn columnWidth225px = new TableColumn();
            columnWidth225px.Width = new GridLength(225, GridUnitType.Pixel);
            TableColumn col1 = new TableColumn();
            col1.Width = new GridLength(225, GridUnitType.Pixel);
            TableColumn col2 = new TableColumn();
            table.Columns.Add(columnWidth225px);
            table.Columns.Add(col1);
            table.Columns.Add(col2);
            return table;
        }

        /// <summary>
        /// Object title row: every value at 14 pt on the light gray row background. An empty list
        /// adds nothing.
        /// </summary>
        private void AddObjectTitleRow(int rowNum, Table table, List<string> values)
        {
            if (values.Count < 1) { return; }
            List<TableCell> cells = new List<TableCell>();
            foreach (string value in values)
            { cells.Add(GetObjectTitleCell(value)); }
            AddRowToTable(rowNum, table, cells, TABLE_ROW_TITLE_BACKGROUNDCOLOR);
        }

        private TableCell GetObjectTitleCell(string value)
        {
            return GetSimpleCell(value, TABLE_CELL_TITLE_FONTSIZE);
        }

        /// <summary>
        /// Subtitle row on white smoke. The optional flag right-aligns and bolds only the last
        /// cell. LastOrDefault cannot return null here because the empty-list case has already
        /// returned.
        /// </summary>
        private void AddObjectSubTitleRow(int rowNum, Table table, List<string> values, bool lastIsRightAndBold = false)
        {
            if (values.Count < 1) { return; }
            List<TableCell> cells = new List<TableCell>();
            foreach (string value in values)
            { cells.Add(GetObjectSubTitleCell(value)); }
            if (lastIsRightAndBold)
            {
                TableCell lastCell = cells.LastOrDefault();
                lastCell.TextAlignment = TextAlignment.Right;
                lastCell.FontWeight = FontWeights.Bold;
            }
            AddRowToTable(rowNum, table, cells, TABLE_ROW_SUBTITLE_BACKGROUNDCOLOR);
        }

        private TableCell GetObjectSubTitleCell(string value)
        {
            return GetSimpleCell(value, TABLE_CELL_SUBTITLE_FONTSIZE);
        }

        /// <summary>
        /// Column header row from a list: every cell is gray italic 11 pt and left-aligned, with no
        /// row background.
        /// </summary>
        private void AddTableTitleRow(int rowNum, Table table, List<string> values)
        {
            if (values.Count < 1) { return; }
            List<TableCell> cells = new List<TableCell>();
            foreach (string value in values)
            { cells.Add(GetTableTitleCell(value)); }
            AddRowToTable(rowNum, table, cells);
        }

        /// <summary>
        /// Dictionary variant: each key becomes a header cell, and its value decides right
        /// alignment so that numeric columns line up with their headers.
        /// </summary>
        private void AddTableTitleRow(int rowNum, Table table, Dictionary<string, bool> values)
        {
            if (values.Count < 1) { return; }
            List<TableCell> cells = new List<TableCell>();
            foreach (KeyValuePair<string, bool> value in values)
            { cells.Add(GetTableTitleCell(value.Key, value.Value)); }
            AddRowToTable(rowNum, table, cells);
        }

        private TableCell GetTableTitleCell(string value, bool IsAlignRight = false)
        {
            TableCell cell = GetSimpleCell(value, TABLE_CELL_TABLETITLE_FONTSIZE);
            cell.Foreground = TABLE_CELL_TABLETITLE_FONTCOLOR;
            cell.FontStyle = FontStyles.Italic;
            if (IsAlignRight) { cell.TextAlignment = TextAlignment.Right; }
            return cell;

        }

        /// <summary>
        /// Plain row with one 12 pt cell per value; an empty list adds nothing.
        /// </summary>
        private void AddTableRow(int rowNum, Table table, List<string> values)
        {
            if (values.Count < 1) { return; }
            List<TableCell> cells = new List<TableCell>();
            foreach (string value in values)
            { cells.Add(GetSimpleCell(value)); }
            AddRowToTable(rowNum, table, cells);
        }

        /// <summary>
        /// A title cell plus a value cell with ColumnSpan 2, so the row fills three columns with
        /// only two cells.
        /// </summary>
        private void AddTableRowTitle2SpanValue(int rowNum, Table table, string title, string value)
        {
            List<TableCell> cells = new List<TableCell>();
            cells.Add(GetSimpleCell(title));
            TableCell valueCell = GetSimpleCell(value);
            valueCell.ColumnSpan = 2;
            cells.Add(valueCell);
            AddRowToTable(rowNum, table, cells);
        }

        private Table CreateBlancTable()
        { return new Table() { CellSpacing = 5 }; }

        /// <summary>
        /// Both overloads do nothing for an empty cell list; the second one also paints the row
        /// background.
        /// </summary>
        private void AddRowToTable(int rowNum, Table table, List<TableCell> cells)
        {
            if (cells.Count < 1) { return; }
            TableRow tableRow = AddNewRowToTable(table, rowNum);
            AddCellsToRow(tableRow, cells);
        }

        private void AddRowToTable(int rowNum, Table table, List<TableCell> cells, Brush backgroundColor)
        {
            if (cells.Count < 1) { return; }
            TableRow tableRow = AddNewRowToTable(table, rowNum);
            tableRow.Background = backgroundColor;
            AddCellsToRow(tableRow, cells);
        }

        /// <summary>
        /// Adds a row of empty 12 pt cells, used as a spacer between blocks. Unlike the other
        /// helpers it always adds a row.
        /// </summary>
        private void AddEmptyRowToTable(int rowNum, Table table, int columnsCount)
        {
            TableRow tableRow = AddNewRowToTable(table, rowNum);
            for (int cellNum = 1; cellNum <= columnsCount; cellNum++)
            { tableRow.Cells.Add(GetSimpleCell(string.Empty)); }
        }

        /// <summary>
        /// Each row goes into a new TableRowGroup appended to the table, so rows appear in the
        /// order the helpers are called.
        /// </summary>
        private TableRow AddNewRowToTable(Table table, int rowNum)
        {
            TableRowGroup tableRowGroup = new TableRowGroup();
            table.RowGroups.Add(tableRowGroup);
            TableRow tableRow = new TableRow();
            tableRowGroup.Rows.Add(tableRow);
            return tableRow;
        }

        private void AddCellsToRow(TableRow row, List<TableCell> cells)
        {
            foreach (TableCell cell in cells)
            { row.Cells.Add(cell); }
        }

        /// <summary>
        /// Wraps the text in a Run inside a Paragraph in a new cell at the default 12 pt; the
        /// overload below takes the font size from the caller.
        /// </summary>
        private TableCell GetSimpleCell(string value)
        {
            return new TableCell(new Paragraph(new Run(value))) { FontSize = TABLE_CELL_FONTSIZE };
        }

        private TableCell GetSimpleCell(string value, int fontSize)
        {
            return new TableCell(new Paragraph(new Run(value))) { FontSize = fontSize };
        }
        #endregion
        #endregion
    }
}
