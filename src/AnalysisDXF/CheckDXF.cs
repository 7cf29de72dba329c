/*
 * Declares an internal class in the DXF analysis namespace that has no members.
 */
namespace DXFCK.AnalysisDXF
{
  class CheckDXF
  {
  }
}
