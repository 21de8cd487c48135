// Stand-in for the DevExpress editors and containers (DevExpress.XtraEditors): written from its callers in this
// program. Each editor is a thin subclass of the WinForms control doing the same work; EditValue is the value the
// program reads and sets, EditValueChanged fires when it changes, and Properties holds the editor's settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public XtraForm() { LookAndFeel.UserLookAndFeel.Default.Register(this); }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Every overload shows the plain Windows message box, unlike DevExpress, whose XtraMessageBox
    /// shows its own skinned message form.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            UseVisualStyleBackColor = true;
        }
    }

    // A label; with AllowHtmlString its simple HTML tags are taken out and <br> breaks the line.
    public class LabelControl : Label
    {
        private string rawText = "";
        private bool allowHtml;
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public bool AllowHtmlString { get { return allowHtml; } set { allowHtml = value; Text = rawText; } }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        // Reads back the text as shown; the text as set is kept so AllowHtmlString can be changed afterwards.
        public override string Text
        {
            get { return base.Text; }
            set
            {
                rawText = value ?? "";
                string shown = rawText;
                // Tags other than <br> are only removed here, not drawn; DevExpress renders tags
                // such as <b>, <i> and <color> as formatting.
                if (allowHtml)
                    shown = Regex.Replace(Regex.Replace(shown, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]+>", "");
                base.Text = shown;
                FitHeight();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        // Vertical auto size: the label keeps its width and grows to the height of its wrapped text.
        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            int h = TextRenderer.MeasureText(base.Text, Font, new Size(Width - Padding.Horizontal, 0), TextFormatFlags.WordBreak).Height + Padding.Vertical;
            if (h != Height) Height = h;
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Image != null)
            {
                Image = Appearance.Image;
                ImageAlign = Appearance.ImageAlign;
                Padding = new Padding(Appearance.Image.Width + 4, 0, 0, 0);
                TextAlign = ContentAlignment.MiddleLeft;
            }
            if (Appearance.TextOptions.VAlignment == VertAlignment.Top) TextAlign = ContentAlignment.TopLeft;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Two panels side by side; the splitter position is applied as soon as the control is wide enough for it.
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int position = -1;

        public int SplitterPosition
        {
            get { return position < 0 ? SplitterDistance : position; }
            set { position = value; ApplyPosition(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            if (position >= 0 && position > Panel1MinSize && position < Width - Panel2MinSize - SplitterWidth)
            {
                SplitterDistance = position;
                position = -1;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ApplyPosition(); }
    }

    public class TextEdit : TextBox, IEditValue
    {
        private readonly RepositoryItemTextEdit properties;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            properties.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        public object EditValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            properties.RaiseEnter(this);
        }
    }

    // A combo box over Properties.Items. The edit value stays as the program or the user set it; filling or
    // clearing the items does not change it.
    public class ComboBoxEdit : ComboBox, IEditValue
    {
        private readonly RepositoryItemComboBox properties;
        private object editValue;
        private bool syncing;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox properties)
        {
            this.properties = properties;
            properties.Changed += (s, e) => ApplyProperties();
            properties.Items.Changed += (s, e) => SyncItems();
            ApplyProperties();
            SyncItems();
        }

        public RepositoryItemComboBox Properties { get { return properties; } }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                bool changed = !Equals(editValue, value);
                editValue = value;
                ShowValue();
                if (changed) OnEditValueChanged();
            }
        }

        public void ClosePopup() { DroppedDown = false; }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            properties.Appearance.ApplyTo(this);
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            MaxDropDownItems = Math.Max(1, properties.DropDownRows);
            ShowValue();
        }

        private void SyncItems()
        {
            syncing = true;
            BeginUpdate();
            Items.Clear();
            foreach (object o in properties.Items) Items.Add(o);
            EndUpdate();
            syncing = false;
            ShowValue();
        }

        private void ShowValue()
        {
            syncing = true;
            int index = -1;
            for (int i = 0; i < Items.Count && editValue != null; i++)
                if (Equals(Items[i], editValue) || Items[i].ToString() == editValue.ToString()) { index = i; break; }
            if (DropDownStyle == ComboBoxStyle.DropDownList) SelectedIndex = index;
            else Text = editValue == null ? "" : editValue.ToString();
            syncing = false;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (!syncing && SelectedIndex >= 0) EditValue = Items[SelectedIndex];
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!syncing && DropDownStyle != ComboBoxStyle.DropDownList)
            {
                editValue = Text.Length == 0 ? null : Text;
                OnEditValueChanged();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            properties.RaiseEnter(this);
        }
    }

    // A combo box that keeps the most recently entered values at the top of its list.
    public class MRUEdit : ComboBoxEdit
    {
        public MRUEdit() : this(new RepositoryItemMRUEdit()) { }
        internal MRUEdit(RepositoryItemMRUEdit properties) : base(properties) { }

        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            string text = Text.Trim();
            if (text.Length == 0) return;
            int at = base.Properties.Items.IndexOf(text);
            if (at == 0) return;
            if (at > 0) base.Properties.Items.Remove(text);
            base.Properties.Items.Insert(0, text);
        }
    }

    // The installed font families by name; the edit value is the chosen name.
    public class FontEdit : ComboBoxEdit
    {
        internal FontEdit(RepositoryItemComboBox properties) : base(properties)
        {
            if (properties.Items.Count == 0)
                properties.Items.AddRange(Array.ConvertAll(FontFamily.Families, f => f.Name));
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }
    }

    // A number between Properties.MinValue and MaxValue; the spin buttons raise Properties.ButtonClick.
    public class SpinEdit : NumericUpDown, IEditValue
    {
        private readonly RepositoryItemSpinEdit properties;

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        internal SpinEdit(RepositoryItemSpinEdit properties)
        {
            this.properties = properties;
            properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties { get { return properties; } }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set
            {
                decimal d;
                if (value != null && decimal.TryParse(value.ToString(), out d))
                    Value = Math.Max(Minimum, Math.Min(Maximum, d));
            }
        }

        private void ApplyProperties()
        {
            properties.Appearance.ApplyTo(this);
            // When MaxValue is not above MinValue the limits are left as they were (0 to 100 on a
            // new NumericUpDown), whereas DevExpress treats MinValue and MaxValue both 0 as no
            // limit at all.
            if (properties.MaxValue > properties.MinValue)
            {
                Minimum = properties.MinValue;
                Maximum = properties.MaxValue;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        public override void UpButton()
        {
            base.UpButton();
            properties.RaiseButtonClick(this, new EditorButton(ButtonPredefines.SpinUp));
        }

        public override void DownButton()
        {
            base.DownButton();
            properties.RaiseButtonClick(this, new EditorButton(ButtonPredefines.SpinDown));
        }
    }

    // Shows a colour swatch and its name; a click opens the colour dialog. The edit value is a Color.
    public class ColorEdit : Button, IEditValue
    {
        private readonly RepositoryItemColorEdit properties;
        private Color color = Color.Empty;

        public ColorEdit() : this(new RepositoryItemColorEdit()) { }
        internal ColorEdit(RepositoryItemColorEdit properties)
        {
            this.properties = properties;
            TextAlign = ContentAlignment.MiddleRight;
            UseVisualStyleBackColor = true;
        }

        public RepositoryItemColorEdit Properties { get { return properties; } }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return color; }
            set
            {
                Color c = value is Color ? (Color)value : Color.Empty;
                if (c == color) return;
                color = c;
                Text = c.IsEmpty ? "" : c.IsNamedColor ? c.Name : string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
                Invalidate();
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A click opens the Windows colour dialog; DevExpress ColorEdit is a text box that drops
        /// down its own colour popup.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) EditValue = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle swatch = new Rectangle(4, 4, Height - 8, Height - 8);
            using (Brush b = new SolidBrush(color.IsEmpty ? BackColor : Color.FromArgb(255, color)))
                e.Graphics.FillRectangle(b, swatch);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }

    // A list bound to Properties.DataSource showing DisplayMember; the edit value is the chosen row's ValueMember.
    // The edit value may also hold a value the list lacks.
    public class LookUpEdit : ComboBox, IEditValue
    {
        private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
        private object editValue;
        private bool syncing;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            properties.Changed += (s, e) => Bind();
        }

        public RepositoryItemLookUpEdit Properties { get { return properties; } }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                bool changed = !Equals(editValue, value);
                editValue = value;
                ShowValue();
                if (changed && EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        private void Bind()
        {
            syncing = true;
            if (DataSource != properties.DataSource || DisplayMember != properties.DisplayMember || ValueMember != properties.ValueMember)
            {
                DataSource = null;
                DisplayMember = properties.DisplayMember;
                ValueMember = properties.ValueMember;
                DataSource = properties.DataSource;
            }
            syncing = false;
            ShowValue();
        }

        private void ShowValue()
        {
            syncing = true;
            if (editValue == null) SelectedIndex = -1;
            else
            {
                try { SelectedValue = editValue; } catch (Exception) { }
                if (!Equals(SelectedValue, editValue)) SelectedIndex = -1;
            }
            syncing = false;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (!syncing && SelectedIndex >= 0) EditValue = string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
        }
    }

    public class CheckEdit : CheckBox, IEditValue
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            // Sized to its caption, which the font here may draw wider than the designer allowed.
            AutoSize = true;
            properties.Changed += (s, e) => { Text = properties.Caption; properties.Appearance.ApplyTo(this); };
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }
        public object EditValue { get { return Checked; } set { Checked = value is bool && (bool)value; } }
        public event EventHandler EditValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }
    }

    // A link: shows its Text, or Properties.Caption while no text is set, with Properties.Image before it.
    // Clicking it raises Click and OpenLink.
    public class HyperLinkEdit : LinkLabel
    {
        private readonly RepositoryItemHyperLinkEdit properties = new RepositoryItemHyperLinkEdit();
        private string text = "";

        public HyperLinkEdit()
        {
            properties.Changed += (s, e) => ApplyProperties();
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public RepositoryItemHyperLinkEdit Properties { get { return properties; } }
        public event OpenLinkEventHandler OpenLink;
        public object EditValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }

        public override string Text
        {
            get { return text.Length > 0 ? text : properties.Caption; }
            set { text = value ?? ""; base.Text = Text; }
        }

        private void ApplyProperties()
        {
            properties.Appearance.ApplyTo(this);
            base.Text = Text;
            Image = properties.Image;
            ImageAlign = ContentAlignment.MiddleLeft;
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            // This only raises OpenLink; DevExpress also opens the link through the shell unless a
            // handler sets Handled, which these event arguments lack.
            if (OpenLink != null) OpenLink(this, new OpenLinkEventArgs(Text));
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            MarqueeAnimationSpeed = 40;
        }

        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
    }
}
