// Stand-in for the DevExpress skins (DevExpress.LookAndFeel, DevExpress.Skins): written for the program's skin
// chooser. A skin here is a named colour for the windows: choosing one recolours every open XtraForm.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        internal SkinContainer(string name, Color color) { SkinName = name; Color = color; }
        public string SkinName { get; private set; }
        internal Color Color { get; private set; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>
        /// Only these five skins exist here, each a single back colour, while DevExpress skins
        /// paint every part of their controls.
        /// </summary>
        public List<SkinContainer> Skins { get; } = new List<SkinContainer>
        {
            new SkinContainer("Classic", SystemColors.Control), new SkinContainer("Sand", Color.FromArgb(236, 226, 204)),
            new SkinContainer("Sky", Color.FromArgb(214, 228, 245)), new SkinContainer("Mint", Color.FromArgb(214, 240, 222)),
            new SkinContainer("Slate", Color.FromArgb(190, 196, 204))
        };
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private readonly List<WeakReference> forms = new List<WeakReference>();
        private string skinName = "Classic";

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get { return skinName; } }

        public void SetSkinStyle(string name)
        {
            if (Skins.SkinManager.Default.Skins.Find(s => s.SkinName == name) == null) return;
            skinName = name;
            forms.RemoveAll(w => !w.IsAlive);
            foreach (WeakReference w in forms) Apply(w.Target as Control);
        }

        internal void Register(Control form)
        {
            forms.Add(new WeakReference(form));
            if (skinName != "Classic") Apply(form);
        }

        private void Apply(Control form)
        {
            if (form == null || form.IsDisposed) return;
            form.BackColor = Skins.SkinManager.Default.Skins.Find(s => s.SkinName == skinName).Color;
        }
    }
}
