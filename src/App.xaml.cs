using System.Windows;

namespace DXFCK
{
  /// <summary>
  /// アプリケーション: 起動時にSplashWindowを開く
  /// </summary>
  public partial class App : Application
  {
  }
}
