/*
 * Stores a tridiagonal matrix as three diagonal arrays and solves linear systems with it. The
 * constructor fills a fixed pattern, the indexer maps a cell onto one array, and ToString prints
 * through the indexer. Evaluate runs a forward sweep and back substitution (the Thomas algorithm),
 * and EvaluateSharp repeats it for timing.
 */
using System;

namespace Matrix
{
    public class Matrix3D
    {
        #region Fields

        int order;
        /// <summary>
        /// right[i] holds entry (i, i+1), left[i] holds (i, i-1) and middle[i] holds (i, i), all
        /// indexed by row.
        /// </summary>
        double[] right;
        double[] middle;
        double[] left;

        #endregion

        #region Constructors

        public Matrix3D(int n)
        {
            order = n;

            right = new double[order];
            left = new double[order];
            middle = new double[order];

            for (int i = 0; i < order; i++)
            {
                right[i] = 1;
                middle[i] = 100;
                left[i] = 1; 
            }
            // Row 0 has no entry left of the diagonal and the last row none right of it, so these
            // slots are zeroed before Evaluate reads them.
            left[0] = 0;
            right[order - 1] = 0;
        }

        #endregion

        #region Indexers
        public double this[int i, int j]
        {
            get
            {
                // Only offsets -1, 0 and 1 are stored: (2,1) reads left[2], while (0,3) falls to
                // default and reads 0.
                switch (i - j)
                {
                    case 0:
                        return middle[i]; 

                    case 1:
                        return left[i];

                    case -1:
                        return right[i];

                    default:
                        return 0;
                }

            }
    }

        #endregion

        #region Properties

        public int Order
        {
            get { return order; }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            string stringMatrix = "";
            for (int i = 0; i < order; i++)
            {
                for (int j = 0; j < order; j++)
                    stringMatrix += this[i, j] + "\t";
                stringMatrix += "\n";
            }

            return stringMatrix;
        }

        public double[] Evaluate(double[] f)
        {
            double[] Y = new double[order];
            double[] c = new double[order];
            double[] g = new double[order];
            // c holds eliminated super-diagonal factors and g the transformed right side, each row
            // dividing by middle[i] - c[i-1]*left[i]; with 100 and 1 here, c[0] is 0.01 and that
            // divisor stays near 100.
            c[0] = this.right[0] / this.middle[0];
            g[0] = f[0] / this.middle[0];
            for (int i = 1; i < order; i++)
            {
                c[i] = right[i] / (middle[i] - c[i - 1] * left[i]);
                g[i] = (f[i] - left[i] * g[i - 1]) / (middle[i] - c[i - 1] * left[i]);
            }
            // right[order-1] is 0, so the last unknown equals g directly and back substitution
            // fills the earlier rows.
            Y[order - 1] = g[order - 1];
            for (int k = order - 2; k >= 0; k--)
            {
                Y[k] = g[k] - c[k] * Y[k + 1];
            }
            return Y;
        }

        public int EvaluateSharp(int Order, int Repeat, double[] f)
        {
            Matrix3D matrix = new Matrix3D(Order);
            
            //Залипон для инициализации
            double[] Result = new double [] {0};

            // TickCount counts milliseconds, so the result is elapsed milliseconds for all Repeat
            // solves.
            int time = Environment.TickCount;
            for (int i = 0; i < Repeat; i++)
                Result = Evaluate(f);
            if (order < 10)
            {
                Console.WriteLine("Solution: ");
                foreach (double r in Result)
                    Console.WriteLine(r);
            }
            return Environment.TickCount - time;
            
        }

        #endregion

    }
}
