/*
 * Implements ICommand by running the Action passed to the constructor and ignores the parameter.
 * canExecute is only ever set to true, so CanExecute always returns true, and each Execute raises
 * CanExecuteChanged before running the action.
 */
using System;
using System.Windows.Input;

namespace DalriNo
{
    public class Command : ICommand
    {
        public event EventHandler  CanExecuteChanged;
        private bool canExecute = true;
        private Action execute;

        public Command(Action action)
        {
            execute = action;
        }

        public bool CanExecute(Object parameter)
        {
            return canExecute;
        }
    
        public void Execute(Object parameter)
        {
            changeCanExecute(true);
            execute();
        }

        void changeCanExecute(bool canExecute)
        {
            this.canExecute = canExecute;
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }
    }
}
