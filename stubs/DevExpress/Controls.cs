// Stand-in for DevExpress (DevExpress.XtraEditors.Controls, DevExpress.XtraEditors.Mask): editor
// buttons, items and masks. Buttons and masks are held as given, with no behaviour.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Close }

    public enum BorderStyles { Default, NoBorder }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        /// <summary>
        /// This stub keeps only the kind, caption, visibility and shortcut and ignores every other
        /// argument, unlike DevExpress, where the button also keeps its width, enabled state, side,
        /// image, tooltip and tag.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption;
            Visible = visible;
            Shortcut = shortcut;
        }

        public ButtonPredefines Kind { get; }
        public string Caption { get; }
        public bool Visible { get; } = true;
        public KeyShortcut Shortcut { get; }
    }

    /// <summary>An item of a list editor; a change of its Description or Enabled is announced to the editor.</summary>
    public class EditorItem
    {
        object value;
        string description;
        internal event EventHandler Changed;

        public object Value { get { return value; } set { this.value = value; OnChanged(); } }
        public string Description { get { return description; } set { description = value; OnChanged(); } }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class ImageComboBoxItem : EditorItem
    {
        public ImageComboBoxItem(object value, string description) { Value = value; Description = description; }
    }

    public class RadioGroupItem : EditorItem
    {
        bool enabled = true;

        public RadioGroupItem(object value, string description) { Value = value; Description = description; }

        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
    }

    public class EditorItemCollection<T> : Collection<T> where T : EditorItem
    {
        internal event EventHandler Changed;

        public void AddRange(T[] items) { foreach (T item in items) Add(item); }

        /// <summary>Index of the first item with that Value, or -1.</summary>
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(this[i].Value, value)) return i;
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Changed += OnChanged;
            base.InsertItem(index, item);
            OnChanged(this, EventArgs.Empty);
        }

        void OnChanged(object sender, EventArgs e) => Changed?.Invoke(this, e);
    }

    public class ImageComboBoxItemCollection : EditorItemCollection<ImageComboBoxItem>
    {
        /// <summary>One item per member of the enum, in declaration order.</summary>
        public void AddEnum(Type enumType)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                Add(new ImageComboBoxItem(field.GetValue(null), field.Name));
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
