using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;

namespace Talbenor.CommonUI.Skin
{
    /// <summary>
    /// Adds a skin chooser to a bar: a sub-menu with one item per skin; choosing one restyles the
    /// windows.
    /// </summary>
    public class SkinMenu
    {
        public SkinMenu(Bar bar)
        {
            BarSubItem skins = new BarSubItem();
            skins.Caption = "Skins";
            skins.Manager = bar.Manager;
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                BarButtonItem item = new BarButtonItem();
                item.Caption = skin.SkinName;
                item.Manager = bar.Manager;
                item.ItemClick += delegate(object sender, ItemClickEventArgs e) { UserLookAndFeel.Default.SetSkinStyle(e.Item.Caption); };
                skins.AddItem(item);
            }
            bar.AddItem(skins);
        }
    }
}
