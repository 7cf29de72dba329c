/*
 * Start window whose view model runs its load command on Loaded.
 */
using System.Windows;
using DXFCK.ViewModels;

namespace DXFCK.Views
{
  /// <summary>
  /// 起動画面: 対応CAD、点検者の選択、各チェックの起動
  /// </summary>
  public partial class SplashWindow : Window
  {
    public SplashWindow()
    {
      InitializeComponent();
      // View gives the view model this window itself.
      var vm = new SplashWindowViewModel { View = this };
      DataContext = vm;
      Loaded += (s, e) => vm.LoadedCommand.Execute();
    }
  }
}
