/*
 * Tests Matrix3D both in process and as the built Matrix.dll run as a child process. The
 * in-process tests check the text layout, check that Evaluate's result solves the system by
 * multiplying it back, and check that EvaluateSharp writes its solution only for orders below ten.
 * The last test feeds input through stdin and compares the two printed solutions.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Matrix.Tests
{
    public class Matrix3DTests
    {
        /// <summary>
        /// Builds a right-hand side of 0, 1, ..., order-1, so order 3 gives {0, 1, 2}.
        /// </summary>
        static double[] RightPart(int order)
        {
            return Enumerable.Range(0, order).Select(i => (double)i).ToArray();
        }

        [Fact]
        public void ToStringPrintsTheTridiagonalMatrix()
        {
            Assert.Equal("100\t1\t0\t\n1\t100\t1\t\n0\t1\t100\t\n", new Matrix3D(3).ToString());
        }

        [Fact]
        public void EvaluateSolvesTheSystem()
        {
            Matrix3D matrix = new Matrix3D(5);
            double[] f = RightPart(5);
            double[] Y = matrix.Evaluate(f);
            for (int i = 0; i < 5; i++)
            {
                // Rebuilds row i of matrix times Y through the indexer, so the check holds however
                // Evaluate reaches its answer.
                double row = 0;
                for (int j = 0; j < 5; j++)
                    row += matrix[i, j] * Y[j];
                Assert.Equal(f[i], row, 1e-12);
            }
        }

        [Theory]
        [InlineData(3)]
        [InlineData(10)]
        public void EvaluateSharpPrintsTheSolutionOnlyUnderOrderTen(int order)
        {
            Matrix3D matrix = new Matrix3D(order);
            double[] f = RightPart(order);
            // Console output is restored in finally, so a throwing call cannot leave later tests
            // writing into this capture.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int time;
            try
            {
                time = matrix.EvaluateSharp(order, 2, f);
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.True(time >= 0);
            // Expected text uses Evaluate's own values in default double formatting; output is
            // normalised to "\n" so the comparison works on any platform.
            string expected = order < 10
                ? "Solution: \n" + string.Concat(matrix.Evaluate(f).Select(y => y + "\n"))
                : "";
            Assert.Equal(expected, output.ToString().Replace(Environment.NewLine, "\n"));
        }

        [Fact]
        public void ProgramSolvesInCSharpAndInCPlusPlus()
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "Matrix.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using Process program = Process.Start(start);
            program.StandardInput.Write("3\n2\n");
            program.StandardInput.Close();
            // Trimming drops "\r" and trailing tabs, so exact matches such as "Solution:" work.
            string[] lines = program.StandardOutput.ReadToEnd().Split('\n').Select(l => l.TrimEnd()).ToArray();
            program.StandardError.ReadToEnd(); // Console.ReadKey throws at the end, as stdin is redirected.
            program.WaitForExit();

            Assert.Contains("100\t1\t0", lines);
            int[] solutions = Enumerable.Range(0, lines.Length).Where(i => lines[i] == "Solution:").ToArray();
            Assert.Equal(2, solutions.Length);
            // Parses the three lines after a "Solution:" header with the invariant culture.
            Func<int, double[]> values = s => lines.Skip(s + 1).Take(3).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
            double[] sharp = values(solutions[0]), plus = values(solutions[1]);
            for (int i = 0; i < 3; i++)
                Assert.Equal(sharp[i], plus[i], 1e-12);
            // Each timing line directly follows its three solution values, four lines below the
            // header.
            Assert.StartsWith("Vrema 1", lines[solutions[0] + 4]);
            Assert.StartsWith("Vrema 2 (C++): ", lines[solutions[1] + 4]);
            Assert.StartsWith("Vrema 2 (ref): ", lines[solutions[1] + 5]);
        }
    }
}
