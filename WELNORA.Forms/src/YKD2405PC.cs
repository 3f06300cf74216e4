using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Module;
using WELNORA.Models;

namespace WELNORA.Forms
{
    /// <summary>
    /// Reuses the SSD2505PC screen layout unchanged; only the I/O panel identifier differs.
    /// </summary>
    class YKD2405PC : SSD2505PC
    {
        public YKD2405PC()
        {
            if (PublicInfo.BUS1Type == "YKD2405PC"
                || PublicInfo.BUS1Type == "YKD2608PC")
            {
                // Renaming happens after the base constructor has built the panel.
                ioConfigModule_PC1.Name = "ioConfigModule_PC2";
            }
        }

        /// <summary>
        /// The Name stays SSD2505PC (the CAN link and the shared rows go by it), so the title is
        /// taken again from this window's own row.
        /// </summary>
        public override void LanguageChanged()
        {
            base.LanguageChanged();
            Text = PublicInfo.GetLanguageText(GetType().Name) + DriverManage.Driver.Infos[Tag.ToString()].SoftwareNo;
        }
    }
}
