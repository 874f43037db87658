/*
 * Derives from the Forms Button and adds no members, so it behaves as a Button.
 */
using Xamarin.Forms;

namespace TalleVio.RenderControls
{
    public class ButtonForm : Button
    {
    }
}
