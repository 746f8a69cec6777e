/*
 * Runs the built program through the Unix `script` tool, types a matrix as a user would, and
 * checks the printed steps of the row reduction. Input is the row count, then the column count,
 * then the entries. Each test asserts on the step messages, the final matrix and the determinant
 * coefficient printed after it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Gauss_Elum.Tests
{
    public class Gauss_Elum_Tests
    {
        // Runs the built program in a terminal, as a user does: the typed lines, then one key for
        // the closing Console.ReadKey. Returns what it printed, with the terminal's \r taken out.
        static string Run(string typed)
        {
            string program = Path.Combine(AppContext.BaseDirectory, "Gauss_Elum.dll");
            // `script` gives the program a pseudo-terminal so console key reads work. `-q`
            // silences `script`'s own messages, `-e` passes on the child's exit code, `-c` names
            // the command, and /dev/null discards the typescript.
            var start = new ProcessStartInfo("script") { RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (string argument in new[] { "-qec", "dotnet \"" + program + "\"", "/dev/null" })
                start.ArgumentList.Add(argument);
            using (Process script = Process.Start(start))
            {
                script.StandardInput.Write(typed + "x");
                // Closing input ends what is typed, so ReadToEnd returns once the program exits.
                script.StandardInput.Close();
                string output = script.StandardOutput.ReadToEnd();
                script.WaitForExit();
                Assert.Equal(0, script.ExitCode);
                return output.Replace("\r", "");
            }
        }

        [Fact]
        public void Reduces_a_matrix_typed_over_several_lines()
        {
            // The entries span blank lines and double spaces, giving rows (2,1,-1), (-3,-1,2) and
            // (-2,1,2). Row 2 doubled is (-6,-2,4), and subtracting -3 times row 1 leaves (0,1,1),
            // so the coefficient is 2.
            string output = Run("3\n3\n2 1 -1  -3\n\n-1 2 -2 1 2\n");
            Assert.Contains("Домножили строку 2 на 2\n", output);
            Assert.Contains("Вычитание строки 1 помноженной на -3 из строки 2\n", output);
            Assert.Contains("Вычитание строки 1 помноженной на -1 из строки 3\n", output);
            Assert.Contains("Вычитание строки 2 помноженной на 2 из строки 3\n", output);
            Assert.Contains("2 1 -1 \n0 1 1 \n0 0 -1 \n\n Коэфициент определителя = 2\n", output);
        }

        [Fact]
        public void Swaps_in_the_row_with_the_smaller_nonzero_pivot()
        {
            // Both pivots are nonzero and 1 is smaller than 3, so the rows swap and the
            // coefficient becomes -1. Then 3 1 minus 3·(1 2) gives 0 -5.
            string output = Run("2\n2\n3 1\n1 2\n");
            Assert.Contains("Замена строки 1 на строку 2\n1 2 \n3 1 \n\n Коэфициент определителя = -1\n", output);
            Assert.Contains("1 2 \n0 -5 \n\n Коэфициент определителя = -1\n", output);
        }

        [Fact]
        public void A_zero_on_the_diagonal_swaps_in_a_nonzero_pivot_and_a_zero_column_stays()
        {
            string output = Run("3\n3\n0 2 1\n1 1 1\n2 1 0\n");
            Assert.Contains("Замена строки 1 на строку 2\n", output);
            Assert.Contains("Вычитание строки 1 помноженной на 2 из строки 3\n", output);
            // Row 3 is now 0 -1 -2, whose pivot is smaller than the 2 in row 2. The second swap
            // returns the coefficient to 1.
            Assert.Contains("Замена строки 2 на строку 3\n", output);
            Assert.Contains("Вычитание строки 2 помноженной на -2 из строки 3\n", output);
            Assert.Contains("1 1 1 \n0 -1 -2 \n0 0 -3 \n\n Коэфициент определителя = 1\n", output);

            output = Run("2\n2\n0 1\n0 2\n");
            Assert.DoesNotContain("строки", output);
        }

        [Fact]
        public void More_rows_than_columns_plus_one_stops_at_the_last_column()
        {
            // With 4 rows and 2 columns, elimination ends after column 2 and leaves two zero rows.
            string output = Run("4\n2\n1 2\n3 4\n5 6\n7 8\n");
            Assert.Contains("1 2 \n0 -2 \n0 0 \n0 0 \n\n Коэфициент определителя = 1\n", output);
        }
    }
}
