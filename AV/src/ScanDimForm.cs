/*
 * The dark overlay the scan page lays over the main window while its cancel question is open. It
 * is the plain DimForm over the main form; the caller makes the main form its owner, so it stays
 * above the window and below the question.
 */
namespace AV
{
    public class ScanDimForm : DimForm
    {
        public ScanDimForm(BaseForm baseFrm) : base(baseFrm)
        {
        }
    }
}
