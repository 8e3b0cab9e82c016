/*
 * Demonstrates the dialog base classes: each button builds a content control, wraps it in a
 * BaseView and shows it modally with this window as owner.
 */
namespace WpfUtils.Example
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using WpfUtils.Windows.BaseViewModels.Dialogs;
    using WpfUtils.Windows.BaseViews;
    using WpfUtils.Windows.BaseViews.Dialogs;

    public partial class MainWindow
    {
        public MainWindow()
        {
            this.InitializeComponent();
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            var text_box = new TextBox();
            // The binding names no source, so it reads Text from the DataContext the text box
            // inherits; PropertyChanged writes each keystroke back immediately.
            text_box.SetBinding(TextBox.TextProperty, new Binding("Text") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

            var view_model = new TextEditorViewModel { Text = this.EditedTextBlock.Text };
            var dialog = new BaseEditorDialogView(new BaseView { Content = text_box, Width = 300, Height = 60 })
            {
                DataContext = view_model,
                Owner = this,
            };

            // ShowDialog returns a nullable bool, and the edited text is copied back only on true,
            // so closing any other way keeps the old text.
            if (dialog.ShowDialog() == true)
                this.EditedTextBlock.Text = view_model.Text;
        }

        private void OnSelectClick(object sender, RoutedEventArgs e)
        {
            var list_box = new ListBox { ItemsSource = new[] { "Первый", "Второй", "Третий" } };

            new BaseSelectDialogView(new BaseView { Content = list_box, Width = 300, Height = 150 }) { Owner = this }.ShowDialog();
        }
    } // class

    public class TextEditorViewModel : BaseEditorDialogViewModel
    {
        public string Text { get; set; }
    } // class
}
