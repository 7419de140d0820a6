/*
 * Reads a matrix order and an iteration count, builds the fixed tridiagonal matrix, and times
 * solving it for the right side f[i] = i, first in C# and then through a native library, printing
 * both times.
 */
using System;
using System.Runtime.InteropServices;

namespace Matrix
{
    class Program
    {
        /// <summary>
        /// Imported from the native library; the array is passed as the right side and time by
        /// reference, so both the return value and whatever it writes to time are printed.
        /// </summary>
        [DllImport("Matrix3D DLL.dll", EntryPoint = "EvaluatePlus")]

        public static extern int EvaluatePlus(int Order, int Num_operations, double[] Right_path, ref int time);

        static void Main(string[] args)
        {
            int Num_of_iterations = 0;
            int order = 0;
            int Sharp_time, PlusTime;
            Console.Write("Vvedite poradok matrici: ");
            order = int.Parse(Console.ReadLine());
            Console.Write("Vvedite chislo iteraciy: ");
            Num_of_iterations = int.Parse(Console.ReadLine());
            Console.WriteLine();
            Matrix3D matrix = new Matrix3D(order);
            if (order < 10)
            {
                Console.WriteLine("\nMatrix is:\n");
                Console.Write(matrix.ToString());
                Console.WriteLine("\n\n");
            }

            double[] f = new double[order];
            for (int i = 0; i < order; i++)
                f[i] = i;
            Sharp_time = matrix.EvaluateSharp(order, Num_of_iterations, f);
            Console.WriteLine("Vrema 1 (До#): {0}", Sharp_time);

            int RefTime = 0;
            PlusTime = EvaluatePlus(order, Num_of_iterations, f, ref RefTime);
            Console.WriteLine("Vrema 2 (C++): {0}", PlusTime);
            Console.WriteLine("Vrema 2 (ref): {0}", RefTime);
            Console.ReadKey();
        }
    }
}
