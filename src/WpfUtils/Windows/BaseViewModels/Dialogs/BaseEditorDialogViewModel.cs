/*
 * Base view model for editor dialogs whose OkCommand accepts the dialog.
 */
namespace WpfUtils.Windows.BaseViewModels.Dialogs
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    public class BaseEditorDialogViewModel
    {
        public BaseEditorDialogViewModel()
        {
            this.OkCommand = new RelayCommand(this.Ok);
        }

        public ICommand OkCommand { get; }

        // Подтверждение: закрыть окно, показывающее эту модель, с результатом true
        private void Ok()
        {
            // Finds the open window whose DataContext is this exact instance, and First throws if
            // none matches; setting DialogResult then closes that modal window and makes
            // ShowDialog return true.
            var window = Application.Current.Windows.OfType<Window>().First(item => item.DataContext == this);
            window.DialogResult = true;
        }
    } // class
}
