using System;
using netDxf;

namespace DXFCK.Util
{
    /// <summary>
    /// 座標変換
    /// </summary>
    public static class CoordinateTransformer
    {
        /// <summary>
        /// OCS(法線ベクトルnormalの物体座標系)の点をWCSへ変換し、originを加える。
        /// The OCS axes follow AutoCAD's arbitrary axis rule. A backward (mirrored) text keeps its
        /// insertion point, so isBackward does not move the point.
        /// </summary>
        public static Vector3 OcsToWcs(Vector3 point, Vector3 normal, Vector3 origin, bool isBackward = false)
        {
            var n = Normalize(normal.X, normal.Y, normal.Z);
            // Ax = Wy x N near the Z axis, else Wz x N; Ay = N x Ax
            var ax = Math.Abs(n[0]) < 1.0 / 64 && Math.Abs(n[1]) < 1.0 / 64
                ? Normalize(n[2], 0, -n[0])
                : Normalize(-n[1], n[0], 0);
            var ay = Normalize(n[1] * ax[2] - n[2] * ax[1], n[2] * ax[0] - n[0] * ax[2], n[0] * ax[1] - n[1] * ax[0]);

            return new Vector3(
                point.X * ax[0] + point.Y * ay[0] + point.Z * n[0] + origin.X,
                point.X * ax[1] + point.Y * ay[1] + point.Z * n[1] + origin.Y,
                point.X * ax[2] + point.Y * ay[2] + point.Z * n[2] + origin.Z);
        }

        private static double[] Normalize(double x, double y, double z)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            return new[] { x / length, y / length, z / length };
        }
    }
}
