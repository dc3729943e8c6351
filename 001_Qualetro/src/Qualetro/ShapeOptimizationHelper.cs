using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// 도형을 최적화 알고리즘을 통해 간단한 형태로 변형합니다.
    /// </summary>
    public static class ShapeOptimizationHelper
    {
        /// <summary>
        /// 도형의 모든 꼭지점을 최적화 하여 새로운 리스트로 반환합니다.
        /// </summary>
        /// <param name="Points">도형을 구성하는 꼭지점 리스트</param>
        /// <param name="Tolerance">삭제될 꼭지점에 대한 민감도(낮을수록 민감함)</param>
        public static List<Vector2> DouglasPeuckerReduction(List<Vector2> Points, double Tolerance)
        {
            // 세 점 미만은 줄일 것이 없으므로 그대로 반환합니다.
            if (Points == null || Points.Count < 3)
            {
                return Points;
            }

            int firstPoint = 0;
            int lastPoint = Points.Count - 1;
            List<int> pointIndexsToKeep = new List<int> { firstPoint, lastPoint };

            // 닫힌 도형처럼 처음과 끝 점이 같으면 같지 않은 점까지 끝을 당기고, 그 점도 남깁니다.
            while (lastPoint > firstPoint && Points[firstPoint] == Points[lastPoint])
            {
                lastPoint--;
            }
            if (lastPoint != Points.Count - 1)
            {
                pointIndexsToKeep.Add(lastPoint);
            }

            DouglasPeuckerReductionRecursive(Points, firstPoint, lastPoint, Tolerance, ref pointIndexsToKeep);

            pointIndexsToKeep.Sort();
            List<Vector2> returnPoints = new List<Vector2>();
            foreach (int index in pointIndexsToKeep)
            {
                returnPoints.Add(Points[index]);
            }
            return returnPoints;
        }

        /// <summary>
        /// 도형을 최적화 하기 위한 재귀적 처리를 수행합니다.
        /// </summary>
        private static void DouglasPeuckerReductionRecursive(List<Vector2> points, int firstPoint, int lastPoint, double tolerance, ref List<int> pointIndexsToKeep)
        {
            double maxDistance = 0;
            int indexFarthest = 0;

            for (int index = firstPoint + 1; index < lastPoint; index++)
            {
                double distance = PerpendicularDistance(points[firstPoint], points[lastPoint], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }

            // 가장 먼 점이 허용치를 넘으면 남기고, 그 점을 기준으로 양쪽을 다시 나눕니다.
            if (maxDistance > tolerance && indexFarthest != 0)
            {
                pointIndexsToKeep.Add(indexFarthest);

                DouglasPeuckerReductionRecursive(points, firstPoint, indexFarthest, tolerance, ref pointIndexsToKeep);
                DouglasPeuckerReductionRecursive(points, indexFarthest, lastPoint, tolerance, ref pointIndexsToKeep);
            }
        }

        /// <summary>
        /// 두점과 한 점 간의 거리를 구합니다.
        /// </summary>
        public static double PerpendicularDistance(Vector2 Point1, Vector2 Point2, Vector2 Point)
        {
            // 세 점이 이루는 삼각형의 넓이 * 2 / 밑변. 두 점이 같으면 그 점까지의 거리입니다.
            double area = System.Math.Abs(.5 * ((double)Point1.x * Point2.y + (double)Point2.x * Point.y + (double)Point.x * Point1.y
                                              - (double)Point2.x * Point1.y - (double)Point.x * Point2.y - (double)Point1.x * Point.y));
            double bottom = System.Math.Sqrt(System.Math.Pow(Point1.x - Point2.x, 2) + System.Math.Pow(Point1.y - Point2.y, 2));
            if (bottom == 0)
            {
                return Vector2.Distance(Point1, Point);
            }
            return area / bottom * 2;
        }
    }
}
