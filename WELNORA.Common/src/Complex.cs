/*
 * Holds complex numbers in two forms. Complex is a single value whose operators each return a new
 * object. ComplexList keeps a sequence as parallel real and imaginary arrays, which FFTHelper
 * reads directly and uses for its result.
 */
using System;

namespace WELNORA.Common
{
    public class Complex
    {
        public double Re;
        public double Im;

        public Complex(double re, double im)
        {
            Re = re;
            Im = im;
        }

        public double Modulus()
        {
            return Math.Sqrt(Re * Re + Im * Im);
        }

        public static Complex operator +(Complex a, Complex b)
        {
            return new Complex(a.Re + b.Re, a.Im + b.Im);
        }

        public static Complex operator -(Complex a, Complex b)
        {
            return new Complex(a.Re - b.Re, a.Im - b.Im);
        }

        public static Complex operator *(Complex a, Complex b)
        {
            // Product rule (ac - bd) + (ad + bc)i; for example (1+2i)(3+4i) gives -5 + 10i.
            return new Complex(a.Re * b.Re - a.Im * b.Im, a.Re * b.Im + a.Im * b.Re);
        }
    }

    /// <summary>
    /// 复数序列，实部与虚部分别存放。
    /// </summary>
    public class ComplexList
    {
        public double[] _ComplexList_Re;
        public double[] _ComplexList_Im;

        public ComplexList(double[] re)
        {
            // Clones the real values so later changes to the caller's array don't reach the list,
            // and starts every imaginary part at zero.
            _ComplexList_Re = (double[])re.Clone();
            _ComplexList_Im = new double[re.Length];
        }

        internal ComplexList(double[] re, double[] im)
        {
            // Keeps the given arrays without copying them. Both must have the same length, since
            // Count reads only the real array.
            _ComplexList_Re = re;
            _ComplexList_Im = im;
        }

        internal int Count
        {
            get { return _ComplexList_Re.Length; }
        }

        public Complex this[int index]
        {
            get { return new Complex(_ComplexList_Re[index], _ComplexList_Im[index]); }
        }
    }
}
