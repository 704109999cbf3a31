using System.Windows.Forms;

namespace Belrilor.CodeIsolators.Gui
{
    /// <summary>
    /// Thin seam over a form shown as a dialog.
    /// </summary>
    public interface IDialog
    {
        void Show();

        void Show(IWin32Window owner);

        DialogResult ShowDialog();

        DialogResult ShowDialog(IWin32Window owner);
    }
}
