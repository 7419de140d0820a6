// Matrix3D DLL: the native C++ half of Program, loaded by Program.EvaluatePlus through DllImport.
// It solves the same system as Matrix3D.EvaluateSharp, on the same matrix and the same way.
#include <chrono>
#include <cstdio>
#include <vector>

using namespace std;

// Forward elimination into c and g, then back substitution, as Matrix3D.Evaluate does.
static vector<double> Evaluate(int order, const vector<double>& left, const vector<double>& middle,
    const vector<double>& right, const double* f)
{
    vector<double> Y(order), c(order), g(order);
    c[0] = right[0] / middle[0];
    g[0] = f[0] / middle[0];
    for (int i = 1; i < order; i++)
    {
        c[i] = right[i] / (middle[i] - c[i - 1] * left[i]);
        g[i] = (f[i] - left[i] * g[i - 1]) / (middle[i] - c[i - 1] * left[i]);
    }
    Y[order - 1] = g[order - 1];
    for (int k = order - 2; k >= 0; k--)
    {
        Y[k] = g[k] - c[k] * Y[k + 1];
    }
    return Y;
}

// Solves A·Y = Right_path Num_operations times; the elapsed milliseconds go through time and back.
extern "C" int EvaluatePlus(int Order, int Num_operations, double* Right_path, int* time)
{
    // The matrix as the Matrix3D constructor builds it.
    vector<double> right(Order, 1), middle(Order, 100), left(Order, 1);
    left[0] = 0;
    right[Order - 1] = 0;

    vector<double> Result(1, 0);
    auto start = chrono::steady_clock::now();
    for (int i = 0; i < Num_operations; i++)
        Result = Evaluate(Order, left, middle, right, Right_path);
    if (Order < 10)
    {
        printf("Solution: \n");
        for (double r : Result)
            printf("%.17g\n", r);
        fflush(stdout);
    }
    *time = (int)chrono::duration_cast<chrono::milliseconds>(chrono::steady_clock::now() - start).count();
    return *time;
}
