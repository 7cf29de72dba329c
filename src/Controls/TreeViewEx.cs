/*
 * A TreeView that copies its selected item into a dependency property, so a view model can bind to
 * the selection. The constructor subscribes to SelectedItemChanged, and the handler writes each
 * new non-null selection into BindableSelectedItem. The copy goes one way only: the property
 * metadata has no change callback, so setting BindableSelectedItem from a binding does not select
 * a node.
 */
using System.Windows;
using System.Windows.Controls;

namespace DXFCK.Controls
{
  /// <summary>
  /// 選択項目をバインド可能にしたTreeView
  /// </summary>
  public class TreeViewEx : TreeView
  {
    /// <summary>
    ///     バインド可能なSelectedItemプロパティ
    /// </summary>
    public object BindableSelectedItem
    {
      get { return GetValue(BindableSelectedItemProperty); }
      set { this.SetValue(BindableSelectedItemProperty, value); }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public TreeViewEx()
    {
      this.SelectedItemChanged += OnSelectedItemChanged;
    }

    /// <summary>
    /// SelectedItemChanged Event
    /// BindableSelectedItemプロパティを変更する
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event Args</param>
    protected virtual void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      // When the selection becomes null, the property keeps the last selected item instead of
      // being cleared.
      if (this.SelectedItem == null) { return; }

      // SetValue on the registered property raises the change that bound targets listen for.
      this.SetValue(TreeViewEx.BindableSelectedItemProperty, SelectedItem);
    }

    #region Dependency Proeprties

    /// <summary>
    ///     BindableSelectedItemプロパティのDependencyProperty
    /// </summary>
    public static readonly DependencyProperty BindableSelectedItemProperty =
      DependencyProperty.Register("BindableSelectedItem", typeof(object), typeof(TreeViewEx), new UIPropertyMetadata(null));

    #endregion // Dependency Proeprties

  }
}
