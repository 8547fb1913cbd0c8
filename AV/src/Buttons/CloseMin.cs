/*
 * The transparent minimize/close hot-spot of the pages and popups: the same control as
 * CloseMinHelp under the name their designers use.
 */
namespace AV.Buttons
{
    public class CloseMin : CloseMinHelp
    {
    }
}
