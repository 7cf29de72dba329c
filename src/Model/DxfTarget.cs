/*
 * Carries the settings for checking one DXF file against a section of a spec file, together with
 * where the log goes. It has no logic.
 */
namespace DXFCK.Model
{
  public class DxfTarget
  {
    /// <summary>
    /// Every property stays null until the caller sets it.
    /// </summary>
    public DxfTarget()
    {

    }
    /// <summary>DXFファイルパス(※変更可)</summary>
    public string TargetFilePath { get; set; }
    /// <summary>ワークシート上のファイル名</summary>
    public string FileName { get; set; }
    /// <summary>チェック規約</summary>
    public string Rule { get; set; }
    /// <summary>使用するSpecファイルパス</summary>
    public string SpecFilePath { get; set; }
    /// <summary>使用するセクション名</summary>
    public string Section { get; set; }
    /// <summary>ログファイルパス(※変更可)</summary>
    public string LogFilePath { get; set; }
  }
}
