/*
 * Computes spectra of sampled signals and plots them on the docked chart control. The file-load
 * path reads two comma-separated columns, transforms each through FFTHelper.fft_core and plots the
 * per-bin decibel difference between them. CalculateWaveFFT does the same for arrays handed in by
 * a caller. A cosine test plot is drawn at construction. FftRun chains window, bit-reverse
 * reorder, butterfly and axis conversion on one cloned array, while fft_frequency is a separate
 * complex transform that returns its own result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.Controls;
namespace WELNORA.Dialogs
{
    public partial class FFT_Form7 : Form
    {
        public FFT_Form7()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it draws on chartControl1, which exists only
            // from that call on; the test spectrum is what the form shows first.
            TestCosFFT();
        }


        private void LoadWaveFFT()
        {
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Each line must hold at least two comma-separated numbers, first acceleration
                // then velocity; a missing field or non-number throws from the indexing or Parse.
                string[] lines = FileHelper.ReadLines(dialog.FileName);
                double fs = 7500;
                int N = lines.Length;
                double[] AaInput = new double[N];
                double[] VvInput = new double[N];
                for (int i = 0; i < N; i++)
                {
                    AaInput[i] = double.Parse(lines[i].Split(',')[0]);//加速度数据
                    VvInput[i] = double.Parse(lines[i].Split(',')[1]);//速度数据
                }

                int n = AaInput.Length;
                // n is passed by ref to both calls, so the value the first call leaves in n is
                // what the second call starts from, and it also sets the loop count below.
                ComplexList complistAa = FFTHelper.fft_core(new ComplexList(AaInput), ref n);
                ComplexList complistVv = FFTHelper.fft_core(new ComplexList(VvInput), ref n);
                List<double[]> listValue = new List<double[]>();
                List<double> listXValue = new List<double>();
                // fft_core pads to a power of two and returns it in n, so the spacing is fs / n,
                // e.g. 1000 lines padded to 1024 give 7500 / 1024 Hz.
                double f = fs / n; //频率间隔
                for (int i = 0; i < n; i++)//计算转换关系
                {

                    double[] value = new double[2];
                    // Per-bin gain in dB, 20·log10(|V|/|A|) written as a difference of logs; for
                    // example |V| 10 and |A| 1 give 20 − 0 = 20 dB. A zero modulus gives an
                    // infinite value.
                    value[0] = 20 * Math.Log10(complistVv[i].Modulus()) - 20 * Math.Log10(complistAa[i].Modulus());
                    listXValue.Add(Math.Round(i * f, 2));
                    listValue.Add(value);
                }
                WaveInfo info = new WaveInfo("", Color.Red);
                info.Type = "SS";
                info.Format = "";
                // Formatting "{0}" into "{0}HZ" yields the literal "{0}HZ", which is left as a
                // placeholder for the chart's own label formatting.
                string xFormat = string.Format("{0}HZ", "{0}");
                List<WaveInfo> listWaveBrand = new List<WaveInfo> { info, };

                // All n bins are plotted here, unlike CalculateWaveFFT, which stops at half.
                chartControl1.RealTimeInit(listWaveBrand, "频谱分析", xFormat, n);
                chartControl1.RealTimeWave(listValue, listXValue);
            }
        }

        public void CalculateWaveFFT(double[] UU, double[] VV, double fs = 1000)
        {
            // Inputs of unequal length are ignored and the chart is left unchanged.
            if (!(UU.Length == VV.Length))
                return;
            int n = UU.Length;
            ComplexList complistAa = FFTHelper.fft_core(new ComplexList(UU), ref n, -1);
            ComplexList complistVv = FFTHelper.fft_core(new ComplexList(VV), ref n, -1);
            List<double> listXValue = new List<double>();
            List<double[]> listValue = new List<double[]>();
            // The spacing is taken before the cap below, so capping shortens the plot but keeps
            // the frequency labels of the full transform.
            double f = fs / n; //频率间隔
            // With the cap at 20000, at most 10000 bins (n/2) are plotted.
            if (n > 20000)
                n = 20000;
            for (int i = 0; i < n/2; i++)//计算转换关系
            {

                double[] value = new double[1];
                value[0] = 20 * Math.Log10(complistVv[i].Modulus()) - 20 * Math.Log10(complistAa[i].Modulus());
                listXValue.Add(Math.Round(i * f, 2));
                listValue.Add(value);
            }
            WaveInfo info = new WaveInfo("", Color.Red);
            info.Type = "SS";
            info.Format = "";
            string xFormat = string.Format("{0}HZ", "{0}");
            List<WaveInfo> listWaveBrand = new List<WaveInfo> { info, };

            chartControl1.RealTimeInit(listWaveBrand, "", xFormat, n/2);
            chartControl1.RealTimeWave(listValue, listXValue);
            
        }
        private void TestCosFFT()
        {

            int n = 512;
            double fs = 100;
            double[] dataIn = new double[n];
            for (int i = 0; i < n; i++)
            {
                // The phase step is 2π·100/512, so the test signal completes 100 cycles over 512
                // samples and its energy falls on bin 100. With f = 100/512 ≈ 0.195, that bin is
                // labelled 19.53 Hz.
                dataIn[i] = 1 * Math.Cos(2 * Math.PI * i * fs / n);
            }




            int n2 = dataIn.Length;

            ComplexList complistAa = FFTHelper.fft_core(new ComplexList(dataIn), ref n2, -1);
            List<double> listFre = new List<double>();
            List<double[]> listValue = new List<double[]>();
            double f = fs / n; //频率间隔
            for (int i = 0; i < n2; i++)//计算转换关系
            {
                // Only element 0 is set, so the second series (the yellow one) stays at 0.
                double[] value = new double[2];
                value[0] = Math.Abs(complistAa._ComplexList_Re[i]);
                listValue.Add(value);
                listFre.Add(Math.Round(i * f, 2));
            }
            // Bin 0 is dropped from both lists together, keeping values and labels aligned.
            listValue.RemoveAt(0);
            listFre.RemoveAt(0);
            WaveInfo info1 = new WaveInfo("实部", Color.Red);
            WaveInfo info = new WaveInfo("虚部", Color.Yellow);
            info1.Format = "";
            info.Format = "";
            string xFormat = "{0}HZ";
            info.AxisY = AxisY.Left;
            List<WaveInfo> listWaveBrand = new List<WaveInfo> { info1, info };

            chartControl1.RealTimeInit(listWaveBrand, "频谱分析", xFormat, n);
            chartControl1.RealTimeWave(listValue, listFre);
        }
        private void TestCosFFT_freq()
        {

        }
        private void Test_FftRun()
        {
        }

        private Complex[] fft_frequency(Complex[] sourceData, int countN)
        {
            // countN has to be a power of two; the log is rounded to an int, so for other sizes r
            // stages do not match the array length.
            int r = Convert.ToInt32(Math.Log(countN, 2)); //log(2, countN)
            Complex[] x1 = new Complex[countN];
            Complex[] x2 = new Complex[countN];
            x1 = (Complex[])sourceData.Clone(); //保留原始信号数据副本
            // Twiddle table p[i] = e^(−2πi·i/countN), holding the first half of the unit circle,
            // which is all that the butterflies index.
            Complex[] p = new Complex[countN / 2];
            for (int i = 0; i < countN / 2; i++)
            {
                double arg = -i * Math.PI * 2 / countN;
                p[i] = new Complex(Math.Cos(arg), Math.Sin(arg));
            }
            for (int i = 0; i < r; i++)
            {
                // At stage i there are 2^i groups, each 2^(r−i) long. The group's first half takes
                // the sum of its halves, and the second half takes their difference times a
                // twiddle whose index is scaled by lb.
                int lb = 1 << i; //2^i
                int lb2 = 1 << r - i; //2^(r-i)
                for (int j = 0; j < lb; j++)
                {
                    int bstart = j * lb2; //分组
                    for (int k = 0; k < lb2 / 2; k++)
                    {
                        x2[k + bstart] = x1[k + bstart] + x1[k + bstart + lb2 / 2];
                        x2[k + lb2 / 2 + bstart] = (x1[k + bstart] - x1[k + bstart + lb2 / 2]) * p[k * lb];
                    }
                }
                // The clone makes the next stage read from a snapshot, so writes into x2 do not
                // disturb its inputs.
                x1 = (Complex[])x2.Clone();
            }
            // The decimation-in-frequency stages leave the output in bit-reversed order, so each
            // entry is moved to the index with its r bits mirrored. For countN 8, k 1 (001) goes
            // to 4 (100) and k 6 (110) goes to 3 (011).
            for (UInt32 k = 0; k < countN; k++)
            {
                UInt32 reversed = 0;
                UInt32 bits = k;
                for (int j = 0; j < r; j++)
                {
                    reversed <<= 1;
                    reversed |= bits & 1;
                    bits >>= 1;
                }
                x2[reversed] = x1[k];
            }
            return x2;
        }

        //二次FFT计算
        private double[][] FftRun(double[] waveData, byte windowFuctionType, int sampleFreq)
        {
            // Cloning keeps the caller's waveData unchanged, because every later step rewrites
            // fftArray in place.
            double[] fftArray = (double[])waveData.Clone();
            WindowFuctionCross(ref fftArray, windowFuctionType); //加窗处理
            // The reorder must come before FFT_butterfly, which expects bit-reversed input.
            DataSort(ref fftArray);
            FFT_butterfly(ref fftArray);
            double[][] fftResultArray = new double[2][];
            FFTResult_Change(fftArray, sampleFreq, ref fftResultArray);
            return fftResultArray;
        }

        private void WindowFuctionCross(ref double[] dataReal, byte windowFuctionType)
        {
            // Any value other than 1, 2 or 3 leaves the data unwindowed.
            switch (windowFuctionType)
            {
                case 1:
                    WindowFuction_Hamming(ref dataReal);
                    break;
                case 2:
                    WindowFuction_Hanning(ref dataReal);
                    break;
                case 3:
                    WindowFuction_Rectangular(ref dataReal);
                    break;
            }
        }

        /// <summary>
        /// Both ends take the Hamming end weight 0.08 and the interior is weighted by the loop,
        /// which needs at least two samples. A one-sample array has both ends on the same index.
        /// </summary>
        private void WindowFuction_Hamming(ref double[] dataReal)
        {
            int dataRealCount = dataReal.Length;
            dataReal[0] *= 0.08;
            for (int i = 1; i < dataRealCount - 1; i++)
            {
                dataReal[i] = dataReal[i] * (0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (dataRealCount - 1))); //计算窗
            }
            dataReal[dataRealCount - 1] *= 0.08;
        }

        private void WindowFuction_Hanning(ref double[] dataReal)
        {
            int dataRealCount = dataReal.Length;
            // The Hann weight 0.5 − 0.5·cos is 0 at both ends, so the end samples are zeroed
            // directly.
            dataReal[0] = 0;
            for (int i = 1; i < dataRealCount - 1; i++)
            {
                dataReal[i] = dataReal[i] * (0.5 - 0.5 * Math.Cos(2 * Math.PI * i / (dataRealCount - 1))); //计算窗
            }
            dataReal[dataRealCount - 1] = 0;
        }

        private void WindowFuction_Rectangular(ref double[] dataReal)
        {
            int dataRealCount = dataReal.Length;
            // Only the two end samples are zeroed; interior samples keep weight 1.
            dataReal[0] = 0;
            dataReal[dataRealCount - 1] = 0;
        }

        private void DataSort(ref double[] dataReal)
        {
            int dataRealCount = dataReal.Length;
            int[] bitchanged = new int[dataRealCount]; //int默认初始化为0
            // The bit count comes from a floating-point log truncated to int, so the length is
            // taken as a power of two.
            int TWOtoM = (int)(Math.Log(dataRealCount) / Math.Log(2));
            double[] dataCopy = new double[dataRealCount];
            dataReal.CopyTo(dataCopy, 0);
            for (int i = 0; i < TWOtoM; i++)
            {
                int interval = (int)Math.Pow(2, i);
                // Bit i of j, read as (j / 2^i) % 2, contributes 2^(M−i−1) to the mirrored index.
                // For length 8, j 6 (110) sets bits 1 and 2, giving 2 + 1 = 3.
                int distance = (int)Math.Pow(2, TWOtoM - i - 1); //调序间距
                for (int j = 0; j < dataRealCount; j++)
                {
                    if (j / interval % 2 != 0)
                        bitchanged[j] += distance;
                }
            }
            for (int j = 0; j < dataRealCount; j++)
            {
                // Position j takes the sample from its bit-reversed index, read from dataCopy so
                // that the swaps do not overwrite sources still needed.
                dataReal[j] = dataCopy[bitchanged[j]];
            }
        }

        /// <summary>
        /// Radix-2 butterfly on data already in bit-reversed order, so the length is taken as a
        /// power of two. The imaginary parts start at zero, and the result is overwritten in place
        /// with each magnitude over the largest magnitude in decibels.
        /// </summary>
        private void FFT_butterfly(ref double[] dataReal)
        {
            if (dataReal.Length == 0)
                return;
            int dataRealCount = dataReal.Length;
            double[] dataImage = new double[dataRealCount];
            double[] dataRealFactor = new double[dataRealCount];
            double[] dataImageFactor = new double[dataRealCount];
            double tempReal = 0;
            double tempImage = 0;

            double temp1Real = 0;
            double temp1Image = 0;
            double dataDecibel_max = 0; //最大分贝

            for (int i = 0; i < dataRealCount; i++)
            {
                dataImage[i] = 0; //第一次蝶形运算里面的虚部全为0
            }

            //蝶形运算
            int TWOtoM = (int)(Math.Log(dataRealCount) / Math.Log(2));
            for (int i = 0; i < TWOtoM; i++)
            {
                int distance1 = (int)Math.Pow(2, i);
                int distance2 = distance1;
                // step is the number of butterfly groups in this stage. The twiddle for offset j
                // is e^(−2πi·step·j/N), and w walks through the groups in strides of 2^(i+1). For
                // N 8 at stage 0, the pairs are (0,1), (2,3), (4,5) and (6,7).
                int step = (int)Math.Pow(2, TWOtoM - 1 - i);
                for (int j = 0; j < distance2; j++)
                {
                    dataRealFactor[j] = Math.Cos(2 * Math.PI / dataRealCount * step * j); //实数
                    dataImageFactor[j] = -Math.Sin(2 * Math.PI / dataRealCount * step * j); //虚数
                    for (int blk = 0, w = j; blk < step; blk++, w += (int)Math.Pow(2, i + 1))
                    {
                        tempReal = dataReal[w];
                        tempImage = dataImage[w];
                        temp1Real = dataReal[w + distance1];
                        temp1Image = dataImage[w + distance1];
                        // The four updates use tempReal and tempImage, saved before any write, so
                        // both outputs of a pair come from the old values. They compute a + bW and
                        // a − bW in real and imaginary parts.
                        dataReal[w] = tempReal + temp1Real * dataRealFactor[j] - temp1Image * dataImageFactor[j];
                        dataImage[w] = tempImage + temp1Image * dataRealFactor[j] + temp1Real * dataImageFactor[j];
                        dataReal[w + distance1] = tempReal - temp1Real * dataRealFactor[j] + temp1Image * dataImageFactor[j];
                        dataImage[w + distance1] = tempImage - temp1Image * dataRealFactor[j] - temp1Real * dataImageFactor[j];
                    }
                }
            }

            //幅值转对数值(分贝)
            dataDecibel_max = 0;
            for (int i = 0; i < dataRealCount; i++)
            {
                // The magnitude overwrites the real part, and the running maximum is kept for the
                // normalisation that follows.
                dataReal[i] = Math.Sqrt(dataReal[i] * dataReal[i] + dataImage[i] * dataImage[i]);
                if (dataReal[i] >= dataDecibel_max)
                    dataDecibel_max = dataReal[i];
            }
            //求对数，dataDecibel_max默认为0
            for (int i = 0; i < dataRealCount; i++)
            {
                // 20*log10 of magnitude over max, so the peak becomes 0 dB and the other bins are
                // negative. A zero bin gives negative infinity, and an all-zero input gives 0/0,
                // which is NaN.
                dataReal[i] = 20 * Math.Log10(dataReal[i] / dataDecibel_max); //分贝
            }
        }

        private void FFTResult_Change(double[] dataReal, int sampleFreq, ref double[][] fftResultArray)
        {
            int dataRealCount = dataReal.Length;
            double[] fftResultReal = (double[])dataReal.Clone();
            // The clone in slot 0 only reserves an array of the right length, since the loop
            // replaces every entry with a frequency. Slot 1 is the caller's array itself, not a
            // copy.
            fftResultArray[0] = fftResultReal;
            fftResultArray[1] = dataReal;
            for (int i = 0; i < dataRealCount; i++)
            {
                // Bin i is labelled as frequency i·fs/N. With fs 1000 and N 1024, bin 0 reads 0 Hz
                // and bin 1 reads 0.98 Hz.
                fftResultArray[0][i] = sampleFreq * (double)i / dataRealCount; //坐标换算
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Each load opens a file dialog and replots the chart only when the user confirms a
            // file.
            LoadWaveFFT();
        }
    }
}
