/*
 * Spec-check window whose view model does the work; Loaded starts its load command.
 */
using System.Windows;
using DXFCK.ViewModels;

namespace DXFCK.Views
{
  /// <summary>
  /// 仕様チェック画面: 検査規則、ログフォルダ、検査対象図面の指定と検査の実行
  /// </summary>
  public partial class SpesifyCheckWindow : Window
  {
    public SpesifyCheckWindow()
    {
      InitializeComponent();
      // CloseAction hands Close to the view model so it can end the window itself.
      var vm = new SpesifyCheckWindowViewModel { CloseAction = Close };
      DataContext = vm;
      Loaded += (s, e) => vm.LoadedCommand.Execute();
      // 起動画面は表示中に隠されるので、閉じたら戻す
      Closed += (s, e) => { if (Owner != null) Owner.Visibility = Visibility.Visible; };
    }
  }
}
