// Stand-in for DevExpress.Utils (appearances, formats, tool tips, the note panel): written from its callers in
// this program. Appearance members tell their owner when they change; the owner applies them to its control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress appearance, format, tool tip and note types on plain WinForms; a
    /// control's tool tip title and text become one WinForms ToolTip string, title line first.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceObject
    {
        private Color backColor = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        private Font font;
        private Image image;
        private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;

        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public ContentAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        // Gives the control the colours and font this appearance holds.
        public void ApplyTo(Control control)
        {
            if (font != null) control.Font = font;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty && (backColor.A == 255 || control is Label || control is Panel))
                control.BackColor = backColor;
        }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    // A rich tool tip: shown as plain text, the title line first.
    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();

        public override string ToString()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem item in Items)
                if (!string.IsNullOrEmpty(item.Text)) lines.Add(item.Text);
            return string.Join(Environment.NewLine, lines.ToArray());
        }
    }

    // Tool tips for controls, with a title line, shown through a WinForms ToolTip.
    public class ToolTipController : Component
    {
        private readonly ToolTip tip = new ToolTip();
        private readonly Dictionary<Control, string[]> texts = new Dictionary<Control, string[]>();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        /// <summary>
        /// Never applied to the tip in this stub, unlike DevExpress, which paints its tool tips
        /// with this appearance.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Switches on the WinForms balloon shape here, whereas DevExpress rounds the corners of
        /// its own tip window.
        /// </summary>
        public bool Rounded { get { return tip.IsBalloon; } set { tip.IsBalloon = value; } }

        /// <summary>
        /// Both setters ignore their arguments in this stub, unlike DevExpress, where they turn on
        /// HTML formatting and pick the tip's icon.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
        public void SetToolTipIconType(Control control, ToolTipIconType value) { }
        public void SetTitle(Control control, string title) { Set(control, 0, title); }
        public void SetToolTip(Control control, string text) { Set(control, 1, text); }

        private void Set(Control control, int index, string value)
        {
            string[] pair;
            if (!texts.TryGetValue(control, out pair)) texts[control] = pair = new string[2];
            pair[index] = value;
            string shown = string.IsNullOrEmpty(pair[0]) ? pair[1] : string.IsNullOrEmpty(pair[1]) ? pair[0] : pair[0] + Environment.NewLine + pair[1];
            tip.SetToolTip(control, shown);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Frames
{
    // A strip of explanatory text, drawn as a pale note with a border.
    public class NotePanel : Label
    {
        public NotePanel()
        {
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleLeft;
            Padding = new Padding(4, 0, 4, 0);
        }
    }
}
