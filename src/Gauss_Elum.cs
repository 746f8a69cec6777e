/*
 * Reads a matrix from the console, then brings it to row echelon form by forward elimination,
 * printing the matrix after every swap, row scaling and row subtraction. Pivots are chosen as the
 * smallest nonzero entry in each column. Rows are scaled before subtracting whenever the entry is
 * not an exact multiple of the pivot. A running determinant coefficient is printed alongside each
 * step.
 */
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
            
            double Multiplier = 1;
            double Determinant_Coefficient = 1; 
            double pivot = 0;
            int pivot_row = 0;
            double temp = 0;
            int nonzero_below = 1;
            double[,] matrix = new double[Row, Column];
            List<double> numbers = new List<double>();

            int m = 0;
            Console.WriteLine("Введите матрицу");
            // Keeps reading lines until at least Row*Column numbers are collected, so the matrix
            // may be entered over any number of lines. Any extra numbers are ignored.
            while (numbers.Count < Row * Column)
                numbers.AddRange(Console.ReadLine().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(double.Parse));
            // Fills the matrix row by row from the flat list.
            for (int i = 0; i < Row; i++)
            for (int k = 0; k < Column; k++)
            {
                matrix[i, k] = numbers[m];
                m++;
            }
            Console.WriteLine("Введённая матрица:");
            for (int j = 0; j < Row; j++)
            {
                for (int i = 0; i < Column; i++)
                    Console.Write(matrix[j, i].ToString() + " ");
                Console.WriteLine();
            }
            // Determinant_Coefficient tracks the ratio det(current) / det(original). It starts at 1
            // and changes only on swaps and row scalings.
            Console.WriteLine("\n Коэфициент определителя = " + Determinant_Coefficient.ToString() + "\n");
            // The last row has nothing below it to eliminate, and a column past the last one has
            // no diagonal entry, so both bounds stop the loop.
            for (int k = 0; k < Row - 1 & k < Column; k++)
            {
                // Starts from the diagonal entry. If that is zero, the first nonzero entry below
                // replaces it.
                pivot = matrix[k, k];
                pivot_row = k;
                // nonzero_below becomes 1 only if some entry below the diagonal in column k is
                // nonzero. Otherwise the column is already reduced and no step is printed.
                nonzero_below = 0;
                for (int j = k; j < Row; j++)
                {
                    // Picks the nonzero entry of smallest absolute value at or below row k,
                    // preferring the positive one on a tie.
                    if ((pivot == 0 | Math.Abs(matrix[j, k]) < Math.Abs(pivot) | Math.Abs(matrix[j, k]) == Math.Abs(pivot) & matrix[j, k] > pivot) & matrix[j, k] != 0)
                    {
                        pivot = matrix[j, k];
                        pivot_row = j;
                    }
                    if (matrix[j, k] != 0 & j != k)
                    {
                        nonzero_below = 1;
                    }
                }
                // When nothing below the diagonal is nonzero, the whole column is skipped, so a
                // zero diagonal entry here is never divided by.
                if (nonzero_below != 0)
                {
                    // After this swap, matrix[k,k] is the chosen nonzero pivot, which is what
                    // keeps the later divisions by matrix[k,k] defined.
                    if (pivot_row != k)
                    {
                        // Swapping two rows negates the determinant.
                        Determinant_Coefficient *= -1;
                        for (int i = k; i < Column; i++)
                        {
                            temp = matrix[k, i];
                            matrix[k, i] = matrix[pivot_row, i];
                            matrix[pivot_row, i] = temp;
                        }
                        Console.WriteLine("Замена строки " + (k + 1).ToString() + " на строку " + (pivot_row + 1).ToString());
                        for (int j = 0; j < Row; j++)
                        {
                            for (int i = 0; i < Column; i++)
                                Console.Write(matrix[j, i].ToString() + " ");
                            Console.WriteLine();
                        }
                        Console.WriteLine("\n Коэфициент определителя = " + Determinant_Coefficient.ToString() + "\n");
                    }
                    for (int j = k + 1; j < Row; j++)
                    {
                        // Scales row j by the pivot when its entry is not an exact multiple of the
                        // pivot. Example: with pivot 2 and entry 3, 3 % 2 = 1, so the row is
                        // doubled, the entry becomes 6, and the multiplier is 3. A zero entry
                        // never triggers this.
                        if (matrix[j, k] % matrix[k, k] != 0)
                        {
                            for (int i = k; i < Column; i++)
                                matrix[j, i] = matrix[j, i] * matrix[k, k];
                            // Scaling one row by c multiplies the determinant by c. For a square
                            // matrix, the original determinant is therefore the product of the
                            // final diagonal divided by this coefficient.
                            Determinant_Coefficient *= matrix[k, k];
                            Console.WriteLine("Домножили строку " + (j + 1).ToString() + " на " + matrix[k, k].ToString());
                            for (int row = 0; row < Row; row++)
                            {
                                for (int i = 0; i < Column; i++)
                                    Console.Write(matrix[row, i].ToString() + " ");
                                Console.WriteLine();
                            }
                            Console.WriteLine("\n Коэфициент определителя = " + Determinant_Coefficient.ToString() + "\n");
                        }
                        // Subtracting a multiple of another row leaves the determinant unchanged,
                        // so Determinant_Coefficient is not updated here.
                        Multiplier = matrix[j, k] / matrix[k, k];
                        // Rows whose column-k entry is already zero get Multiplier 0 and stay
                        // unchanged, but the step is still printed.
                        for (int i = k; i < Column; i++)
                            matrix[j, i] = matrix[j, i] - matrix[k, i] * Multiplier;
                        Console.WriteLine("Вычитание строки " + (k + 1).ToString() + " помноженной на " + Multiplier.ToString() + " из строки " + (j + 1).ToString());
                        for (int row = 0; row < Row; row++)
                        {
                            for (int i = 0; i < Column; i++)
                                Console.Write(matrix[row, i].ToString() + " ");
                            Console.WriteLine();
                        }
                        Console.WriteLine("\n Коэфициент определителя = " + Determinant_Coefficient.ToString() + "\n");
                    }
                }
            }
            Console.WriteLine();
            // Waits for a key so the output stays visible before the program exits.
            Console.ReadKey();
        }
    }
}
