using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace ObneVel
{
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RelayCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A null canExecute means the command can always run.
        /// </summary>
        public RelayCommand(Action<object> execute, [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "For common usage, nullのときはすべて動作させる。")] Predicate<object> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
            this.CanExecuteChanged = null;
        }

        /// <summary>
        /// After this call, Execute throws because the action is gone, while CanExecute returns
        /// true.
        /// </summary>
        public void Dispose()
        {
            this.canExecute = null;
            this.execute = null;
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            // Nothing is raised when no handler is attached.
            if (this.CanExecuteChanged != null)
                this.CanExecuteChanged(this, EventArgs.Empty);
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }

        #endregion ICommand Members

        private Action<object> execute;
        private Predicate<object> canExecute;
    }
}
