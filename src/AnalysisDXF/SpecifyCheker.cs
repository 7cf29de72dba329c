/*
 * Holds one public static DoCheck method, whose body is empty and does nothing.
 */
namespace DXFCK.AnalysisDXF
{
  public class SpecifyCheker
  {
    public static void DoCheck()
    {

    }
  }
}
