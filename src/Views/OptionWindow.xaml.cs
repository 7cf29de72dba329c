/*
 * Dialog over the shared Settings.Default; nothing is written until Save.
 */
using System.Windows;
using DXFCK.Properties;

namespace DXFCK.Views
{
  /// <summary>
  /// 検査オプション: OKで保存、Cancel(閉じる)で破棄
  /// </summary>
  public partial class OptionWindow : Window
  {
    public OptionWindow()
    {
      InitializeComponent();
      Closed += (s, e) => { if (DialogResult != true) Settings.Default.Reload(); };
    }

    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
      Settings.Default.Save();
      // Setting DialogResult closes the dialog; Closed then sees true and skips the reload.
      DialogResult = true;
    }
  }
}
