// Stand-in for the NuGet package Microsoft.Xaml.Behaviors.Wpf, which the registry here does not serve.
// It holds only the members that Miminote calls, under the package's own names.
using System;
using System.Windows.Input;

namespace Microsoft.Xaml.Behaviors.Core
{
    /// <summary>
    /// A command that can always run, and runs its action with the command parameter.
    /// </summary>
    public sealed class ActionCommand : ICommand
    {
        private readonly Action<object> _action;

        public ActionCommand(Action<object> action)
        {
            _action = action;
        }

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
            _action(parameter);
        }
    }
}
