// Stands in for netDxf, which no registry here serves: the LAYER, LTYPE and STYLE table entries.
using System;

namespace netDxf.Tables
{
  public class Layer
  {
    internal Layer(string name) { Name = name; }

    public string Name { get; }
    /// <summary>62, default 7.</summary>
    public AciColor Color { get; internal set; } = new AciColor(7);
    /// <summary>6, default CONTINUOUS.</summary>
    public Linetype Linetype { get; internal set; } = new Linetype("CONTINUOUS");
    /// <summary>370, default -3 (the drawing's default weight).</summary>
    public int Lineweight { get; internal set; } = -3;

    public override string ToString() { return Name; }
  }

  public class Linetype
  {
    internal Linetype(string name) { Name = name; }

    public string Name { get; }
    public bool IsByLayer { get { return string.Equals(Name, "ByLayer", StringComparison.OrdinalIgnoreCase); } }
    public bool IsByBlock { get { return string.Equals(Name, "ByBlock", StringComparison.OrdinalIgnoreCase); } }

    public override string ToString() { return Name; }
  }

  public class TextStyle
  {
    internal TextStyle(string name, string fontFile)
    {
      Name = name;
      FontFile = fontFile;
    }

    public string Name { get; }
    /// <summary>The STYLE table's 3, such as txt.shx.</summary>
    public string FontFile { get; }

    public override string ToString() { return Name; }
  }
}
