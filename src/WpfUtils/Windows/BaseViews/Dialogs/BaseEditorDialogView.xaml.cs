/*
 * Hosts a child view inside an editor dialog. The window takes over the child's size, minimum and
 * maximum, adding the button row to each height, and then lets the child stretch to fill the
 * content grid. CloseWindowByEscape is called in the constructor. Pressing Enter runs the view
 * model's OkCommand when it can execute, and the OK button gets keyboard focus once the window has
 * loaded.
 */
namespace WpfUtils.Windows.BaseViews.Dialogs
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Helpers; 
    using WpfUtils.Windows.BaseViewModels.Dialogs;

    public partial class BaseEditorDialogView
    {
        public BaseEditorDialogView(BaseView child_element) : base(null)
        {
            this.InitializeComponent();

            // Heights include the button row; for example, a child 300 high with a row 40 high
            // gives a window 340 high. The row needs a numeric Height, because an auto (NaN)
            // height makes every sum NaN.
            this.Height = child_element.Height + this.ButtonsStackPanel.Height;
            this.Width = child_element.Width;

            this.MaxHeight = child_element.MaxHeight + this.ButtonsStackPanel.Height;
            this.MaxWidth = child_element.MaxWidth;

            this.MinHeight = child_element.MinHeight + this.ButtonsStackPanel.Height;
            this.MinWidth = child_element.MinWidth;

            //Сброс размеров элемента
            child_element.MinHeight = 0;
            child_element.MinWidth = 0;

            // This reset must come after the copies above, since it erases the values they read.
            // The window now enforces those limits, and the child fills whatever space it gets.
            child_element.Height = double.NaN;
            child_element.Width = double.NaN;

            child_element.MaxHeight = double.PositiveInfinity;
            child_element.MaxWidth = double.PositiveInfinity;

            this.ContentGrid.Children.Add(child_element);

            this.Loaded += this.OnLoaded;

            this.CloseWindowByEscape();

            this.KeyDown += this.OnKeyDown;
        }

        /// <summary>
        /// Only Return is handled, and only when DataContext is a BaseEditorDialogViewModel; the
        /// command runs with a null parameter after CanExecute agrees.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;

            if (!(this.DataContext is BaseEditorDialogViewModel context))
                return;

            if (context.OkCommand.CanExecute(null))
                context.OkCommand.Execute(null);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this.OkButton);
        }
    } 
} 
