/*
 * Exercises SpesifyCheckWindowViewModel: removing drawings and what becomes selected, how
 * IsChecking and the stop command switch the other commands, and how setting LogFolder persists it
 * and, together with SpecFile, enables adding drawings. Because the tests change Settings.Default,
 * Dispose restores and saves the log folder after each test.
 */
using System;
using System.IO;
using DXFCK.Model;
using DXFCK.Properties;
using DXFCK.ViewModels;
using Xunit;

namespace DXFCK.Tests
{
  public class SpesifyCheckWindowViewModelTests : IDisposable
  {
    /// <summary>
    /// xUnit makes a new class instance for each test, so this captures the folder before every
    /// test.
    /// </summary>
    private readonly string _savedLogFolder = Settings.Default.LogFolder;

    public void Dispose()
    {
      Settings.Default.LogFolder = _savedLogFolder;
      // Save is needed because setting LogFolder on the view model writes it to storage.
      Settings.Default.Save();
    }

    [Fact]
    public void RemovingTheChosenDrawingSelectsTheFirstLeft()
    {
      var vm = new SpesifyCheckWindowViewModel();
      var a = new DxfTarget { FileName = "a.dxf" };
      var b = new DxfTarget { FileName = "b.dxf" };
      var c = new DxfTarget { FileName = "c.dxf" };
      vm.DxfList.Add(a);
      vm.DxfList.Add(b);
      vm.DxfList.Add(c);
      // The middle item is chosen so the test can show the selection goes to the first remaining
      // item, not a neighbour.
      vm.SelectedDxf = b;

      vm.RemoveDxfCommand.Execute();
      Assert.Equal(new[] { a, c }, vm.DxfList);
      Assert.Same(a, vm.SelectedDxf);

      vm.RemoveDxfAllCommand.Execute();
      Assert.Empty(vm.DxfList);
    }

    [Fact]
    public void WhileCheckingOnlyStopIsOn()
    {
      var vm = new SpesifyCheckWindowViewModel();
      // A log folder, rule file and selection are set so the disabled commands below are off only
      // because of IsChecking, and can all turn on again after stop.
      vm.LogFolder = Path.GetTempPath();
      vm.SpecFile = "rules.spc";
      vm.DxfList.Add(new DxfTarget());
      vm.SelectedDxf = vm.DxfList[0];
      var commands = new[]
      {
        vm.CheckStartCommand, vm.ShowAddDxfCommand, vm.RemoveDxfCommand, vm.RemoveDxfAllCommand,
        vm.ShowOptionCommand, vm.ShowSpecificationCommand, vm.SetLogFolderCommand,
        vm.OpenLogFolderCommand, vm.CloseCommand
      };

      vm.IsChecking = true;
      Assert.All(commands, x => Assert.False(x.CanExecute()));
      Assert.True(vm.StopCommand.CanExecute());

      // Running stop leaves checking, so every listed command turns back on and stop itself turns
      // off.
      vm.StopCommand.Execute();
      Assert.All(commands, x => Assert.True(x.CanExecute()));
      Assert.False(vm.StopCommand.CanExecute());
    }

    [Fact]
    public void LogFolderIsSavedAndAddingDrawingsNeedsItAndARuleFile()
    {
      var vm = new SpesifyCheckWindowViewModel();
      vm.SpecFile = "rules.spc";
      Assert.False(vm.ShowAddDxfCommand.CanExecute());

      var folder = Path.Combine(Path.GetTempPath(), "dxfck-log");
      vm.LogFolder = folder;
      // Reload discards in-memory values, so the match below shows the setter saved the folder.
      Settings.Default.Reload();
      Assert.Equal(folder, Settings.Default.LogFolder);
      // Saving keeps the settings that still hold their defaults.
      Assert.Equal(Option.Instance.DefaultErrorMessageList[2].Message, Settings.Default.e_message02_FontFile);
      Assert.True(vm.ShowAddDxfCommand.CanExecute());

      // Clearing the rule file disables adding drawings again even with a log folder set.
      vm.SpecFile = null;
      Assert.False(vm.ShowAddDxfCommand.CanExecute());
    }
  }
}
