/*
 * Window without logic of its own; closing it makes its owner visible again.
 */
using System.Windows;

namespace DXFCK.Views
{
  /// <summary>
  /// 接続チェック画面(チェック処理はまだない)
  /// </summary>
  public partial class ConnectChcekWindow : Window
  {
    public ConnectChcekWindow()
    {
      InitializeComponent();
      Closed += (s, e) => { if (Owner != null) Owner.Visibility = Visibility.Visible; };
    }
  }
}
