using System.Collections.Generic;
using System.Linq;
using netDxf.Entities;

namespace DXFCK.Util
{
    /// <summary>
    /// Bスプラインの外接矩形
    /// </summary>
    public static class BSBoundingBox
    {
        /// <summary>
        /// The bounds of the control points, which hold the whole curve; keys minX, minY, maxX,
        /// maxY.
        /// </summary>
        public static Dictionary<string, double> GetMinMax(Spline spline)
        {
            var points = spline.ControlPoints.Select(x => x.Position).ToList();
            return new Dictionary<string, double>
            {
                { "minX", points.Min(p => p.X) }, { "minY", points.Min(p => p.Y) },
                { "maxX", points.Max(p => p.X) }, { "maxY", points.Max(p => p.Y) }
            };
        }
    }
}
