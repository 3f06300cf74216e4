/*
 * Adapts the BUS1Select form in its constructor, relabelling five radio buttons with short model
 * codes and hiding several others, so this variant shows a smaller option set.
 */
using WELNORA.Forms;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    public class BUS1Select_Neutral : BUS1Select
    {
        public BUS1Select_Neutral()
        {
            rbYKD2204PR.Text = "D2204PR";
            rbYKD2405PR.Text = "D2405PR";
            rbYKD2608PR.Text = "D2608PR";
            rbSSD2505PR.Text = "S2505PR";
            rbSSD2608PR.Text = "S2608PR";
            
            rbSSD2505PC.Visible = false;
            rbYKD2405PE.Visible = false;
            rbSSD2505PC.Visible = false;
            rbYSS57_C.Visible = false;
        }
    }
}
