/*
 * Lets a type expose its WPF Window through a settable View property.
 */
using System.Windows;

namespace DXFCK.Views
{
  /// <summary>
  /// View(Window)型であることを明示するためのインターフェイス  
  /// </summary>
  interface IView
  {
    Window View { get; set; }
  }
}
