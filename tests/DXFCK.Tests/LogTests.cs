/*
 * Checks that Log creates missing folders on its path, writes text in the given encoding with no
 * line break on Write, and appends when its second argument is true but overwrites when it is
 * false.
 */
using System;
using System.IO;
using System.Text;
using DXFCK.Util;
using Xunit;

namespace DXFCK.Tests
{
  public class LogTests
  {
    [Fact]
    public void WriteMakesTheFolderAndWritesShiftJis()
    {
      var sjis = Encoding.GetEncoding("shift_jis");
      var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      var file = Path.Combine(folder, "logs", "run.log");
      try
      {
        new Log(file, true, sjis).Write("点検者:山田");
        // Comparing raw bytes shows the file holds only the encoded text, with no preamble and no
        // line ending.
        Assert.Equal(sjis.GetBytes("点検者:山田"), File.ReadAllBytes(file));

        new Log(file, true, sjis).WriteLine("{0}", "追記");
        Assert.Equal("点検者:山田追記" + Environment.NewLine, File.ReadAllText(file, sjis));

        new Log(file, false, sjis).WriteLine("上書き");
        Assert.Equal("上書き" + Environment.NewLine, File.ReadAllText(file, sjis));
      }
      finally
      {
        // Removes the whole temporary tree even when an assertion fails.
        Directory.Delete(folder, true);
      }
    }
  }
}
