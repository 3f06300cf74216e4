/*
 * Computes an iterative radix-2 FFT. The input is copied into new arrays in bit-reversed order,
 * then butterfly stages of length 2, 4, up to N combine pairs in place. The result comes back as a
 * new ComplexList.
 */
using System;

namespace WELNORA.Common
{
    public static class FFTHelper
    {
        /// <summary>
        /// 基 2 快速傅里叶变换。n 向上取到 2 的幂并经 ref 返回，input 不足 n 点的部分补零。
        /// flag = 1 为正变换（核 e^-j），flag = -1 为反向核 e^+j（不除以 n）；两者幅值相同。
        /// </summary>
        public static ComplexList fft_core(ComplexList input, ref int n, int flag = 1)
        {
            int N = 1;
            // For example, n = 1000 becomes 1024 and is written back to the caller's n; input
            // points beyond N are not read.
            while (N < n)
                N <<= 1;
            n = N;
            double[] re = new double[N];
            double[] im = new double[N];
            // 按位反序放入
            int bits = (int)Math.Round(Math.Log(N, 2));
            for (int i = 0; i < N && i < input.Count; i++)
            {
                int j = 0;
                for (int b = 0; b < bits; b++)
                    j |= ((i >> b) & 1) << (bits - 1 - b);
                re[j] = input._ComplexList_Re[i];
                im[j] = input._ComplexList_Im[i];
            }
            for (int len = 2; len <= N; len <<= 1)
            {
                double arg = -flag * 2 * Math.PI / len;
                for (int start = 0; start < N; start += len)
                {
                    for (int k = 0; k < len / 2; k++)
                    {
                        // Each butterfly multiplies the upper element by the twiddle factor at
                        // angle arg * k and replaces the pair with their sum and difference.
                        double wr = Math.Cos(arg * k), wi = Math.Sin(arg * k);
                        int a = start + k, b = a + len / 2;
                        double tr = re[b] * wr - im[b] * wi;
                        double ti = re[b] * wi + im[b] * wr;
                        re[b] = re[a] - tr;
                        im[b] = im[a] - ti;
                        re[a] += tr;
                        im[a] += ti;
                    }
                }
            }
            return new ComplexList(re, im);
        }
    }
}
