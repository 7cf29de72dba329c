/*
 * Turns the version identifiers found in DXF files into readable release names through one shared
 * static table. The table is built on the first read of Dic and reused after that.
 */
using System.Collections.Generic;

namespace DXFCK.DXF
{
  /// <summary>
  /// DXFバージョンIDに対応したバージョン名を持つクラス
  /// DXFファイルに含まれるバージョンからバージョン名を返す
  /// AutoCAD Drawing Interchange Format(解説1)
  /// https://helpx.adobe.com/jp/creative-cloud/capture/file-formats-and-spatial-data/supported-file-formats.html
  /// </summary>
  public class DXFVer
  {
    /// <summary>
    /// DXFファイルバージョンによる対応表
    /// </summary>
    private static Dictionary<string, string> _dic;
    public static Dictionary<string, string> Dic
    {
      get
      {
        // Only the first read fills the table. Later reads return the same instance, so a change
        // any caller makes to it is seen by every later caller.
        if (_dic == null)
        {
          _dic = new Dictionary<string, string>();
          // Keys use the default case-sensitive comparer, so "ac1015" does not match "AC1015".
          _dic.Add("MC0.0", "DWG Release 1.1");
          _dic.Add("AC1.2", "DWG Release 1.2");
          _dic.Add("AC1.4", "DWG Release 1.4");
          _dic.Add("AC1.50", "DWG Release 2.0");
          _dic.Add("AC2.10", "DWG Release 2.10");
          _dic.Add("AC1002", "DWG Release 2.5");
          _dic.Add("AC1003", "DWG Release 2.6");
          _dic.Add("AC1004", "DWG Release 9");
          _dic.Add("AC1006", "DWG Release 10");
          _dic.Add("AC1009", "DWG Release 11 / 12(LT R1 / R2)");
          _dic.Add("AC1012", "DWG Release 13(LT95)");
          _dic.Add("AC1014", "DWG Release 14, 14.01(LT97 / LT98)");
          _dic.Add("AC1015", "DWG AutoCAD 2000 / 2000i / 2002");
          _dic.Add("AC1018", "DWG AutoCAD 2004 / 2005 / 2006");
          _dic.Add("AC1021", "DWG AutoCAD 2007 / 2008 / 2009");
          _dic.Add("AC1024", "DWG AutoCAD 2010 / 2011 / 2012");
					_dic.Add("AC1027", "DWG AutoCAD 2013 / 2014 / 2015 / 2016 / 2017");
          _dic.Add("AC1032", "DWG AutoCAD 2018 / 2019 / 2020");
        }
        // Looking up an identifier that is not listed, such as "AC1040", with the indexer throws
        // KeyNotFoundException. TryGetValue returns false instead.
        return _dic;
      }
    }
  }
}
