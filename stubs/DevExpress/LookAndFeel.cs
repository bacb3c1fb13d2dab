// Stand-in for DevExpress (DevExpress.LookAndFeel, DevExpress.Skins): holds the chosen look and
// a few named skins as plain sets of colours. Skins are not painted onto the controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DevExpress.LookAndFeel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat = 0, UltraFlat = 1, Style3D = 2, Office2003 = 3, Skin = 4 }

    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public string SkinName { get; set; } = "Blue";
        public bool UseWindowsXPTheme { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;

        /// <summary>WindowsXP while the Windows theme is used, else the style.</summary>
        public ActiveLookAndFeelStyle ActiveStyle =>
            UseWindowsXPTheme ? ActiveLookAndFeelStyle.WindowsXP : (ActiveLookAndFeelStyle)Enum.Parse(typeof(ActiveLookAndFeelStyle), Style.ToString());

        /// <summary>The skin in use: the chosen one when it exists, else the first.</summary>
        public string ActiveSkinName => (DevExpress.Skins.SkinManager.Default.Skins[SkinName] ?? DevExpress.Skins.SkinManager.Default.Skins[0]).SkinName;

        public void SetSkinStyle(string skinName) => SetStyle(LookAndFeelStyle.Skin, false, UseDefaultLookAndFeel, skinName);

        public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel, string skinName)
        {
            Style = style;
            UseWindowsXPTheme = useWindowsXPTheme;
            UseDefaultLookAndFeel = useDefaultLookAndFeel;
            SkinName = skinName;
        }
    }
}

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>
        /// Only three skins exist in this stub, each just a handful of colours, whereas DevExpress
        /// registers many more skins with painted elements.
        /// </summary>
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection(new[]
        {
            new SkinContainer("Black", Color.White, Color.FromArgb(64, 64, 64), Color.White, Color.Black, Color.Black, Color.Orange, Color.FromArgb(32, 32, 32), Color.Gray),
            new SkinContainer("Blue", Color.Black, Color.FromArgb(200, 215, 235), Color.Black, Color.White, Color.White, Color.RoyalBlue, Color.FromArgb(190, 210, 240), Color.SteelBlue),
            new SkinContainer("Silver", Color.Black, Color.Gainsboro, Color.Black, Color.White, Color.White, Color.DimGray, Color.Silver, Color.Empty),
        });
    }

    public class SkinContainerCollection : ReadOnlyCollection<SkinContainer>
    {
        public SkinContainerCollection(IList<SkinContainer> skins) : base(skins) { }

        /// <summary>The skin of that name, or null.</summary>
        public SkinContainer this[string name] => this.FirstOrDefault(s => s.SkinName == name);
    }

    public class SkinContainer
    {
        public SkinContainer(string name, Color controlText, Color readOnly, Color windowText, Color window,
            Color highlightText, Color highlight, Color control, Color textBorder)
        {
            SkinName = name;
            CommonSkin = new Skin(textBorder);
            CommonSkin.Colors.Add(CommonColors.ControlText, controlText);
            CommonSkin.Colors.Add(CommonColors.ReadOnly, readOnly);
            CommonSkin.Colors.Add(CommonColors.WindowText, windowText);
            CommonSkin.Colors.Add(CommonColors.Window, window);
            CommonSkin.Colors.Add(CommonColors.HighligthText, highlightText);
            CommonSkin.Colors.Add(CommonColors.Highlight, highlight);
            CommonSkin.Colors.Add(CommonColors.Control, control);
        }

        public string SkinName { get; }
        public Skin CommonSkin { get; }
    }

    public class Skin
    {
        readonly SkinElement textBorder;

        public Skin(Color textBorder) { this.textBorder = new SkinElement(textBorder); }

        public SkinColors Colors { get; } = new SkinColors();

        /// <summary>An element of the skin; only the text border is held.</summary>
        public SkinElement this[string elementName] => elementName == CommonSkins.SkinTextBorder ? textBorder : new SkinElement(Color.Empty);
    }

    public class SkinColors : Dictionary<string, Color>
    {
        public new Color this[string name] => TryGetValue(name, out Color color) ? color : Color.Empty;
    }

    public class SkinElement
    {
        public SkinElement(Color border) { Border = new SkinBorder(border); }
        public SkinBorder Border { get; }
    }

    public class SkinBorder
    {
        public SkinBorder(Color all) { All = all; }
        public Color All { get; }
    }

    public static class CommonSkins
    {
        public const string SkinTextBorder = "TextBorder";

        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.Skins[lookAndFeel.ActiveSkinName].CommonSkin;
    }

    public static class CommonColors
    {
        public const string ControlText = "ControlText";
        public const string ReadOnly = "ReadOnly";
        public const string WindowText = "WindowText";
        public const string Window = "Window";
        public const string HighligthText = "HighligthText";
        public const string Highlight = "Highlight";
        public const string Control = "Control";
    }
}
