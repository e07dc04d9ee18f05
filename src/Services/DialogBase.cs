/*
 * Shows WPF windows as modal dialogs. ShowDialog picks an owner from the constructor argument,
 * else the active window, else the main window, and centers the dialog on that owner.
 * ActiveWindowGetter maps the native active-window handle back to an open WPF Window.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace WlanWizard.App.Services
{
    public abstract class DialogBase
    {

        /// <summary>
        /// ダイアログの親ウィンドウ
        /// </summary>
        protected Window OwnerWindow { get; }

        /// <summary>
        /// 親ウィンドウを指定するときはコンストラクタで指定する
        /// </summary>
        /// <param name="owner">指定しないときは、アクティブなウィンドウが親になる</param>
        protected DialogBase(Window owner = null)
        {
            this.OwnerWindow = owner;
        }

        /// <summary>
        /// ダイアログの表示
        /// </summary>
        protected bool ShowDialog(Window targetWindow)
        {
            var parentWindow =
                this.OwnerWindow
                ?? ActiveWindowGetter.GetActiveWindow()
                ?? Application.Current.MainWindow;

            if (parentWindow != null && parentWindow.IsLoaded)
            {
                targetWindow.Owner = parentWindow;
            }

            targetWindow.ShowInTaskbar = false;
            targetWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // A null DialogResult, for example from closing the window without setting it, is
            // returned as false.
            return targetWindow.ShowDialog().GetValueOrDefault();
        }


    }

    public class ActiveWindowGetter
    {
        public static Window GetActiveWindow()
        {
            var handle = NativeMethods.GetActiveWindow();
            var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(w => new WindowInteropHelper(w).Handle == handle);
            // A zero handle means no window is active, so the main window is returned; otherwise
            // SingleOrDefault gives null when no open WPF window has that handle.
            return handle == System.IntPtr.Zero ? Application.Current.MainWindow : window;
        }

        private static class NativeMethods
        {
            [DllImport("user32.dll")]
            public extern static System.IntPtr GetActiveWindow();
        }
    }
}
