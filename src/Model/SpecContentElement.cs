/*
 * Holds one spec rule split into up to four positional fields plus a free-text memo, and prints
 * them joined with commas.
 */
using System;

namespace DXFCK.Model
{
  /// <summary>
  /// Spec規約の情報を表したクラス
  /// </summary>
  public class SpecContentElement
  {
    /// <summary>
    /// Spec規約[HEADER]情報プロパティ
    /// </summary>
    public string Header { get; private set; }
    /// <summary>
    /// Spec規約[TYPE]情報プロパティ
    /// </summary>
    public string TypeName { get; private set; }
    /// <summary>
    /// Spec規約[WIDTH,HEIGHT]情報プロパティ
    /// </summary>
    public string WidthHeight { get; private set; }
    /// <summary>
    /// Spec規約[COLOR]情報プロパティ
    /// </summary>
    public string Color { get; private set; }
    /// <summary>
    /// Spec規約[COMMENT]情報プロパティ
    /// </summary>
    public string Memo { get; private set; }
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="elems">パラメータ引数リスト</param>
    /// <param name="memo">コメント文</param>
    public SpecContentElement(string[] elems, string memo)
    {
      // Positions the rule does not supply read as empty strings rather than null.
      this.Header = "";
      this.TypeName = "";
      this.WidthHeight = "";
      this.Color = "";
      this.Memo = memo;

      // Entries past the fourth are ignored, so a fifth entry "X" in the array is dropped.
      for (int i = 0; i < elems.Length; i++)
      {
        switch (i)
        {
          case 0:
            // Only the header is lowercased, so "TEXT" becomes "text". The other fields keep their
            // case.
            this.Header = elems[i].ToLower();
            break;
          case 1:
            this.TypeName = elems[i];
            break;
          case 2:
            this.WidthHeight = elems[i];
            break;
          case 3:
            this.Color = elems[i];
            break;
        }
      }
    }
    /// <summary>
    /// toString()メソッドをオーバーライド
    /// </summary>
    /// <returns>「Spec規約情報」を返す</returns>
    public override string ToString()
    {
      // For instance, "text, STR, 10, 7, note". Empty fields still print their separators, as in
      // "text, , , , ".
      return this.Header + ", " + this.TypeName + ", " + this.WidthHeight + ", " + this.Color + ", " + this.Memo;
    }
  }
}
