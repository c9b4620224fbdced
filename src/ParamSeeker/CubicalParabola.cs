/*
 * Cubic Hermite interpolation on one interval [x0, x1]. The constructor turns the end values and
 * end slopes into coefficients of a cubic in t = (x − x0)/(x1 − x0). GetValue and GetDerivative
 * evaluate the cubic and its slope in x, and both throw for x outside the interval. Debug writes
 * sampled points to a text file.
 */
using System;
using System.IO;

namespace ParamSeeker
{
    public class CubicalParabola
    {
        double x0;
        double x1;
        double a;
        double b;
        double c;
        double d;

        public CubicalParabola(double x0, double x1, double f0, double f1, double d0, double d1)
        {
            // Slopes are scaled to be per unit t, which makes a+b+c+d = f1 and b+2c+3d = _d1. For
            // example, 0, 2, 0, 4, 0, 4 give c = 4 and d = 0, so p(t) = 4t², which is f(x) = x².
            double _d0 = d0 * (x1 - x0);
            double _d1 = d1 * (x1 - x0);
            this.x0 = x0;
            this.x1 = x1;
            a = f0;
            b = _d0;
            c = 3.0 * (f1 - f0) - 2.0 * _d0 - _d1;
            d = 2.0 * (f0 - f1) + _d0 + _d1;
        }

        public double GetValue(double x)
        {
            if (x < x0 || x > x1)
                throw new Exception("Cubical parabola interpolation error: parameter x out of range");
            double t = (x - x0) / (x1 - x0);
            return a + b * t + c * Math.Pow(t, 2.0) + d * Math.Pow(t, 3.0);
        }

        public double GetDerivative(double x)
        {
            if (x < x0 || x > x1)
                throw new Exception("Cubical parabola interpolation error: parameter x out of range");
            double t = (x - x0) / (x1 - x0);
            // Dividing by the interval length turns the slope in t back into a slope in x.
            return (b + 2.0 * c * t + 3.0 * d * Math.Pow(t, 2.0)) / (x1 - x0);
        }

        public void Debug()
        {
            int num = 100;
            double x;
            // ZAPIS
            using (TextWriter tw = new StreamWriter("logfile.txt"))
            {
                tw.WriteLine("Step" + "\t" + "x" + "\t" + "f(x)" + "\t" + "f'(x)");
                for (int i = 0; i <= num; i++)
                {
                    // Steps i = 0 to 100 give 101 evenly spaced samples from x0 towards x1.
                    x = x0 + (x1 - x0) / num * i;
                    tw.WriteLine(i + "\t" + x + "\t" + GetValue(x) + "\t" + GetDerivative(x));
                }
            }
        }
    }
}
