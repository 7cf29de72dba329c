// Stands in for netDxf, which no registry here serves: vectors, colours and the string value of
// an enum member.
using System;

namespace netDxf
{
  public struct Vector2
  {
    public Vector2(double x, double y) { X = x; Y = y; }

    public double X { get; }
    public double Y { get; }

    public double this[int index]
    {
      get
      {
        switch (index)
        {
          case 0: return X;
          case 1: return Y;
          default: throw new ArgumentOutOfRangeException(nameof(index));
        }
      }
    }
  }

  public struct Vector3
  {
    public Vector3(double x, double y, double z) { X = x; Y = y; Z = z; }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    public double this[int index]
    {
      get
      {
        switch (index)
        {
          case 0: return X;
          case 1: return Y;
          case 2: return Z;
          default: throw new ArgumentOutOfRangeException(nameof(index));
        }
      }
    }
  }

  /// <summary>
  /// An AutoCAD colour index: 0 by block, 256 by layer, 1 to 255 a colour.
  /// </summary>
  public class AciColor
  {
    public AciColor(int index) { Index = index; }

    public int Index { get; }
  }

  /// <summary>
  /// The text an enum member stands for in a DXF file, such as AC1015.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field)]
  public class StringValueAttribute : Attribute
  {
    public StringValueAttribute(string value) { Value = value; }

    public string Value { get; }
  }
}
