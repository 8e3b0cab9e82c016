/*
 * Window base class that takes its view model as the DataContext when constructed.
 */
namespace WpfUtils.Windows.BaseViews
{
    using System.Windows;

    public class BaseWindowView : Window
    {
        public BaseWindowView(object view_model)
        {
            this.DataContext = view_model;
        }
    } // class
}
