/*
 * Builds a tree of named groups. Each node is an observable collection of child nodes and also has
 * a separate Children property, which starts null and is independent of the node's own items.
 */
using System.Collections.ObjectModel;
using System.Windows;
using DXFCK.Model;

namespace DXFCK.Model
{
  /// <summary>
  /// Specファイル内に登録されたSections情報を木構造にするためのクラス
  /// </summary>
  public class SpecGroup : ObservableCollection<SpecGroup>
  {
    public SpecGroup() : base()
    {

    }

    public SpecGroup(string groupName) : this()
    {
      this.Name = groupName;
    }

    public string Name { get; set; }

    public SpecGroup Children { get; set; }
  }
}
