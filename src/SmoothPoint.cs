using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Smooths a traced line: a Catmull-Rom curve through every point.
/// </summary>
public class SmoothPoint
{
    /// <summary>
    /// Returns steps points per segment starting at each given point, plus the last point, so the
    /// curve passes through every point and keeps both ends: 3 points with 5 steps give 11. The
    /// ends are repeated as their own outer neighbours.
    /// </summary>
    public static List<Vector3> GetSmoothPoints(Vector3[] points, int steps)
    {
        List<Vector3> listPoint = new List<Vector3>();

        if (points.Length == 0)
        {
            return listPoint;
        }

        for (int i = 0, count = points.Length - 1; i < count; i++)
        {
            Vector3 p0 = points[i > 0 ? i - 1 : i];
            Vector3 p1 = points[i];
            Vector3 p2 = points[i + 1];
            Vector3 p3 = points[i + 2 < points.Length ? i + 2 : i + 1];

            for (int s = 0; s < steps; s++)
            {
                listPoint.Add(CatmullRom(p0, p1, p2, p3, (float)s / steps));
            }
        }

        listPoint.Add(points[points.Length - 1]);

        return listPoint;
    }

    private static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;

        return (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
    }
}
