// Stands in for netDxf, which no registry here serves: the drawing's version.
using netDxf;

namespace netDxf.Header
{
  public enum DxfVersion
  {
    [StringValue("Unknown")] Unknown,
    [StringValue("AC1009")] AutoCad12,
    [StringValue("AC1012")] AutoCad13,
    [StringValue("AC1014")] AutoCad14,
    [StringValue("AC1015")] AutoCad2000,
    [StringValue("AC1018")] AutoCad2004,
    [StringValue("AC1021")] AutoCad2007,
    [StringValue("AC1024")] AutoCad2010,
    [StringValue("AC1027")] AutoCad2013,
    [StringValue("AC1032")] AutoCad2018,
  }

  /// <summary>
  /// The HEADER variables the check reads.
  /// </summary>
  public class DrawingVariables
  {
    internal DrawingVariables(DxfVersion acadVer) { AcadVer = acadVer; }

    /// <summary>$ACADVER</summary>
    public DxfVersion AcadVer { get; }
  }
}
