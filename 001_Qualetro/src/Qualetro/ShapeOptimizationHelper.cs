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
            return new List<Vector2>();
        }

        /// <summary>
        /// 도형을 최적화 하기 위한 재귀적 처리를 수행합니다.
        /// </summary>
        private static void DouglasPeuckerReductionRecursive(List<Vector2> points, int firstPoint, int lastPoint, double tolerance, ref List<int> pointIndexsToKeep)
        {
        }

        /// <summary>
        /// 두점과 한 점 간의 거리를 구합니다.
        /// </summary>
        public static double PerpendicularDistance(Vector2 Point1, Vector2 Point2, Vector2 Point)
        {
            return 0;
        }
    }
}
