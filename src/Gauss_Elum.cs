using System;
using System.Collections.Generic;
using System.Linq;

namespace Gauss_Elum
{
    class Gauss_Elum
    {
        static void Main(string[] args)
        {
            Console.WriteLine(" Designed by Sample Author\n");
            Console.WriteLine("Строки");
            int Row = int.Parse(Console.ReadLine());
            Console.WriteLine("Столбцы");
            int Column = int.Parse(Console.ReadLine());
            
            double Determinant_1 = 1;
            double Determinant_0 = 1; 
            double division = 0;
            int number_1 = 0;
            double temp = 0;
            int sum = 1;
            double[,] matrix = new double[Row, Column];
            List<double> matrix_2 = new List<double>();

            int m = 0;
            Console.WriteLine("Введите матрицу");
            // Values may span any number of lines. Reading continues until at least Row*Column
            // numbers are collected, and any surplus on the last line is ignored by the fill loop.
            while (matrix_2.Count < Row * Column)
                matrix_2.AddRange(Console.ReadLine().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(delegate (string x) 
                {
                    return double.Parse(x);
                }).ToList<double>());
            for (int i = 0; i < Row; i++)
            for (int k = 0; k < Column; k++)
            {
                matrix[i, k] = matrix_2[m];
                m++;
            }
            Console.WriteLine("Введённая матрица:");
            for (int j = 0; j < Row; j++)
            {
                for (int i = 0; i < Column; i++)
                    Console.Write(matrix[j, i].ToString() + " ");
                Console.WriteLine();
            }
            // Determinant_0 tracks the ratio det(current) / det(original). It starts at 1 and
            // changes only on swaps and row scalings.
            Console.WriteLine("\n Коэфициент определителя = " + Determinant_0.ToString() + "\n");
            // The last row has no rows below it to eliminate, so it never becomes a pivot row.
            for (int k = 0; k < Row - 1 & k < Column; k++)
            {
                division = matrix[k, k];
                number_1 = k;
                // sum becomes 1 only if some entry below the diagonal in column k is nonzero.
                // Otherwise the column is already reduced and no step is printed.
                sum = 0;
                for (int j = k; j < Row; j++)
                {
                    // Picks the nonzero entry of smallest absolute value at or below row k,
                    // preferring the positive one on a tie.
                    if ((division == 0 | Math.Abs(matrix[j, k]) < Math.Abs(division) | Math.Abs(matrix[j, k]) == Math.Abs(division) & matrix[j, k] > division) & matrix[j, k] != 0)
                    {
                        division = matrix[j, k];
                        number_1 = j;
                    };
                    if (matrix[j, k] != 0 & j != k)
                    {
                        sum = 1;
                    }
                }
                if (sum != 0)
                {
                    if (number_1 != k)
                    {
                        // A row swap flips the determinant's sign.
                        Determinant_0 *= -1;
                        // Columns left of k are already zero in both rows, so the swap starts at
                        // k.
                        for (int i = k; i < Column; i++)
                        {
                            temp = matrix[k, i];
                            matrix[k, i] = matrix[number_1, i];
                            matrix[number_1, i] = temp;
                        }
                        Console.WriteLine("Замена строки " + (k + 1).ToString() + " на строку " + (number_1 + 1).ToString());
                        for (int j = 0; j < Row; j++)
                        {
                            for (int i = 0; i < Column; i++)
                                Console.Write(matrix[j, i].ToString() + " ");
                            Console.WriteLine();
                        }
                        Console.WriteLine("\n Коэфициент определителя = " + Determinant_0.ToString() + "\n");
                    }
                    for (int j = k + 1; j < Row; j++)
                    {
                        // If the entry is not a whole multiple of the pivot, row j is first scaled
                        // by the pivot. For example, with pivot 2 and entry 3, the row is doubled
                        // and the multiplier becomes 6/2 = 3.
                        if (matrix[j, k] % matrix[k, k] != 0)
                        {
                            for (int i = k; i < Column; i++)
                                matrix[j, i] = matrix[j, i] * matrix[k, k];
                            Determinant_0 *= matrix[k, k];
                            Console.WriteLine("Домножили строку " + (j + 1).ToString() + " на " + matrix[k, k].ToString());
                            for (int row = 0; row < Row; row++)
                            {
                                for (int i = 0; i < Column; i++)
                                    Console.Write(matrix[row, i].ToString() + " ");
                                Console.WriteLine();
                            }
                            Console.WriteLine("\n Коэфициент определителя = " + Determinant_0.ToString() + "\n");
                        }
                        // Subtracting a multiple of another row leaves the determinant unchanged,
                        // so Determinant_0 is not updated here.
                        Determinant_1 = matrix[j, k] / matrix[k, k];
                        for (int i = k; i < Column; i++)
                            matrix[j, i] = matrix[j, i] - matrix[k, i] * Determinant_1;
                        Console.WriteLine("Вычитание строки " + (k + 1).ToString() + " помноженной на " + Determinant_1.ToString() + " из строки " + (j + 1).ToString()
                            );
                        for (int row = 0; row < Row; row++)
                        {
                            for (int i = 0; i < Column; i++)
                                Console.Write(matrix[row, i].ToString() + " ");
                            Console.WriteLine();
                        }
                        Console.WriteLine("\n Коэфициент определителя = " + Determinant_0.ToString() + "\n");
                    }
                }
            }
            Console.WriteLine();
            Console.ReadKey();
        }
    }
}
