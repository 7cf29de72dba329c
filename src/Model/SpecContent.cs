/*
 * Parses a Shift_JIS spec file line by line into sections, layers and rules. A "[Sections]" header
 * collects section names from "Section = " lines. Any other bracketed header starts a parameter
 * section, where "LAYER=" lines open a layer and every other line becomes a SpecContentElement
 * under the current section and layer. The results go into SpecList, which keeps section order,
 * and SpecDic, which maps section to layer to rules. All parsing happens in the constructor, so
 * mode, section and layer exist only there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace DXFCK.Model
{
  /// <summary>
  /// Specファイルの中身を表すクラス
  /// </summary>
  public class SpecContent
  {
    /// <summary>モード設定列挙</summary>
    private enum ReadMode
    {
      /// <summary>なし</summary>
      None,
      /// <summary>セクション設定中</summary>
      Sections,
      /// <summary>パラメータ設定中</summary>
      Params,
    }

    /// <summary>Specファイルのパス</summary>
    public string FilePath { get; private set; }
    /// <summary>セクション情報リスト</summary>
    public ObservableCollection<string> SpecList { get; private set; }
    /// <summary>セッションに登録されているパラメータ</summary>
    public Dictionary<string, Dictionary<string, ObservableCollection<SpecContentElement>>> SpecDic { get; private set; }

    /// <summary>
    /// 引数でもらったファイルの中身を解析して、Sections.txtの内容からセクション情報を取り出す。
    /// </summary>
    public SpecContent(string filePath)
    {
      this.SpecList = new ObservableCollection<string>();
      this.SpecDic = new Dictionary<string, Dictionary<string, ObservableCollection<SpecContentElement>>>();
      // A file that cannot be opened or read ends in the same catch, leaving no sections.
      try
      {
        this.FilePath = filePath;
        using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
        {
          // Mode, section and layer carry over from one line to the next until a header or LAYER
          // line changes them.
          ReadMode mode = ReadMode.None;
          string section = null;
          string layer = null;
          // Peek returns -1 at end of stream, so the loop runs until the last line.
          while (sr.Peek() >= 0)
          {
            var text = sr.ReadLine();
            // This is an exact match with no trimming. "[Sections] " with a trailing space falls
            // to the next branch and becomes a parameter section named "Sections".
            if (text == "[Sections]")
            {
              mode = ReadMode.Sections;
            }
            else if (text.StartsWith("["))
            {
              mode = ReadMode.Params;
              // "[Main] " trims to "[Main]" and then to "Main". The line must begin with '['
              // itself, because StartsWith is tested before any trim.
              section = text.Trim().Trim(new char[] { '[', ']' });
            }
            else if (string.IsNullOrEmpty(text) || text == "\r\n")
            {
              // ReadLine strips line endings, so only empty lines are skipped here.
              // Whitespace-only lines reach the switch.
              continue;
            }
            else
            {
              // Lines before any header leave mode at None, match no case, and are ignored.
              switch (mode)
              {
                case ReadMode.Sections:
                  // Sectionの取り出し
                  if (text.StartsWith("Section = "))
                  {
                    // `Section = "Main"` gives Main. Every double quote is removed, and the text
                    // must use exactly one space on each side of '='.
                    var name = text.Replace("Section = ", "").Replace("\"", "");
                    if (!string.IsNullOrEmpty(name))
                    {
                      // 唯一キーのフルネームを登録する
                      if (!this.SpecDic.ContainsKey(name))
                      {
                        this.SpecList.Add(name);
                        this.SpecDic.Add(name, new Dictionary<string, ObservableCollection<SpecContentElement>>());
                      }
                    }
                  }
                  break;
                // All whitespace is removed, including inside memo text, so "LAYER = Wall" becomes
                // "LAYER=Wall" and a memo "a b" becomes "ab".
                case ReadMode.Params:
                  {
                    // 空白文字を詰めて右辺値規約を構築する
                    var ruleText = Regex.Replace(text, @"[\s\t]+", "");
                    // LAYER行の場合は
                    if (ruleText.ToUpper().StartsWith("LAYER"))
                    {
                      // The "LAYER=" prefix is stripped in any casing.
                      layer = Regex.Replace(ruleText, "LAYER=", "", RegexOptions.IgnoreCase);
                      // A parameter section must have been listed under [Sections] first,
                      // otherwise this lookup throws and the catch below drops the whole file.
                      if (!this.SpecDic[section].ContainsKey(layer))
                      {
                        // Layer keys keep their case after the prefix is stripped, so "LAYER=Wall"
                        // and "layer=WALL" make two keys.
                        this.SpecDic[section].Add(layer, new ObservableCollection<SpecContentElement>());
                      }
                    }
                    else
                    {
                      // 規約を分割する
                      var parts = ruleText.Split(new char[] { '\'' });

                      string[] left = new string[0];
                      if (parts.Length == 1 && ruleText.StartsWith("'"))
                      {
                        left = new string[0];
                      }
                      else if (!ruleText.Contains("'"))
                      {
                        // With no apostrophe, "LINE=CONT,0,1" splits into LINE, CONT, 0 and 1 for
                        // header, type, size and color.
                        left = parts[0].Split(new char[] { '=', ',' });
                        // Emptying parts sends this rule to the branch that gives it an empty
                        // memo.
                        parts = new string[0];
                      }
                      else
                      {
                        // The memo is whatever follows the last apostrophe. "TEXT=STR,10,7'note"
                        // gives left TEXT, STR, 10, 7 and memo "note".
                        left = parts[0].Split(new char[] { '=', ',' });
                      }

                      // 規約の左辺値の結果から「HEADER, TYPE, SIZE, COLOR」の情報を取り出し、
                      // 右辺値の情報を取り出す
                      // DEFPOITNのみ右辺値はcomment型情報なので直接代入する
                      if (ruleText.StartsWith("'"))
                      {
                        // For a line that starts with an apostrophe, left comes from the last
                        // branch as a single empty string, so the element has an empty header and
                        // only a memo.
                        this.SpecDic[section][layer].Add(new SpecContentElement(left, parts[parts.Length - 1]));
                      }
                      else
                      {
                        // Layer is not reset when a new section starts. A rule placed before its
                        // section's first LAYER line therefore looks up a stale or null layer name
                        // and, unless that key happens to exist, throws into the catch.
                        if (parts.Length != 0)
                        {
                          this.SpecDic[section][layer].Add(new SpecContentElement(left, parts[parts.Length - 1]));
                        }
                        else
                        {
                          this.SpecDic[section][layer].Add(new SpecContentElement(left, ""));
                        }
                      }
                    }
                  }
                  break;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure shows a message box and drops what was read, so no caller works on half-read
        // rules: the file then has no sections.
        this.SpecList.Clear();
        this.SpecDic.Clear();
        // The constructor still returns normally, so callers can detect a failure only by an empty
        // SpecList.
        MessageBox.Show(ex.Message);
      }
    }
  }
}
