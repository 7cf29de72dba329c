// Stands in for Prism.Core's DelegateCommand, which no registry here serves.
using System;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
  public class DelegateCommand : ICommand
  {
    private readonly Action _execute;
    private readonly Func<bool> _canExecute;
    /// <summary>
    /// The context of the thread that made the command (the UI thread), so that a change raised
    /// from a worker thread reaches the bound controls on their own thread.
    /// </summary>
    private readonly SynchronizationContext _context = SynchronizationContext.Current;

    public DelegateCommand(Action execute) : this(execute, () => true) { }

    public DelegateCommand(Action execute, Func<bool> canExecute)
    {
      _execute = execute ?? throw new ArgumentNullException(nameof(execute));
      _canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
    }

    public event EventHandler CanExecuteChanged;

    public void Execute() { _execute(); }

    public bool CanExecute() { return _canExecute(); }

    public void RaiseCanExecuteChanged()
    {
      var handler = CanExecuteChanged;
      if (handler == null) return;
      if (_context != null && _context != SynchronizationContext.Current)
      {
        _context.Post(_ => handler(this, EventArgs.Empty), null);
      }
      else
      {
        handler(this, EventArgs.Empty);
      }
    }

    void ICommand.Execute(object parameter) { Execute(); }

    bool ICommand.CanExecute(object parameter) { return CanExecute(); }
  }
}
