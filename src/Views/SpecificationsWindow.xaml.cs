/*
 * Spec-selection dialog over its view model: Loaded runs the view model's load command, two
 * callbacks end the dialog, and the properties read the view model's results after it closes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using DXFCK.Model;
using DXFCK.ViewModels;

namespace DXFCK.Views
{
  /// <summary>
  /// 検査規則の選択ダイアログ: Selectでtrue、Cancelでfalseを返す
  /// </summary>
  public partial class SpecificationsWindow : Window
  {
    private readonly SpecificationsWindowViewModel _vm = new SpecificationsWindowViewModel();

    public SpecificationsWindow()
    {
      InitializeComponent();
      // Setting DialogResult closes the window; it works only when the window was opened through
      // ShowDialog.
      _vm.SelectedSpecAction = () => DialogResult = true;
      _vm.NoneSelectedSpecAction = () => DialogResult = false;
      DataContext = _vm;
      Loaded += (s, e) => _vm.LoadedCommand.Execute();
    }

    public SpecificationsWindow(string specFile, string selectedSpec) : this()
    {
      // Assigned before Loaded fires, so the load command already sees both values.
      _vm.SpecFile = specFile;
      _vm.SelectedSpec = selectedSpec;
    }

    public string SpecFile { get { return _vm.SpecFile; } }
    public ObservableCollection<string> SpecList { get { return _vm.SpecList; } }
    public string SelectedSpec { get { return _vm.SelectedSpec; } }
    public ObservableCollection<SpecLayer> SpecLayerList { get { return _vm.SpecLayerList; } }
  }
}
