using System;

namespace Pdfium.Net.Extension
{
    /// <summary>
    /// Matrix products for composing page object matrices.
    /// </summary>
    public static class MatrixExpansion
    {
        /// <summary> The product of two square matrices of the same order. </summary>
        public static float[,] Multiply(float[,] left, float[,] right)
        {
            if (left.GetLength(0) != left.GetLength(1) || right.GetLength(0) != right.GetLength(1))
            {
                throw new ArgumentException("Multiply takes square matrices");
            }
            return AsymmetricalMultiply(left, right);
        }

        /// <summary> The product of an m by n and an n by p matrix, m by p. </summary>
        public static float[,] AsymmetricalMultiply(float[,] left, float[,] right)
        {
            var rows = left.GetLength(0);
            var inner = left.GetLength(1);
            var columns = right.GetLength(1);
            if (right.GetLength(0) != inner)
            {
                throw new ArgumentException("the columns of left must match the rows of right");
            }
            var result = new float[rows, columns];
            for (var i = 0; i < rows; i++)
            {
                for (var j = 0; j < columns; j++)
                {
                    for (var k = 0; k < inner; k++)
                    {
                        result[i, j] += left[i, k] * right[k, j];
                    }
                }
            }
            return result;
        }
    }
}
