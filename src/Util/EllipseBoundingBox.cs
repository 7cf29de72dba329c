using System;
using System.Collections.Generic;
using System.Linq;
using netDxf.Entities;

namespace DXFCK.Util
{
    /// <summary>
    /// 楕円(楕円弧)の外接矩形
    /// </summary>
    public static class EllipseBoundingBox
    {
        /// <summary>
        /// The exact extents over the parameter range from StartParameter counter-clockwise to
        /// EndParameter; keys minX, minY, maxX, maxY.
        /// </summary>
        public static Dictionary<string, double> GetMinMax(Ellipse ellipse)
        {
            // P(t) = C + M cos t + m sin t, where the minor axis m is M turned 90 degrees and
            // scaled by AxisRatio.
            double mx = ellipse.MajorAxisVector.X, my = ellipse.MajorAxisVector.Y;
            double nx = -my * ellipse.AxisRatio, ny = mx * ellipse.AxisRatio;
            double start = ellipse.StartParameter;
            double sweep = ArcBoundingBox.Mod(ellipse.EndParameter - start, 2 * Math.PI);
            if (sweep == 0) sweep = 2 * Math.PI;

            // X and Y are extreme where their derivatives vanish: tan t = nx / mx and ny / my.
            double tx = Math.Atan2(nx, mx), ty = Math.Atan2(ny, my);
            var ts = new List<double> { start, start + sweep };
            ts.AddRange(new[] { tx, tx + Math.PI, ty, ty + Math.PI }.Where(t => ArcBoundingBox.Mod(t - start, 2 * Math.PI) <= sweep));

            var xs = ts.Select(t => ellipse.Center.X + mx * Math.Cos(t) + nx * Math.Sin(t)).ToList();
            var ys = ts.Select(t => ellipse.Center.Y + my * Math.Cos(t) + ny * Math.Sin(t)).ToList();
            return new Dictionary<string, double>
            {
                { "minX", xs.Min() }, { "minY", ys.Min() }, { "maxX", xs.Max() }, { "maxY", ys.Max() }
            };
        }
    }
}
