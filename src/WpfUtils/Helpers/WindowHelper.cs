/*
 * Extension that makes a window close when Escape is pressed, marking that key event handled
 * first.
 */
namespace WpfUtils.Helpers
{
    using System.Windows;
    using System.Windows.Input;

    public static class WindowHelper
    {
        public static void CloseWindowByEscape(this Window window)
        {
            window.KeyDown += (sender, e) =>
            {
                if (e.Key != Key.Escape)
                    return;

                e.Handled = true;
                window.Close();
            };
        }
    } // class
}
