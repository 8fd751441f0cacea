// Stand-in for the Industry Model's Autodesk.Map.IM.Construct.MatrixForm: the base of the construction
// (COGO) forms: a window with a menu, a tool bar, New and Calculate buttons, an information line and
// a matrix of cells (rows and columns by key) in which the user reads and types values. The host
// types into a cell with EnterText (as the user does, ending with Return) and clicks its buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Events;
using Document = Autodesk.Map.IM.Forms.Document;
using IMMenu = Autodesk.Map.IM.Forms.Menu;
using IMMenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace Autodesk.Map.IM.Construct
{
    public abstract class MatrixForm : Form
    {
        protected static readonly Color BACKCOLOR_OF_READ_ONLY_CELL = SystemColors.Control;

        protected const string WebHighlightImgName = "Highlight.png";
        protected const string WebGetGeometryImgName = "GetGeometry.png";

        private readonly Dictionary<int, string> rowTitles = new Dictionary<int, string>();
        private readonly Dictionary<int, string> columnTitles = new Dictionary<int, string>();
        private readonly Dictionary<Tuple<int, int>, MatrixCell> cells = new Dictionary<Tuple<int, int>, MatrixCell>();

        protected MatrixForm(Document document)
        {
            Document = document;
            Application = document.Application;
            MapOperations = new MapOperations(this);
            buttonNew.Name = nameof(buttonNew);
            buttonCalculate.Name = nameof(buttonCalculate);
            Controls.Add(buttonNew);
            Controls.Add(buttonCalculate);
            Controls.Add(groupBoxSaveOptions);
        }

        public Document Document { get; }

        public new Forms.Application Application { get; }

        public MapOperations MapOperations { get; }

        /// <summary>The element blocks of the form, in the order they were made.</summary>
        public List<ElementBlock> ElementBlocks { get; } = new List<ElementBlock>();

        /// <summary>The name of the form's help page.</summary>
        public string HelpUrl { get; set; }

        /// <summary>The name under which the form keeps its place and size.</summary>
        public string ContainerName { get; set; }

        /// <summary>The text of the information line.</summary>
        public string InformationText { get; private set; } = string.Empty;

        /// <summary>The form's menu, filled by MatrixForm_InitMenu.</summary>
        public IMMenu Menu { get; } = new IMMenu();

        protected Hashtable htRows = new Hashtable();
        protected Hashtable htColumns = new Hashtable();
        protected Matrix matrix = new Matrix();

        protected IMMenuItem menuFile = new IMMenuItem();
        protected IMMenuItem menuFileNew = new IMMenuItem();
        protected IMMenuItem menuFileSave = new IMMenuItem();
        protected IMMenuItem menuFileClose = new IMMenuItem();
        protected IMMenuItem menuView = new IMMenuItem();

        protected Button buttonNew = new Button();
        protected Button buttonCalculate = new Button();
        protected GroupBox groupBoxSaveOptions = new GroupBox();

        protected Forms.ToolBar baseToolBarDef = new Forms.ToolBar();

        /// <summary>The tool bar's information button.</summary>
        protected Forms.ToolBarButton tbbInfo = new Forms.ToolBarButton();

        protected Image Highlight { get; } = new Bitmap(16, 16);
        protected Image GetGeometry { get; } = new Bitmap(16, 16);
        protected Image SwitchImage { get; } = new Bitmap(16, 16);

        /// <summary>Builds the menu (MatrixForm_InitMenu), joins the menu's File items and loads the tool bar when the window loads.</summary>
        protected void InitializeForm()
        {
            MatrixForm_InitMenu(this, new MenuEventArgs(Menu));
            menuFileNew.Click += (s, e) => Application.Interaction(ClickNew);
            menuFileSave.Click += (s, e) => Application.Interaction(ClickSave);
            menuFileClose.Click += (s, e) => Application.Interaction(ClickClose);
            Load += MatrixForm_Load;
        }

        /// <summary>Sizes the window to the matrix.</summary>
        protected void SetSizeForMatrix() => ClientSize = new Size(System.Math.Max(200, columnTitles.Count * 120), System.Math.Max(200, matrix.Height));

        protected void AddColumn(int key, string title, int width)
        {
            htColumns[key] = matrix.ColCount++;
            columnTitles[key] = title;
        }

        protected internal void AddRow(int key, string title)
        {
            htRows[key] = matrix.RowCount++;
            rowTitles[key] = title;
        }

        protected void AddEmptyRow(bool last) => matrix.RowCount++;

        public MatrixCell GetCell(int row, int column)
        {
            var key = Tuple.Create(row, column);
            if (!cells.TryGetValue(key, out var cell))
            {
                cells[key] = cell = new MatrixCell();
            }
            return cell;
        }

        /// <summary>Shows the number in the cell (empty for NaN).</summary>
        protected internal void SetFieldDouble(int row, int column, double value)
        {
            var cell = GetCell(row, column);
            cell.Value = value;
            cell.Text = double.IsNaN(value) ? string.Empty : value.ToString("0.000", CultureInfo.InvariantCulture);
        }

        /// <summary>The number in the cell: the one written, unless the user typed another; NaN when empty.</summary>
        protected internal double GetFieldDouble(int row, int column)
        {
            var cell = GetCell(row, column);
            if (!double.IsNaN(cell.Value) && cell.Text == cell.Value.ToString("0.000", CultureInfo.InvariantCulture))
            {
                return cell.Value;
            }
            return double.TryParse(cell.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : double.NaN;
        }

        /// <summary>Shows the text in the information line.</summary>
        protected void SetInformationText(string text)
        {
            InformationText = text;
            if (!string.IsNullOrEmpty(text))
            {
                AutoCAD.EditorInput.Editor.Output.WriteLine($"Information: {text}");
            }
        }

        /// <summary>The key of the row or column with that title ('&amp;' marks ignored).</summary>
        public int RowKey(string title) => rowTitles.First(r => Plain(r.Value) == Plain(title)).Key;

        public int ColumnKey(string title) => columnTitles.First(c => Plain(c.Value) == Plain(title)).Key;

        /// <summary>Types the text into the cell and presses Return, as the user does.</summary>
        public void EnterText(int row, int column, string text)
        {
            GetCell(row, column).Text = text;
            using (var textBox = new TextBox { Text = text })
            {
                TextBox_KeyDown(textBox, new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>The matrix as lines: each row's title and the texts of its cells, by column title.</summary>
        public IEnumerable<string> MatrixLines() =>
            rowTitles.OrderBy(r => (int)htRows[r.Key]).Select(r => Plain(r.Value) + ": " + string.Join(", ",
                columnTitles.Where(c => cells.ContainsKey(Tuple.Create(r.Key, c.Key)) && GetCell(r.Key, c.Key).Text.Length > 0 && c.Value.Trim().Length > 0)
                    .Select(c => c.Value.Trim() + " " + GetCell(r.Key, c.Key).Text)));

        public abstract void CalculateAndDraw();

        public abstract void UpdateMembersFromMatrix();

        public abstract void UpdateMatrixFromMembers();

        protected abstract bool ClickNew();

        protected abstract void ClickSave();

        protected virtual void ClickClose() => Close();

        protected virtual void MatrixForm_InitMenu(object sender, MenuEventArgs e)
        {
        }

        protected virtual void MatrixForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>A key pressed in a cell's text box.</summary>
        protected virtual void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private static string Plain(string text) => (text ?? string.Empty).Replace("&", string.Empty).Trim();
    }
}
