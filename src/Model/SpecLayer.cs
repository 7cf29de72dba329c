using System;
using System.Collections.ObjectModel;

namespace DXFCK.Model
{
  /// <summary>
  /// Specファイルの規約を「Layer」ごとに分かりやすくまとめたクラス
  /// </summary>
  public class SpecLayer
  {
    /// <summary>
    /// レイヤー名を格納したプロパティ
    /// </summary>
    public string Layer { get; private set; }

    /// <summary>
    /// レイヤーに紐づく規約情報を格納したプロパティ 
    /// </summary>
    public ObservableCollection<SpecContentElement> Items { get; private set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="layer">レイヤー名</param>
    /// <param name="items">規約リスト</param>
    public SpecLayer(string layer, ObservableCollection<SpecContentElement> items)
    {
      // The layer name is upper-cased for display and matching, while Items is kept as passed and
      // shared with the caller.
      this.Layer = layer.ToUpper();
      this.Items = items;
    }

    /// <summary>
    /// toString()メソッドをオーバーライド
    /// </summary>
    /// <returns>「Layer」名を返す</returns>
    public override string ToString()
    {
      return this.Layer;
    }
  }
}
