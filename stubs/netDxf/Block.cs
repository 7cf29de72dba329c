// Stands in for netDxf, which no registry here serves: a BLOCK of the BLOCKS section.
using System.Collections.Generic;
using netDxf.Entities;

namespace netDxf.Blocks
{
  public class Block
  {
    internal Block(string name) { Name = name; }

    public string Name { get; }
    /// <summary>The entities between BLOCK and ENDBLK, in file order.</summary>
    public List<EntityObject> Entities { get; } = new List<EntityObject>();

    public override string ToString() { return Name; }
  }
}
