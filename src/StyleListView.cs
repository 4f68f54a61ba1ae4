/*
 * Enables double-buffered painting done entirely in WM_PAINT, which reduces flicker when the list
 * redraws.
 */
using System.Windows.Forms;

namespace LanleLia
{
    public class StyleListView : ListView
    {
        public StyleListView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer |ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
