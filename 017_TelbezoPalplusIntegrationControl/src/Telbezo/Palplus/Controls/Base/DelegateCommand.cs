/*
 * Implements ICommand by passing Execute to a required delegate, which also gets the command
 * itself, and CanExecute to an optional predicate. CanExecuteChanged subscribers are attached to
 * CommandManager.RequerySuggested, so WPF asks CanExecute again on its own input events, and the
 * command never raises the event itself. The generic form casts the parameter to T, while the
 * second form passes it on as it is.
 */
namespace Telbezo.Palplus.Controls.Base
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that hands itself and the command parameter to a delegate; CanExecute is asked of the second
    /// delegate and re-polled when WPF's CommandManager suggests it.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<DelegateCommand<T>, T> execute;
        private readonly Func<T, bool> canExecute;

        public DelegateCommand(Action<DelegateCommand<T>, T> execute, Func<T, bool> canExecute)
        {
            // Only execute is required; a null canExecute is allowed and means the command can
            // always run.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go straight to the static RequerySuggested event, so each subscriber is
            // told on every requery, for any command.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // The parameter is cast to T before the predicate is asked, so a parameter of another
            // type throws InvalidCastException here and in Execute.
            return this.canExecute == null || this.canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            // The command passes itself so the delegate can reach the command it was called
            // through.
            this.execute(this, (T)parameter);
        }
    }

    /// <summary>
    /// A <see cref="DelegateCommand{T}"/> over an untyped parameter.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<DelegateCommand, object> execute;
        private readonly Func<object, bool> canExecute;

        public DelegateCommand(Action<DelegateCommand, object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // Same rule as the generic form: without a predicate the answer is always true, and
            // the parameter is not cast.
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.execute(this, parameter);
        }
    }
}
