// Stands in for netDxf, which no registry here serves: the entities the check reads, each with
// the members it calls, read from the entity's own group codes.
using System;
using System.Collections.Generic;
using System.Linq;
using netDxf.Blocks;
using netDxf.Tables;

namespace netDxf.Entities
{
  /// <summary>Each member is named as the class of its entity.</summary>
  public enum EntityType
  {
    Face3D, Arc, AttributeDefinition, Circle, Dimension, Leader, Ellipse, Hatch, Image, Insert, Line,
    Polyline2D, MLine, MText, Point, Ray, Shape, Solid, Spline, Text, Tolerance, Trace, Viewport,
    Wipeout, XLine
  }

  public abstract class EntityObject : ICloneable
  {
    internal DxfRecord Record;
    internal List<DxfRecord> Followers = new List<DxfRecord>();

    /// <summary>5; one is made when the file has none.</summary>
    public string Handle { get; private set; }
    /// <summary>The DXF type, such as LINE.</summary>
    public string CodeName { get { return Record.Name; } }
    public EntityType Type { get { return (EntityType)Enum.Parse(typeof(EntityType), GetType().Name); } }
    /// <summary>8, default 0.</summary>
    public Layer Layer { get; private set; }
    /// <summary>62, default 256 (by layer).</summary>
    public AciColor Color { get; private set; }
    /// <summary>6, default ByLayer.</summary>
    public Linetype Linetype { get; private set; }
    /// <summary>210/220/230, default (0,0,1).</summary>
    public Vector3 Normal { get; private set; }
    /// <summary>60 is not 1.</summary>
    public bool IsVisible { get; private set; }

    /// <summary>A copy with the same group codes and handle.</summary>
    public object Clone()
    {
      // The copy keeps the handle in this stub, unlike netDxf, whose clone has no handle until it
      // is added to a document.
      var copy = (EntityObject)MemberwiseClone();
      copy.Record = Record.Copy();
      copy.Followers = Followers.Select(f => f.Copy()).ToList();
      return copy;
    }

    internal IEnumerable<CodeValue> AllPairs()
    {
      return Record.Pairs.Concat(Followers.SelectMany(f => f.Pairs));
    }

    /// <summary>The entity for a record's type, or null for a type the check does not read.</summary>
    internal static EntityObject Create(DxfRecord r)
    {
      EntityObject e;
      switch (r.Name)
      {
        case "3DFACE": e = new Face3D(); break;
        case "ARC": e = new Arc(); break;
        case "ATTDEF": e = new AttributeDefinition(); break;
        case "CIRCLE": e = new Circle(); break;
        case "DIMENSION": e = new Dimension(); break;
        case "LEADER": e = new Leader(); break;
        case "ELLIPSE": e = new Ellipse(); break;
        case "HATCH": e = new Hatch(); break;
        case "IMAGE": e = new Image(); break;
        case "INSERT": e = new Insert(); break;
        case "LINE": e = new Line(); break;
        case "LWPOLYLINE": e = new Polyline2D(); break;
        // A POLYLINE flagged 3D polyline (8), 3D mesh (16) or polyface mesh (64) is not 2D.
        case "POLYLINE": e = (r.Int(70, 0) & (8 | 16 | 64)) == 0 ? new Polyline2D() : null; break;
        case "MLINE": e = new MLine(); break;
        case "MTEXT": e = new MText(); break;
        case "POINT": e = new Point(); break;
        case "RAY": e = new Ray(); break;
        case "SHAPE": e = new Shape(); break;
        case "SOLID": e = new Solid(); break;
        case "SPLINE": e = new Spline(); break;
        case "TEXT": e = new Text(); break;
        case "TOLERANCE": e = new Tolerance(); break;
        case "TRACE": e = new Trace(); break;
        case "VIEWPORT": e = new Viewport(); break;
        case "WIPEOUT": e = new Wipeout(); break;
        case "XLINE": e = new XLine(); break;
        // 3D polylines, meshes and every type not listed give null in this stub, whereas netDxf
        // reads 3D polylines and meshes as entities of their own.
        default: e = null; break;
      }
      if (e != null) e.Record = r;
      return e;
    }

    internal void Read(DxfDocument doc)
    {
      Handle = Record.Get(5, null);
      if (Handle == null)
      {
        Handle = doc.NewHandle();
        Record.Pairs.Insert(1, new CodeValue(5, Handle));
      }
      Handle = Handle.Trim();
      Layer = doc.Layers.Get(Record.Get(8, "0"));
      Color = new AciColor(Record.Int(62, 256));
      Linetype = new Linetype(Record.Get(6, "ByLayer"));
      Normal = new Vector3(Record.Double(210, 0), Record.Double(220, 0), Record.Double(230, 1));
      IsVisible = Record.Int(60, 0) != 1;
      ReadOwn(Record, doc);
    }

    /// <summary>Reads the members of the entity's own type.</summary>
    internal virtual void ReadOwn(DxfRecord r, DxfDocument doc) { }
  }

  public class Face3D : EntityObject
  {
    public Vector3 FirstVertex { get; private set; }
    public Vector3 SecondVertex { get; private set; }
    public Vector3 ThirdVertex { get; private set; }
    public Vector3 FourthVertex { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      FirstVertex = r.Point3(10);
      SecondVertex = r.Point3(11);
      ThirdVertex = r.Point3(12);
      FourthVertex = r.Point3(13);
    }
  }

  public class Circle : EntityObject
  {
    public Vector3 Center { get; private set; }
    public double Radius { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Center = r.Point3(10);
      Radius = r.Double(40);
    }
  }

  public class Arc : EntityObject
  {
    public Vector3 Center { get; private set; }
    public double Radius { get; private set; }
    /// <summary>Degrees, counter-clockwise from the X axis.</summary>
    public double StartAngle { get; private set; }
    public double EndAngle { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Center = r.Point3(10);
      Radius = r.Double(40);
      StartAngle = r.Double(50);
      EndAngle = r.Double(51);
    }
  }

  public class AttributeDefinition : EntityObject { }

  public class Dimension : EntityObject
  {
    public Vector2 TextReferencePoint { get; private set; }
    /// <summary>The block that draws the dimension (2).</summary>
    public Block Block { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      TextReferencePoint = r.Point2(11);
      string name = r.Get(2, "");
      Block = doc.Blocks[name] ?? new Block(name);
    }
  }

  public class Leader : EntityObject
  {
    public List<Vector2> Vertexes { get; private set; }
    /// <summary>213/223, default (0,0).</summary>
    public Vector2 Offset { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Vertexes = r.Points(10).Select(p => new Vector2(p.X, p.Y)).ToList();
      Offset = r.Point2(213);
    }
  }

  public class Ellipse : EntityObject
  {
    public Vector3 Center { get; private set; }
    /// <summary>The end of the major axis, relative to the centre.</summary>
    public Vector3 MajorAxisVector { get; private set; }
    /// <summary>The minor axis over the major axis.</summary>
    public double AxisRatio { get; private set; }
    /// <summary>Radians; 0 and 2π for a full ellipse.</summary>
    public double StartParameter { get; private set; }
    public double EndParameter { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Center = r.Point3(10);
      MajorAxisVector = r.Point3(11);
      AxisRatio = r.Double(40, 1);
      StartParameter = r.Double(41, 0);
      EndParameter = r.Double(42, 2 * Math.PI);
    }
  }

  public class Hatch : EntityObject { }

  public class Image : EntityObject
  {
    public Vector3 Position { get; private set; }
    public double Width { get; private set; }
    public double Height { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Position = r.Point3(10);
      // The U and V vectors give the size of one pixel; 13 and 23 are the size in pixels.
      var u = r.Point3(11);
      var v = r.Point3(12);
      Width = Math.Sqrt(u.X * u.X + u.Y * u.Y + u.Z * u.Z) * r.Double(13);
      Height = Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z) * r.Double(23);
    }
  }

  public class Insert : EntityObject
  {
    public Vector3 Position { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc) { Position = r.Point3(10); }
  }

  public class Line : EntityObject
  {
    public Vector3 StartPoint { get; private set; }
    public Vector3 EndPoint { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      StartPoint = r.Point3(10);
      EndPoint = r.Point3(11);
    }
  }

  public class Polyline2DVertex
  {
    internal Polyline2DVertex(Vector2 position) { Position = position; }

    public Vector2 Position { get; }
  }

  /// <summary>An LWPOLYLINE, or a 2D POLYLINE with its VERTEX followers.</summary>
  public class Polyline2D : EntityObject
  {
    public List<Polyline2DVertex> Vertexes { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      var points = CodeName == "LWPOLYLINE"
        ? r.Points(10)
        : Followers.Where(f => f.Name == "VERTEX").Select(f => f.Point3(10)).ToList();
      Vertexes = points.Select(p => new Polyline2DVertex(new Vector2(p.X, p.Y))).ToList();
    }
  }

  public class MLineVertex
  {
    internal MLineVertex(Vector2 position) { Position = position; }

    public Vector2 Position { get; }
  }

  public class MLine : EntityObject
  {
    public List<MLineVertex> Vertexes { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Vertexes = r.Points(11).Select(p => new MLineVertex(new Vector2(p.X, p.Y))).ToList();
    }
  }

  public class Text : EntityObject
  {
    public Vector3 Position { get; private set; }
    public double Height { get; private set; }
    public string Value { get; private set; }
    /// <summary>7, default STANDARD.</summary>
    public TextStyle Style { get; private set; }
    /// <summary>Mirrored in X (71 bit 2).</summary>
    public bool IsBackward { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Position = r.Point3(10);
      Height = r.Double(40);
      Value = r.Get(1, "");
      Style = doc.Style(r.Get(7, "STANDARD"));
      IsBackward = (r.Int(71, 0) & 2) != 0;
    }
  }

  public class MText : EntityObject
  {
    public Vector3 Position { get; private set; }
    public double Height { get; private set; }
    /// <summary>The 3 chunks, then the 1.</summary>
    public string Value { get; private set; }
    public TextStyle Style { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Position = r.Point3(10);
      Height = r.Double(40);
      Value = string.Concat(r.Pairs.Where(p => p.Code == 3).Select(p => p.Value)) + r.Get(1, "");
      Style = doc.Style(r.Get(7, "STANDARD"));
    }
  }

  public class Point : EntityObject
  {
    public Vector3 Position { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc) { Position = r.Point3(10); }
  }

  public class Ray : EntityObject
  {
    public Vector3 Origin { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc) { Origin = r.Point3(10); }
  }

  public class XLine : EntityObject
  {
    public Vector3 Origin { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc) { Origin = r.Point3(10); }
  }

  public class Shape : EntityObject
  {
    public Vector3 Position { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc) { Position = r.Point3(10); }
  }

  public class Tolerance : EntityObject
  {
    public Vector3 Position { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc) { Position = r.Point3(10); }
  }

  /// <summary>A SOLID or TRACE: four corners (10 to 13) in the entity's plane.</summary>
  public abstract class FourCornerEntity : EntityObject
  {
    public Vector2 FirstVertex { get; private set; }
    public Vector2 SecondVertex { get; private set; }
    public Vector2 ThirdVertex { get; private set; }
    public Vector2 FourthVertex { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      FirstVertex = r.Point2(10);
      SecondVertex = r.Point2(11);
      ThirdVertex = r.Point2(12);
      FourthVertex = r.Point2(13);
    }
  }

  public class Solid : FourCornerEntity { }

  public class Trace : FourCornerEntity { }

  public class SplineVertex
  {
    internal SplineVertex(Vector3 position) { Position = position; }

    public Vector3 Position { get; }
  }

  public class Spline : EntityObject
  {
    public List<SplineVertex> ControlPoints { get; private set; }
    public List<Vector3> FitPoints { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      ControlPoints = r.Points(10).Select(p => new SplineVertex(p)).ToList();
      FitPoints = r.Points(11);
    }
  }

  public class Viewport : EntityObject
  {
    public Vector3 Center { get; private set; }
    public double Width { get; private set; }
    public double Height { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      Center = r.Point3(10);
      Width = r.Double(40);
      Height = r.Double(41);
    }
  }

  public class ClippingBoundary
  {
    internal ClippingBoundary(List<Vector2> vertexes) { Vertexes = vertexes; }

    public List<Vector2> Vertexes { get; }
  }

  public class Wipeout : EntityObject
  {
    public ClippingBoundary ClippingBoundary { get; private set; }

    internal override void ReadOwn(DxfRecord r, DxfDocument doc)
    {
      // The boundary is stored in pixel units of the U (11) and V (12) vectors from the
      // insertion point (10), measured from the pixel's centre.
      var o = r.Point3(10);
      var u = r.Point3(11);
      var v = r.Point3(12);
      ClippingBoundary = new ClippingBoundary(r.Points(14).Select(p => new Vector2(
        o.X + (p.X + 0.5) * u.X + (p.Y + 0.5) * v.X,
        o.Y + (p.X + 0.5) * u.Y + (p.Y + 0.5) * v.Y)).ToList());
    }
  }
}
