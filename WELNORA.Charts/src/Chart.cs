/*
 * Runs a multi-axis real-time chart. Waves are grouped by their Type, and each distinct type gets
 * one Y axis and one Curve; all parts live in the Items dictionary under string keys and are drawn
 * from there. RealTimeInit must run before anything else, and the constructor calls it with one
 * default wave, because it builds Items, wires each Curve's CallBack to its AxisY (and the first
 * Curve's also to the X axis and grid) and lays everything out. RealTimeWave queues incoming rows
 * into a pending list and a capped history under one lock. CalculateCurves later drains the
 * pending list, splitting each row into per-group arrays for the curves. Mouse events create or
 * update the cursor indicator and the selection area, whose scale messages flow back through
 * OnScaleChanged to every curve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using WELNORA.Models;

namespace WELNORA.Charts
{
    /// <summary>
    /// 图表类，分成坐标类和曲线类。坐标类包含X轴、N个Y轴和网格。曲线类包含N个Y轴的曲线数据
    /// </summary>
    public class Chart : Abstract, IDraw
    {
        #region 属性
        /// <summary>
        /// Width and Height write straight into the private rect, so setting them does not
        /// recompute Work or relayout the items; OnSizeChanged does that.
        /// </summary>
        public int Width
        {
            get { return rect.Width; }
            set { rect.Width = value; }
        }

        public int Height
        {
            get { return rect.Height; }
            set { rect.Height = value; }
        }

        /// <summary>
        /// 轴数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 各类型的波形数量
        /// </summary>
        public Dictionary<string, int> Types { get; set; }
        /// <summary>
        /// X轴属性
        /// </summary>
        public string[] CoorXs { get; set; }
        /// <summary>
        /// Y轴属性
        /// </summary>
        public string[] CoorYs { get; set; }
        /// <summary>
        /// 坐标轴的标注
        /// </summary>
        public string[] AxisYs { get; set; }
        /// <summary>
        /// 波形类型
        /// </summary>
        public List<WaveInfo> Waves { get; set; }

        /// <summary>
        /// 图表区总大小
        /// </summary>
        public Rectangle Rect { get { return rect; } set { rect = value; } }
        /// <summary>
        /// 坐标轴与边距的间矩
        /// </summary>
        public float Margin { get { return margin; } set { margin = value; } }
        /// <summary>
        /// 保存的数据量
        /// </summary>
        public int MAX_COUNT { get; set; }
        /// <summary>
        /// 显示的数据量
        /// </summary>
        public int SHOW_COUNT { get; set; }
        /// <summary>
        /// 曲线绘图区大小
        /// </summary>
        public RectangleF Work { get; set; }

        /// <summary>
        /// 图表中的绘制元素
        /// </summary>
        protected Dictionary<string, IDraw> Items { get; set; }

        /// <summary>
        /// 坐标指示
        /// </summary>
        public Coor Coor
        {
            // Coor and Area read Items by key, so they only work after CreateItems has stored the
            // "coor" and "area" keys as null; before that the dictionary indexer throws.
            get { return (Coor)Items["coor"]; }
            set { Items["coor"] = value; }
        }

        /// <summary>
        /// 选择区域
        /// </summary>
        public Area Area
        {
            get { return (Area)Items["area"]; }
            set
            {
                // Clearing an existing area first sends that area a plain EventArgs scale notice.
                // Installing an area into an empty slot subscribes the chart's OnScaleChanged to
                // its CallBack, so a finished selection rescales every curve. Replacing one area
                // with another takes neither branch.
                if (value == null && Items["area"] != null)
                {
                    ((Area)Items["area"]).OnScaleChanged(this, new EventArgs());
                }
                else if (value != null && Items["area"] == null)
                {
                    value.CallBack += OnScaleChanged;
                }
                Items["area"] = value;
            }
        }

        #region
        /// <summary>
        /// Rows received since the last CalculateCurves; this list is also the lock object for
        /// every access to it and to Curves.
        /// </summary>
        private List<double[]> mDatas = new List<double[]>();
        /// <summary>
        /// 待绘制数据
        /// </summary>
        public List<double[]> Curves = new List<double[]>();
        /// <summary>
        /// 标识
        /// </summary>
        private string Title { get; set; }
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public Chart(int width, int height)
            : this(width, height, 1)
        {

        }

        /// <summary>
        /// 指定轴数构造函数
        /// </summary>
        /// <param name="count"></param>
        public Chart(int width, int height, int count)
        {
            // Width and Height go into rect before RealTimeInit, because the layout it triggers
            // reads Rect; Count is overwritten there by the number of distinct wave types.
            Width = width;
            Height = height;
            Count = count;
            FixedZero = false;
            // Defaults: up to 50000 rows are kept, and 1000 are shown after each data update.
            MAX_COUNT = 50000;
            SHOW_COUNT = 1000;
            // Items and Types must exist before RealTimeInit, which clears and refills them.
            Items = new Dictionary<string, IDraw>();

            Types = new Dictionary<string, int>();

            var waves = new List<WaveInfo>()
            {
                new WaveInfo() { 
                Name = "通道一", 
                Color = Color.Red, 
                Type = "T" },
            };
            // A single default wave of type "T" makes one group, so a fresh chart already has one
            // axis and one curve.
            RealTimeInit(waves, "");
        }
        #endregion

        #region 创建默认控件
        /// <summary>
        /// 根据轴数创建曲线和坐标
        /// </summary>
        private void CreateItems()
        {
            // These per-wave label arrays are sized by the wave count, not the group count.
            CoorXs = new string[Waves.Count];
            CoorYs = new string[Waves.Count];
            AxisYs = new string[Waves.Count];

            Items["title"] = new Title(this, Title, Color.White);
            // The work area is computed before the grid, axes and curves are created with this
            // chart, so Work is already set for them; it depends on Count being set first.
            CreateWorkArea();
            CreateGrid();
            CreateAxisXY();
            CreateCurve();

            // The cursor and selection slots start empty but present, so the Coor and Area
            // properties can read them and Draw skips them.
            Items["coor"] = null;
            Items["area"] = null;
        }
        /// <summary>
        /// Counts the waves per Type: types A, B, A give {A: 2, B: 1}. The order of these keys
        /// defines the group index i that CreateCurve, CreateAxisXY and Columns all read by
        /// position.
        /// </summary>
        private void CalculateTypes(List<WaveInfo> waves)
        {
            Types.Clear();
            foreach (var item in waves)
            {
                if (Types.Keys.Contains(item.Type))
                {
                    Types[item.Type] += 1;
                }
                else
                {
                    Types[item.Type] = 1;
                }
            }
        }

        /// <summary>
        /// 绘图区
        /// </summary>
        private Rectangle rect = new Rectangle();

        /// <summary>
        /// 区域间矩
        /// </summary>
        private float margin = 50f;

        /// <summary>
        /// 是否固定坐标为0开始，默认为false
        /// </summary>
        public bool FixedZero { get; set; }

        private Random RandomNum = new Random((int)DateTime.Now.Ticks);
        #endregion

        #region 公共方法
        /// <summary>
        /// Rebuilds the chart for a new set of waves. It clears pending and stored rows under the
        /// data lock, regroups the waves by type, recreates every item and rewires the callbacks.
        /// Any cursor, selection or Curve history is discarded along with the old Items.
        /// </summary>
        public void RealTimeInit(List<WaveInfo> waves, string title)
        {
            Title = title;
            lock (mDatas)
            {
                mDatas.Clear();
                Curves.Clear();
            }
            Waves = waves;
            CalculateTypes(Waves);
            // Count must be set before CreateItems, because the work area, axes and curves are all
            // built from it.
            Count = Types.Keys.Count;

            Items.Clear();
            CreateItems();

            for (int i = 0; i < Count; i++)
            {
                // The waves of group i are those of its type, wherever they stand in the list.
                foreach (int j in Columns(i))
                {
                    ((AxisY)Items["axisY" + i]).Names.Add(Waves[j].Name);
                    ((AxisY)Items["axisY" + i]).Colors.Add(Waves[j].Color);
                    ((Curve)Items["curve" + i]).Colors.Add(Waves[j].Color);
                }

                ((Curve)Items["curve" + i]).CallBack += ((AxisY)Items["axisY" + i]).OnScaleChanged;
            }

            ((Curve)Items["curve0"]).CallBack += ((AxisX)Items["axisX"]).OnScaleChanged;
            ((Curve)Items["curve0"]).CallBack += ((Grid)Items["grid"]).OnScaleChanged;

            // Lays out the new items against the current Rect once they are wired.
            OnSizeChanged(this, new EventArgs());
        }
        /// <summary>
        /// 绘制数据
        /// </summary>
        /// <param name="datas"></param>
        public void RealTimeWave(List<double[]> datas)
        {
            // Rows go to both lists under the lock. CalculateCurves reads each row by wave index,
            // so each row needs one column per wave. Curves keeps only the newest MAX_COUNT rows:
            // 50000 kept plus 120 new drops the oldest 120. mDatas grows until CalculateCurves
            // drains it.
            lock (mDatas)
            {
                mDatas.AddRange(datas);
                Curves.AddRange(datas);

                if (Curves.Count > MAX_COUNT)
                    Curves.RemoveRange(0, Curves.Count - MAX_COUNT);
            }
        }

        /// <summary>
        /// CurveHandler
        /// </summary>
        public void CalculateCurves()
        {
            // Calcuating Curve
            lock (mDatas)
            {
                // With nothing pending there is nothing new to hand to the curves.
                if (mDatas.Count == 0)
                    return;
                // Each row is split into per-group arrays by the columns of each group's waves: with
                // types A, B, A, group 0 takes columns 0 and 2 and group 1 takes column 1.
                for (int i = 0; i < Count; i++)
                {
                    // LineNumber equals the group's wave count, which is also the length of
                    // Columns(i), so the loop below reads every column of the group.
                    var lineCount = ((Curve)Items["curve" + i.ToString()]).LineNumber;
                    var columns = Columns(i);
                    var curves = new List<double[]>();
                    for (int n = 0; n < mDatas.Count; n++)
                    {
                        double[] arr = new double[lineCount];
                        for (int j = 0; j < lineCount; j++)
                        {
                            arr[j] = mDatas[n][columns[j]];
                        }
                        curves.Add(arr);
                    }

                    ((Curve)Items["curve" + i]).OnCurveChanged(curves);
                }

                // Pending rows are dropped only after every group has taken its share, all inside
                // the lock, so RealTimeWave cannot add rows between the split and the clear.
                mDatas.Clear();
            }
        }

        /// <summary>
        /// 根据绘图区创建网格
        /// </summary>
        private void CreateGrid()
        {
            var item = new Grid(this);
            Items["grid"] = item;
        }

        /// <summary>
        /// 创建绘图区大小
        /// </summary>
        private void CreateWorkArea()
        {
            // Leaves one Margin per axis on the left, one on the right and one at top and bottom.
            // With Rect 800x600 at the origin, Margin 50 and 2 axes, Work is at (100, 50) with
            // size 650 x 500.
            var pos = new PointF(Margin * Count, Margin);
            var height = Rect.Bottom - 2 * Margin;
            var width = Rect.Right - (Count + 1) * Margin;
            Work = new RectangleF(pos.X, pos.Y, width, height);
        }

        /// <summary>
        /// 根据绘图区和轴数创建曲线
        /// </summary>
        private void CreateCurve()
        {
            // Curve i gets as many lines as the i-th type has waves; because CreateCurve and
            // Columns both index Types by position, curve i and Columns(i) describe the same
            // group.
            for (int i = 0; i < Count; i++)
            {
                // 根据不同轴的种类来创建类型
                int lineCount = Types.Values.ElementAt(i);

                // 创建坐标类，并将坐标作为键值，其额外的标识作为控件的键值
                var item = new Curve(this, lineCount);
                Items["curve" + i.ToString()] = item;
            }
        }

        /// <summary>
        /// 根据轴数创建轴
        /// </summary>
        private void CreateAxisXY()
        {
            // The axis keys are "axisX" and "axisY0" to "axisY{Count-1}", matching the curve keys
            // by index.
            var axisX = new AxisX(this);
            Items["axisX"] = axisX;

            for (int i = 0; i < Count; i++)
            {
                // 根据不同轴的种类来创建类型
                var item = new AxisY(this, i);
                Items["axisY" + i.ToString()] = item;
            }
        }
        #endregion

        #region 实现接口
        /// <summary>
        /// Draws every item in Items; the coor and area slots hold null when no cursor or selection
        /// exists, and those are skipped.
        /// </summary>
        public void Draw(Graphics g)
        {
            foreach (var item in Items.Values)
            {
                if (item == null)
                    continue;
                item.Draw(g);
            }
        }
        #endregion

        #region 事件处理函数
        /// <summary>
        /// Recomputes Work from the current Rect, Margin and Count, then lets every curve, Y axis,
        /// the grid and the X axis relayout. Curves recompute their points from Work, so this must
        /// follow any change to Rect or Margin.
        /// </summary>
        public override void OnSizeChanged(object sender, EventArgs e)
        {
            CreateWorkArea();

            var pos = new PointF(Margin * Count, Margin);
            var height = Rect.Bottom - 2 * Margin;
            var width = Rect.Right - (Count + 1) * Margin;
            Work = new RectangleF(pos.X, pos.Y, width, height);

            for (int i = 0; i < Count; i++)
            {
                ((Curve)Items["curve" + i.ToString()]).OnSizeChanged(this, new EventArgs());
                ((AxisY)Items["axisY" + i.ToString()]).OnSizeChanged(this, new EventArgs());
            }

            ((Grid)Items["grid"]).OnSizeChanged(this, new EventArgs());
            ((AxisX)Items["axisX"]).OnSizeChanged(this, new EventArgs());
        }

        public override void OnColorChanged(object sender, EventArgs e)
        {
        }
        public override void OnFontChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Forwards a scale message to every curve; each curve ignores it unless it is a ChartArgs
        /// of type SCALE.
        /// </summary>
        public override void OnScaleChanged(object sender, EventArgs e)
        {
            // 向曲线传递SCALE信息
            for (int i = 0; i < Count; i++)
            {
                ((Curve)Items["curve" + i.ToString()]).OnScaleChanged(this, e);
            }
        }
        /// <summary>
        /// Only mouse events count. Inside Work, the cursor indicator is created on first entry,
        /// wired to every Y axis and the X axis, and then given the position as "X|Y". Leaving Work
        /// sends "0|0" and clears the slot, so the next entry creates and wires a fresh indicator.
        /// </summary>
        public override void OnCoorChanged(object sender, EventArgs e)
        {
            if ((e as MouseEventArgs) == null)
                return;

            var args = e as MouseEventArgs;
            if (Work.Contains(new Point(args.X, args.Y)))
            {
                if (Coor == null)
                {
                    Coor = new Coor(this);

                    for (int i = 0; i < Count; i++)
                    {
                        Coor.CallBack += ((AxisY)Items["axisY" + i.ToString()]).OnCoorChanged;
                    }

                    Coor.CallBack += ((AxisX)Items["axisX"]).OnCoorChanged;
                    Coor.OnCoorChanged(this, new ChartArgs(ArgsType.COOR, string.Format("{0}|{1}", args.X, args.Y)));
                }
                else
                {
                    Coor.OnCoorChanged(this, new ChartArgs(ArgsType.COOR, string.Format("{0}|{1}", args.X, args.Y)));
                }
            }
            else
            {
                if (Coor != null)
                {
                    Coor.OnCoorChanged(this, new ChartArgs(ArgsType.COOR, string.Format("{0}|{1}", 0, 0)));
                    Coor = null;
                }
            }
        }
        /// <summary>
        /// The first mouse event starts a selection with both edges at the pointer; later events
        /// move only the second edge, so dragging left leaves MouseX2 below MouseX1.
        /// </summary>
        public override void OnAreaChanged(object sender, EventArgs e)
        {
            if ((e as MouseEventArgs) == null)
                return;

            var args = e as MouseEventArgs;
            if (Area == null)
            {
                Area = new Area(this);
                Area.MouseX1 = args.X;
                Area.MouseX2 = args.X;
            }
            else
            {
                Area.MouseX2 = args.X;
            }
        }

        /// <summary>
        /// The data columns of the waves of group i (the i-th type), in wave order.
        /// </summary>
        private int[] Columns(int i)
        {
            // Each call scans every wave, so callers that call it inside a loop repeat that scan
            // each time.
            return Enumerable.Range(0, Waves.Count).Where(j => Waves[j].Type == Types.Keys.ElementAt(i)).ToArray();
        }

        public List<double[]> GetCurveDatas()
        {
            // A copy taken under the feeding lock, so an export does not see rows change.
            lock (mDatas)
                return new List<double[]>(Curves);
        }

        public double[] GetCurveData(int index)
        {
            // The index counts channel columns in a row, so it is bounded by the number of waves.
            if (!(Waves.Count > index))
                return new double[0];
            // Reading under the feeder's lock means the history cannot be trimmed in the middle of
            // the read.
            lock (mDatas)
                return Curves.Select(m => m[index]).ToArray();
        }

        /// <summary>
        /// Returns one name per wave in column order, so the names line up with the columns of the
        /// rows from GetCurveDatas.
        /// </summary>
        public List<string> GetCurveNames()
        {
            string[] names = new string[Waves.Count];
            for (int i = 0; i < Count; i++)
            {
                var lineCount = ((Curve)Items["curve" + i.ToString()]).LineNumber;
                for (int j = 0; j < lineCount; j++)
                {
                    // Each name goes to its wave's column, matching the column order of the stored
                    // rows.
                    names[Columns(i)[j]] = ((AxisY)Items["axisY" + i.ToString()]).Names[j];
                }
            }
            return names.ToList();
        }
        #endregion
    }
}
