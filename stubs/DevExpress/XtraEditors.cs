// Stand-in for DevExpress (DevExpress.XtraEditors): forms and editors built on System.Windows.Forms.
// Each editor wraps one ordinary control; EditValue is shown in it and reaches bound objects
// through DataBindings (EditValueChanged, and Validating when focus leaves the editor).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }

    public enum ScrollBarType { Horizontal, Vertical }

    public class XtraForm : Form
    {
        public XtraForm() { Font = AppearanceObject.DefaultFont; }
    }

    public class SimpleButton : Button { }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress controls hold back
        /// their updates between the two calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            // Descending also sorts ascending here, because ListBox sorts in only one direction;
            // DevExpress sorts descending.
            set { Sorted = value != SortOrder.None; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The settings of an editor (its Properties).</summary>
    public class EditProperties : ISupportInitialize
    {
        bool readOnly;
        internal event EventHandler Changed;

        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        /// <summary>
        /// Held but applied to no control in this stub; DevExpress paints read-only editors with
        /// this appearance.
        /// </summary>
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public void BeginInit() { }
        public void EndInit() { }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class CheckEditProperties : EditProperties
    {
        string caption;
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
    }

    public class DateEditProperties : EditProperties
    {
        public EditProperties VistaTimeProperties { get; } = new EditProperties();
    }

    public class ImageComboBoxProperties : EditProperties
    {
        public ImageComboBoxProperties() { Items.Changed += (s, e) => OnChanged(); }
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
    }

    public class RadioGroupProperties : EditProperties
    {
        public RadioGroupProperties() { Items.Changed += (s, e) => OnChanged(); }
        public EditorItemCollection<RadioGroupItem> Items { get; } = new EditorItemCollection<RadioGroupItem>();
    }

    public abstract class BaseEdit : Control
    {
        object editValue;
        bool showing;

        protected BaseEdit(EditProperties properties, Control editor)
        {
            Properties = properties;
            Editor = editor;
            editor.Dock = DockStyle.Fill;
            // Focus leaving the inner control counts as leaving the editor, so bindings push then.
            editor.Validating += (s, e) => OnValidating(e);
            Controls.Add(editor);
            Size = new Size(100, 20);
            properties.Changed += (s, e) => Show(OnPropertiesChanged);
            DataBindings.CollectionChanged += (s, e) =>
            {
                if (e.Action == CollectionChangeAction.Add) ((Binding)e.Element).Parse += ParseValue;
            };
        }

        public EditProperties Properties { get; }

        protected Control Editor { get; }

        public event EventHandler EditValueChanged;

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                Show(() => ShowValue(value));
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            // A binding with OnPropertyChanged writes the value here. Mono's BindingSource does not
            // tell the other bindings of that member (e.g. to Enabled), so they re-read it.
            EditValueChanged?.Invoke(this, e);
            foreach (Binding binding in DataBindings)
            {
                if (binding.DataSourceUpdateMode != DataSourceUpdateMode.OnPropertyChanged || binding.BindingManagerBase == null) continue;
                foreach (Binding other in binding.BindingManagerBase.Bindings)
                    if (other != binding && other.BindingMemberInfo.BindingField == binding.BindingMemberInfo.BindingField) other.ReadValue();
            }
        }

        /// <summary>Converts the value to the bound member's type (decimal to int, say), as Mono's binding does not.</summary>
        static void ParseValue(object sender, ConvertEventArgs e)
        {
            if (e.Value is IConvertible && e.DesiredType != null && !e.DesiredType.IsEnum && !e.DesiredType.IsInstanceOfType(e.Value)
                && typeof(IConvertible).IsAssignableFrom(e.DesiredType))
            {
                try { e.Value = Convert.ChangeType(e.Value, e.DesiredType, CultureInfo.CurrentCulture); }
                catch (FormatException) { }
            }
        }

        /// <summary>Puts the value into the inner control.</summary>
        protected abstract void ShowValue(object value);

        protected virtual void OnPropertiesChanged() { }

        /// <summary>The user changed the inner control: taken unless the editor is read-only.</summary>
        protected void UserChanged(object value)
        {
            if (showing) return;
            if (Properties.ReadOnly) Show(() => ShowValue(editValue));
            else EditValue = value;
        }

        void Show(Action action)
        {
            bool before = showing;
            showing = true;
            try { action(); }
            finally { showing = before; }
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new TextBox()) { }

        protected TextEdit(TextBox box, EditProperties properties = null) : base(properties ?? new EditProperties(), box)
        {
            box.TextChanged += (s, e) => UserChanged(ParseText(box.Text));
        }

        protected TextBox Box => (TextBox)Editor;

        protected virtual object ParseText(string text) => text;

        /// <summary>
        /// DisplayFormat is ignored here, so the value's plain text is shown; DevExpress formats
        /// the text shown outside editing with it.
        /// </summary>
        protected override void ShowValue(object value) => Box.Text = Convert.ToString(value, CultureInfo.CurrentCulture);

        protected override void OnPropertiesChanged() => Box.ReadOnly = Properties.ReadOnly;
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false }) { }
    }

    public class DateEdit : TextEdit
    {
        public DateEdit() : base(new TextBox(), new DateEditProperties()) { }

        public new DateEditProperties Properties => (DateEditProperties)base.Properties;

        /// <summary>
        /// With EditFormat left empty, no text parses, so typing never changes the value in this
        /// stub; DevExpress then falls back to the culture's date format.
        /// </summary>
        protected override object ParseText(string text) =>
            DateTime.TryParseExact(text, Properties.EditFormat.FormatString, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date) ? date : EditValue;

        protected override void ShowValue(object value) =>
            Box.Text = value is DateTime date ? date.ToString(Properties.DisplayFormat.FormatString, CultureInfo.CurrentCulture) : "";
    }

    public class SpinEdit : BaseEdit
    {
        public SpinEdit() : base(new EditProperties(), new SpinBox { Minimum = int.MinValue, Maximum = int.MaxValue })
        {
            Spin.ValueChanged += (s, e) => UserChanged(Spin.Value);
            // EditValue follows the text as it is typed (Mono's NumericUpDown takes it only when focus leaves).
            Spin.TextChanged += (s, e) =>
            {
                if (decimal.TryParse(Spin.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal value) && value >= Spin.Minimum && value <= Spin.Maximum)
                    UserChanged(value);
            };
        }

        /// <summary>Its buttons take the focus, so the value is pushed when focus leaves (Mono's leave it where it was).</summary>
        class SpinBox : NumericUpDown
        {
            public override void UpButton() { Focus(); base.UpButton(); }
            public override void DownButton() { Focus(); base.DownButton(); }
        }

        NumericUpDown Spin => (NumericUpDown)Editor;

        protected override void ShowValue(object value) => Spin.Value = Convert.ToDecimal(value ?? 0m);

        protected override void OnPropertiesChanged() => Spin.ReadOnly = Properties.ReadOnly;
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : base(new CheckEditProperties(), new CheckBox())
        {
            EditValue = false;
            Check.CheckedChanged += (s, e) => UserChanged(Check.Checked);
        }

        public new CheckEditProperties Properties => (CheckEditProperties)base.Properties;

        CheckBox Check => (CheckBox)Editor;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return EditValue is bool value && value; }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value) => Check.Checked = value is bool b && b;

        protected override void OnPropertiesChanged() => Check.Text = Properties.Caption;

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            CheckedChanged?.Invoke(this, e);
        }
    }

    public class ImageComboBoxEdit : BaseEdit
    {
        public ImageComboBoxEdit() : base(new ImageComboBoxProperties(), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
        {
            Combo.SelectedIndexChanged += (s, e) => UserChanged(Combo.SelectedIndex < 0 ? null : Properties.Items[Combo.SelectedIndex].Value);
        }

        public new ImageComboBoxProperties Properties => (ImageComboBoxProperties)base.Properties;

        ComboBox Combo => (ComboBox)Editor;

        protected override void ShowValue(object value) => Combo.SelectedIndex = Properties.Items.GetItemIndexByValue(value);

        /// <summary>The list shows each item's current Description.</summary>
        protected override void OnPropertiesChanged()
        {
            Combo.BeginUpdate();
            Combo.Items.Clear();
            // Only descriptions are listed and no images are shown in this stub, unlike the
            // DevExpress image combo box.
            foreach (ImageComboBoxItem item in Properties.Items) Combo.Items.Add(item.Description ?? "");
            Combo.EndUpdate();
            ShowValue(EditValue);
        }
    }

    public class RadioGroup : BaseEdit
    {
        int selectedIndex = -1;

        public RadioGroup() : base(new RadioGroupProperties(), new Panel()) { }

        public new RadioGroupProperties Properties => (RadioGroupProperties)base.Properties;

        public event EventHandler SelectedIndexChanged;

        /// <summary>The chosen item, -1 for none.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value) return;
                selectedIndex = value;
                for (int i = 0; i < Editor.Controls.Count; i++)
                    ((RadioButton)Editor.Controls[i]).Checked = i == value;
                EditValue = value < 0 ? null : Properties.Items[value].Value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void ShowValue(object value) => SelectedIndex = Properties.Items.GetItemIndexByValue(value);

        protected override void OnPropertiesChanged()
        {
            Editor.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { AutoCheck = false, Text = Properties.Items[i].Description, Enabled = Properties.Items[i].Enabled, Checked = i == selectedIndex };
                button.Click += (s, e) => { if (!Properties.ReadOnly) SelectedIndex = index; };
                Editor.Controls.Add(button);
            }
            if (selectedIndex < 0 && Properties.Items.Count > 0) ShowValue(EditValue);
            PerformLayout();
        }

        /// <summary>Side by side when the group is wider than tall, else one below another.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int count = Editor.Controls.Count;
            bool horizontal = Width > Height;
            for (int i = 0; i < count; i++)
            {
                Control button = Editor.Controls[i];
                button.Bounds = horizontal
                    ? new Rectangle(i * Width / count, 0, Width / count, Height)
                    : new Rectangle(4, i * Height / count, Width - 4, Height / count);
            }
        }
    }

    public abstract class ScrollBarBase : Control
    {
        readonly ScrollBar bar;

        protected ScrollBarBase(ScrollBar bar)
        {
            this.bar = bar;
            bar.Dock = DockStyle.Fill;
            bar.Scroll += (s, e) => Scroll?.Invoke(this, e);
            Controls.Add(bar);
        }

        public abstract ScrollBarType ScrollBarType { get; }

        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public int SmallChange { get { return bar.SmallChange; } set { bar.SmallChange = value; } }
        public int LargeChange { get { return bar.LargeChange; } set { bar.LargeChange = value; } }
        public int Value { get { return bar.Value; } set { bar.Value = value; } }

        public event ScrollEventHandler Scroll;
    }

    public class HScrollBar : ScrollBarBase
    {
        public HScrollBar() : base(new System.Windows.Forms.HScrollBar()) { }
        public override ScrollBarType ScrollBarType => ScrollBarType.Horizontal;
    }

    public class VScrollBar : ScrollBarBase
    {
        public VScrollBar() : base(new System.Windows.Forms.VScrollBar()) { }
        public override ScrollBarType ScrollBarType => ScrollBarType.Vertical;
    }
}
