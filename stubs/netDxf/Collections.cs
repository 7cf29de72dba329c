// Stands in for netDxf, which no registry here serves: the document's tables, blocks and entities.
using System;
using System.Collections.Generic;
using System.Linq;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Tables;

namespace netDxf.Collections
{
  /// <summary>
  /// The UCS table; the check only keeps it.
  /// </summary>
  public class UCSs
  {
    internal UCSs() { }
  }

  public class Layers
  {
    private readonly List<Layer> _items = new List<Layer>();

    internal Layers() { }

    /// <summary>
    /// The layers of the LAYER table in its order, then the ones an entity names that the table lacks.
    /// </summary>
    public IReadOnlyList<Layer> Items { get { return _items; } }

    /// <summary>
    /// The layer of that name, ignoring case; a name the table lacks is added.
    /// </summary>
    internal Layer Get(string name)
    {
      var layer = _items.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
      if (layer == null)
      {
        layer = new Layer(name);
        _items.Add(layer);
      }
      return layer;
    }
  }

  public class BlockRecords
  {
    private readonly Dictionary<string, Block> _blocks = new Dictionary<string, Block>(StringComparer.OrdinalIgnoreCase);

    internal BlockRecords() { }

    /// <summary>The block of that name, ignoring case, or null.</summary>
    public Block this[string name]
    {
      get
      {
        Block block;
        return _blocks.TryGetValue(name, out block) ? block : null;
      }
    }

    internal void Add(Block block) { _blocks[block.Name] = block; }
  }

  /// <summary>
  /// The ENTITIES section: every entity in file order, and one list a type.
  /// </summary>
  public class EntityCollection
  {
    private readonly List<EntityObject> _all = new List<EntityObject>();

    internal EntityCollection() { }

    public IEnumerable<EntityObject> All { get { return _all; } }

    public void Clear() { _all.Clear(); }

    public void Add(IEnumerable<EntityObject> entities) { _all.AddRange(entities); }

    public IEnumerable<Face3D> Faces3D { get { return _all.OfType<Face3D>(); } }
    public IEnumerable<Arc> Arcs { get { return _all.OfType<Arc>(); } }
    public IEnumerable<AttributeDefinition> AttributeDefinitions { get { return _all.OfType<AttributeDefinition>(); } }
    public IEnumerable<Circle> Circles { get { return _all.OfType<Circle>(); } }
    public IEnumerable<Dimension> Dimensions { get { return _all.OfType<Dimension>(); } }
    public IEnumerable<Leader> Leaders { get { return _all.OfType<Leader>(); } }
    public IEnumerable<Ellipse> Ellipses { get { return _all.OfType<Ellipse>(); } }
    public IEnumerable<Hatch> Hatches { get { return _all.OfType<Hatch>(); } }
    public IEnumerable<Image> Images { get { return _all.OfType<Image>(); } }
    public IEnumerable<Insert> Inserts { get { return _all.OfType<Insert>(); } }
    public IEnumerable<Line> Lines { get { return _all.OfType<Line>(); } }
    public IEnumerable<Polyline2D> Polylines2D { get { return _all.OfType<Polyline2D>(); } }
    public IEnumerable<MLine> MLines { get { return _all.OfType<MLine>(); } }
    public IEnumerable<MText> MTexts { get { return _all.OfType<MText>(); } }
    public IEnumerable<Point> Points { get { return _all.OfType<Point>(); } }
    public IEnumerable<Ray> Rays { get { return _all.OfType<Ray>(); } }
    public IEnumerable<Shape> Shapes { get { return _all.OfType<Shape>(); } }
    public IEnumerable<Solid> Solids { get { return _all.OfType<Solid>(); } }
    public IEnumerable<Spline> Splines { get { return _all.OfType<Spline>(); } }
    public IEnumerable<Text> Texts { get { return _all.OfType<Text>(); } }
    public IEnumerable<Tolerance> Tolerances { get { return _all.OfType<Tolerance>(); } }
    public IEnumerable<Trace> Traces { get { return _all.OfType<Trace>(); } }
    public IEnumerable<Viewport> Viewports { get { return _all.OfType<Viewport>(); } }
    public IEnumerable<Wipeout> Wipeouts { get { return _all.OfType<Wipeout>(); } }
    public IEnumerable<XLine> XLines { get { return _all.OfType<XLine>(); } }
  }
}
