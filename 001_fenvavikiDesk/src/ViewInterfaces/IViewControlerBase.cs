using System.Windows.Forms;

namespace fenvavik.ViewInterfaces
{
    /// <summary>
    /// A controller that owns one view of the iDesk program.
    /// </summary>
    public interface IViewControlerBase
    {
        ContainerControl Control { get; }
        void Show();
        void Hide();
        bool Visible { get; }
    }
}
