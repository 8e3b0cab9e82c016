/*
 * ICommand that runs a parameterless action and can always execute.
 */
namespace WpfUtils.Windows.BaseViewModels
{
    using System;
    using System.Windows.Input;

    public class RelayCommand : ICommand
    {
        private readonly Action execute;

        public RelayCommand(Action execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// The accessors are empty because CanExecute never changes, so subscribers are neither
        /// stored nor notified.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The command parameter is ignored.
            this.execute();
        }
    } // class
}
