// Stand-in for the runtime's control library (Dbasic.EnhancedControls): Windows Forms controls
// with the members that initialize() and the handlers use, and the routing of their events to
// the handlers in b4p.htSubs. Written from the callers in src/; it is not the original library.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
    public interface IEnhancedControl
    {
        void AddRunTimeEvent(string eventName, string subName);
    }

    public class CEnhancedObject
    {
        /// <summary>Control to name.</summary>
        public Hashtable htShemotAzamim = new Hashtable();
        private Hashtable htRunTimeEvents = new Hashtable();
        private b4p b;

        public CEnhancedObject(b4p b)
        {
            this.b = b;
        }

        public object GetControlStringOrRef(string module, string name)
        {
            return b.htControls[("__" + module + "_" + name).ToLowerInvariant()];
        }

        public void AddRunTimeEvent(object obj, string name, string eventName, string subName)
        {
            htRunTimeEvents[name + "_" + eventName] = subName.ToLowerInvariant();
        }

        /// <summary>Runs the handler of the control's event, where there is one.</summary>
        public void Raise(string name, string eventName, params string[] args)
        {
            string key = name + "_" + eventName;
            Delegate sub = (Delegate)b.htSubs[(string)htRunTimeEvents[key] ?? key];
            if (sub != null) sub.DynamicInvoke(args);
        }
    }

    /// <summary>
    /// A full-screen form. The first one shown is the main form; the others are owned by it, so
    /// they stay in front of it, and close() only hides them.
    /// </summary>
    public class CEnhancedForm : Form
    {
        public string name;
        public Graphics graphics;
        private b4p b;

        public CEnhancedForm(b4p b)
        {
            this.b = b;
            StartPosition = FormStartPosition.Manual;
            Location = Point.Empty;
            BackgroundImage = new Bitmap(240, 320);
            graphics = Graphics.FromImage(BackgroundImage);
        }

        public void AddEvents()
        {
            MouseUp += (s, e) => b.CEnhancedObject.Raise(name, "mouseup", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul));
        }

        public void show()
        {
            if (b.mainForm == null) b.mainForm = b.shownForm = this;
            else Owner = b.mainForm;
            ClientSize = new Size(240, 268);
            Show();
            BringToFront();
        }

        public void close()
        {
            Hide();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (this == b.mainForm) b.CloseProgram();
        }
    }

    public class CEnhancedLabel : Label
    {
        public string name;

        public CEnhancedLabel(b4p b) { }

        /// <summary>
        /// Draws the text even where a line is taller than the label, as the device does; the
        /// "\n\r" that the program writes between lines breaks the line once.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            TextFormatFlags center = TextAlign == ContentAlignment.TopCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            TextRenderer.DrawText(e.Graphics, Text.Replace("\n\r", "\n"), Font, ClientRectangle, ForeColor, center | TextFormatFlags.WordBreak);
        }
    }

    public class CEnhancedRadioBtn : RadioButton
    {
        public string name;
        private b4p b;

        public CEnhancedRadioBtn(b4p b)
        {
            this.b = b;
        }

        public void AddEvents()
        {
            Click += (s, e) => b.CEnhancedObject.Raise(name, "click");
        }
    }

    public class CEnhancedTextBox : TextBox
    {
        public string name;
        /// <summary>Set by a keypress handler to swallow the key.</summary>
        public bool handled;
        private b4p b;

        public CEnhancedTextBox(b4p b)
        {
            this.b = b;
        }

        public bool multiline
        {
            set { Multiline = value; ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None; }
        }

        public void AddEvents()
        {
            KeyPress += (s, e) =>
            {
                handled = false;
                b.CEnhancedObject.Raise(name, "keypress", e.KeyChar.ToString());
                e.Handled = handled;
            };
            GotFocus += (s, e) => b.CEnhancedObject.Raise(name, "gotfocus");
        }
    }

    public class CEnhancedImage : PictureBox
    {
        public string name;
        private b4p b;

        public CEnhancedImage(b4p b)
        {
            this.b = b;
        }

        public Bitmap MyBitmap
        {
            get { return (Bitmap)Image; }
            set { Image = value; }
        }

        /// <summary>"cNormalImage", "cStretchImage" or "cCenterImage".</summary>
        public string MyImageMode
        {
            set { SizeMode = value == "cStretchImage" ? PictureBoxSizeMode.StretchImage : value == "cCenterImage" ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal; }
        }

        public void AddEvents()
        {
            Click += (s, e) => b.CEnhancedObject.Raise(name, "click");
        }
    }

    /// <summary>A button drawn as its image; when Transparent, the caption is drawn over it.</summary>
    public class CEnhancedImageButton : Control
    {
        public string name;
        /// <summary>"cNormalImage" or "cStretchImage".</summary>
        public string imageMode;
        public bool Transparent;
        private Bitmap bitmap;
        private b4p b;

        public CEnhancedImageButton(b4p b)
        {
            this.b = b;
        }

        public Bitmap MyBitmap
        {
            get { return bitmap; }
            set { bitmap = value; Invalidate(); }
        }

        public void AddEvents()
        {
            MouseUp += (s, e) => b.CEnhancedObject.Raise(name, "buttonup");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (bitmap != null)
            {
                if (imageMode == "cStretchImage") e.Graphics.DrawImage(bitmap, ClientRectangle);
                else e.Graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
            }
            if (Transparent) TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    public class CEnhancedCombo : ComboBox
    {
        public string name;
        private b4p b;

        public CEnhancedCombo(b4p b)
        {
            this.b = b;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void AddEvents()
        {
            SelectedIndexChanged += (s, e) => b.CEnhancedObject.Raise(name, "selectionchanged", SelectedIndex.ToString(b4p.cul), Convert.ToString(SelectedItem));
        }
    }

    /// <summary>A menu item; AddToObject puts it on a form's menu bar or under another item.</summary>
    public class CEnhancedMenu : MenuItem
    {
        public string name;
        private b4p b;

        public CEnhancedMenu(b4p b)
        {
            this.b = b;
        }

        public void AddToObject(string owner)
        {
            Form form = b.htControls[owner] as Form;
            if (form == null) ((MenuItem)b.htControls[owner]).MenuItems.Add(this);
            else (form.Menu ?? (form.Menu = new MainMenu())).MenuItems.Add(this);
        }

        public void AddEvents()
        {
            Click += (s, e) => b.CEnhancedObject.Raise(name, "click");
        }
    }

    /// <summary>
    /// A grid that shows dataTable through its DefaultView. A column of width 0 holds data and is
    /// not shown. "selectionchanged" is raised when the user picks a row.
    /// </summary>
    public class CEnhancedTable : DataGridView
    {
        public string name;
        public DataTable dataTable = new DataTable();
        private b4p b;

        public CEnhancedTable(b4p b, string name)
        {
            this.b = b;
            this.name = name;
            AutoGenerateColumns = false;
            ReadOnly = true;
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            DataSource = dataTable.DefaultView;
        }

        public Color propColor
        {
            set { BackgroundColor = DefaultCellStyle.BackColor = value; }
        }

        public void AddCol(Type type, string colName, int width, bool sortable)
        {
            dataTable.Columns.Add(colName, type);
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = column.HeaderText = column.DataPropertyName = colName;
            if (width > 0) column.Width = width;
            else column.Visible = false;
            column.SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            Columns.Add(column);
        }

        public void AddRow(object[] values)
        {
            dataTable.Rows.Add(values);
        }

        /// <summary>Row "row" of the DefaultView as filtered and sorted, or of the table itself.</summary>
        public object GetCell(string colName, int row, bool fromView)
        {
            return fromView ? dataTable.DefaultView[row][colName] : dataTable.Rows[row][colName];
        }

        public void AddEvents()
        {
            CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0) b.CEnhancedObject.Raise(name, "selectionchanged", Columns[e.ColumnIndex].Name, e.RowIndex.ToString(b4p.cul));
            };
        }
    }
}
