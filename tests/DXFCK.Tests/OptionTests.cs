/*
 * Checks that Option.LoadData copies the application settings into the singleton's flags and
 * message lists, first with stored values and then after three settings are changed in memory. The
 * first assertions pass only while the stored settings equal the defaults.
 */
using System.Linq;
using DXFCK.Model;
using DXFCK.Properties;
using Xunit;

// The tests share Settings.Default, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DXFCK.Tests
{
  public class OptionTests
  {
    [Fact]
    public void LoadDataFollowsTheSettings()
    {
      var option = Option.Instance;
      option.LoadData();
      Assert.Equal(option.DefaultEntityList.Select(x => x.Enable), option.EntityList);
      Assert.Equal(option.DefaultErrorMessageList.Select(x => x.Message), option.ErrMsgList);
      // Only as many default warnings as WarnMsgList holds are compared.
      Assert.Equal(option.DefaultWarningMessageList.Take(option.WarnMsgList.Length).Select(x => x.Message), option.WarnMsgList);
      Assert.True(option.UseByLayer);
      // The entity flags are keyed by the DXF type names.
      Assert.True(option.EntityCheckDic["INSERT"] && option.EntityCheckDic["VIEWPORT"] && option.EntityCheckDic["WIPEOUT"]);

      try
      {
        // These changes are not saved, so they live only in Settings.Default until Reload.
        Settings.Default.enableEntity05_ARC = false;
        Settings.Default.e_message01_Layer = "E01:layer";
        Settings.Default.useByLayer = false;
        option.LoadData();
        Assert.False(option.EntityCheckDic["ARC"]);
        Assert.Equal("E01:layer", option.ErrMsgList[1]);
        Assert.False(option.UseByLayer);
      }
      finally
      {
        // Reload drops the unsaved changes, and a second LoadData puts the shared instance back to
        // the stored values for later tests.
        Settings.Default.Reload();
        option.LoadData();
      }
    }
  }
}
