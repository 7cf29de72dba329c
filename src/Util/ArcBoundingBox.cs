using System;
using System.Collections.Generic;
using System.Linq;
using netDxf.Entities;

namespace DXFCK.Util
{
    /// <summary>
    /// 円弧の外接矩形
    /// </summary>
    public static class ArcBoundingBox
    {
        /// <summary>
        /// The end points and every quadrant point (0, 90, 180, 270 degrees) on the arc from
        /// StartAngle counter-clockwise to EndAngle; keys minX, minY, maxX, maxY.
        /// </summary>
        public static Dictionary<string, double> GetMinMax(Arc arc)
        {
            double sweep = Mod(arc.EndAngle - arc.StartAngle, 360);
            if (sweep == 0) sweep = 360;
            var angles = new List<double> { arc.StartAngle, arc.EndAngle };
            angles.AddRange(new double[] { 0, 90, 180, 270 }.Where(a => Mod(a - arc.StartAngle, 360) <= sweep));

            var xs = angles.Select(a => arc.Center.X + arc.Radius * Math.Cos(a * Math.PI / 180)).ToList();
            var ys = angles.Select(a => arc.Center.Y + arc.Radius * Math.Sin(a * Math.PI / 180)).ToList();
            return new Dictionary<string, double>
            {
                { "minX", xs.Min() }, { "minY", ys.Min() }, { "maxX", xs.Max() }, { "maxY", ys.Max() }
            };
        }

        /// <summary>
        /// 0以上m未満の剰余
        /// </summary>
        internal static double Mod(double value, double m)
        {
            double r = value % m;
            return r < 0 ? r + m : r;
        }
    }
}
