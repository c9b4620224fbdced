/*
 * Holds a series of paired x and y values and moves it between memory, text files and log output.
 * Points live in two parallel public lists. The constructors, Add and the readers keep those lists
 * the same length, and CheckDataLength or ControlListDataXY throw when they are not. The string
 * readers split each line on a semicolon, then a tab, then a space. They parse each field after
 * swapping Constants.BadDecimalSeparator for Constants.DecimalSeparator. The writers emit
 * tab-separated lines, which those readers accept through the tab fallback, and the static pair of
 * methods handles files holding two or three columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using NORRONEX.Solvitra;
using System.IO;
using System.Windows.Forms;
using System.Globalization;


namespace ParamSeeker
{
    public class DataXY
    {
        //************************
        #region Variables

        public List<double> x;
        public List<double> y;
        public string xLabel = "";
        public string yLabel = "";
        public string name;
        public Color color;

        #endregion
        #region Init

        /// <summary>
        /// konstruktor
        /// </summary>
        public DataXY()
        {
            x = new List<double>();
            y = new List<double>();
            color = Color.Gray;
        }
        public DataXY(List<double> x, List<double> y) : this()
        {
            // The caller's lists are stored, not copied, so later changes made through either
            // reference show up in both.
            this.x = x;
            this.y = y;
            CheckDataLength();
        }
        public DataXY(double[] x, double[] y) : this()
        {
            // Elements are copied one by one into the fresh lists made by this(). Unequal array
            // lengths throw in CheckDataLength, after the copying is done.
            foreach (double number in x) this.x.Add(number);
            foreach (double number in y) this.y.Add(number);
            CheckDataLength();
        }
        /// <summary>
        /// This makes copies of both lists and keeps the color, the name and the labels.
        /// </summary>
        public DataXY(DataXY xy)
        {
            x = xy.x.ToList<double>();
            y = xy.y.ToList<double>();
            color = xy.color;
            name = xy.name;
            xLabel = xy.xLabel;
            yLabel = xy.yLabel;
        }
        public DataXY(FileInfo fileInfo) : this()
        {
            // The private reader takes comma-separated lines, sets name to the file's full path
            // and sets the color to dark blue.
            ReadFromFile(fileInfo);
            CheckDataLength();
        }
        /// <summary>
        /// Kontrola, zda dataXY neobsahuje disproporce
        /// </summary>
        private void CheckDataLength()
        {
            if (x.Count != y.Count) throw new Exception("Different data counts in DataXY");
        }

        public void Clear()
        {
            x.Clear();
            y.Clear();
        }
        /// <summary>
        /// Count is taken from x alone, which holds only while x and y have the same number of
        /// items.
        /// </summary>
        public int Count
        {
            get
            { return x.Count; }
        }
        /// <summary>
        /// Are variables x and y only realnumbers?
        /// </summary>
        public bool OnlyNumbers()
        {
            // An empty series returns true. Infinities pass here, while OnlyRealNumbers rejects
            // them too.
            for (int i = 0; i < Count; i++)
            {
                if (double.IsNaN(x[i]) || double.IsNaN(y[i]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        ///  Are variables x and y only real numbers? - not Infinity :-)
        /// </summary>
        public bool OnlyRealNumbers()
        {
            for (int i = 0; i < Count; i++)
            {
                // Applying Math.Abs first lets one IsPositiveInfinity test reject both positive
                // and negative infinity.
                if (double.IsNaN(x[i]) || double.IsNaN(y[i])
                    || double.IsPositiveInfinity(Math.Abs(x[i]))
                    || double.IsPositiveInfinity(Math.Abs(y[i])))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Vraci kolekci bodu z intervalu (fromIndex,toIndex)
        /// </summary>
        public DataXY Collection(int fromIndex, int toIndex)
        {
            // The copy takes the name and labels but not the color, which stays gray from the
            // default constructor.
            DataXY collection = new DataXY();
            collection.name = name;
            collection.xLabel = xLabel;
            collection.yLabel = yLabel;

            // An empty series returns an empty copy before any index check, so every pair of
            // indexes is accepted in that case.
            if (Count == 0)
            {
                return collection;
            }

            // Out-of-range bounds are clamped rather than rejected, and both ends are inclusive:
            // with 5 points, Collection(-2, 10) copies indexes 0 to 4. Only a range that is still
            // reversed after clamping throws, e.g. Collection(3, 1).
            if (fromIndex < 0)
            {
                fromIndex = 0;
            }
            if (toIndex > Count - 1)
            {
                toIndex = Count - 1;
            }
            if (fromIndex > toIndex)
            {
                throw new Exception("DataXY: Collection: wrong indexes");
            }
            for (int i = fromIndex; i <= toIndex; i++)
            {
                collection.Add(x[i], y[i]);
            }
            return collection;
        }

        /// <summary>
        /// Kontrola, zda dataXY neobsahuje disproporce
        /// </summary>
        private static bool ControlListDataXY(List<DataXY> dataList)
        {
            // Every item must have equal x and y lengths and the same Count as the first item. An
            // empty list passes.
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].x.Count != dataList[i].y.Count) return false;
                if (dataList[0].Count != dataList[i].Count) return false;
            }
            return true;
        }
      
        #endregion

        //************************
        #region Propreties
        
        public double Xmax
        {
            get { return Common.Max(x); }
        }
        public double Xmin
        {
            get { return Common.Min(x); }
        }
        public double Ymax
        {
            get { return Common.Max(y); }
        }
        public double Ymin
        {
            get { return Common.Min(y); }
        }
        public double DeltaX
        {
            get
            {
                // With x = 0, 0.5, 1.0 this returns 0.5, while an uneven series such as 0, 0.5,
                // 1.2 gives NaN.
                if (IsEquidistant)
                    return x[1] - x[0];
                else
                    return double.NaN;
            }
        }

        #endregion

        //************************
        #region Methods

        public void Add(double x, double y)
        {
            // Appends to both lists together, so the point stays aligned by index.
            this.x.Add(x);
            this.y.Add(y);
        }

        private void ReadFromFile(FileInfo fileInfo)
        {
            // FileShare.ReadWrite lets the file be opened even while another handle has it open
            // for reading or writing.
            FileStream stream = new FileStream(fileInfo.FullName,FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader reader = new StreamReader(stream);
            string[] items;

            this.name = fileInfo.FullName;
            color = Color.DarkBlue;
            x.Clear();
            y.Clear();

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line != null)
                {
                    // Each line needs at least two comma-separated fields, and a line with one
                    // field throws when items[1] is read. double.Parse uses the current culture
                    // and throws on a field it cannot read. Any fields after the second are
                    // ignored.
                    items = line.Split(',');
                    x.Add(double.Parse(items[0]));
                    y.Add(double.Parse(items[1]));
                }
            }
            stream.Close();
            reader.Close();
        }

        /// <summary>
        /// nacte data ze souboru do x a y
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader reader = new StreamReader(stream);
            string[] items;

            // Only the points are replaced. The name, color and labels keep their values.
            Clear();

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line != null)
                {
                    double number;
                    // The first separator that yields at least two fields wins: "1.5 2" has no
                    // semicolon or tab, so it is split on the space. Any fields after the second
                    // are ignored.
                    items = line.Split(';');
                    if (items.GetLength(0) < 2)
                    {
                        items = line.Split('\t');
                    }
                    if (items.GetLength(0) < 2)
                    {
                        items = line.Split(' ');
                    }
                    if (items.GetLength(0) < 2)
                    {
                        throw new Exception("DataXY: ReadFromFile: there is only one number in line or wrong separator");
                    }

                    // A field that fails to parse is skipped without an error. If only one of the
                    // two fields parses, x and y lose alignment, and CheckDataLength below throws.
                    if (double.TryParse(items[0].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                            NumberStyles.Float, Constants.FormatProvider, out number)) 
                        x.Add(number);
                    if (double.TryParse(items[1].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), 
                            NumberStyles.Float, Constants.FormatProvider, out number)) 
                        y.Add(number);
                }
            }
            stream.Close();
            reader.Close();
            CheckDataLength();
        }

        /// <summary>
        /// vraci list s datovymi strukturami
        /// </summary>
        public static List<DataXY> ReadFromFile(string fileName, int nItems)
        {
            if (nItems < 1) { throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): nItems<1!!!"); }

            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader reader = new StreamReader(stream);

            string line;
            double number;
            List<DataXY> dataList;
          
            string[] items;

            //******************************************************
            dataList = new List<DataXY>();
            // nItems - 1 series are created, which is one for two columns and two for three
            // columns.
            for (int i = 0; i < nItems - 1; i++)
            {
                dataList.Add(new DataXY());
            }

            //******************************************************
            while ((line = reader.ReadLine()) != null)
            {
                if (line != null)
                {
                    items = SplittingLine(line, nItems);
                    // Only two or three columns are handled, and any other nItems throws on the
                    // first line read.
                    switch (nItems)
                    {
                        case 2:
                            if (double.TryParse(items[0].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                            NumberStyles.Float, Constants.FormatProvider, out number)) 
                                dataList[0].x.Add(number);
                            if (double.TryParse(items[1].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                            NumberStyles.Float, Constants.FormatProvider, out number)) 
                                dataList[0].y.Add(number);
                            break;
                        case 3:
                            // Three columns are read as x, second x, y. The line "1;2;3" adds (1,
                            // 3) to the first series and x = 2 to the second, whose y is copied
                            // from the first y value ever stored in the first series.
                            if (double.TryParse(items[0].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                            NumberStyles.Float, Constants.FormatProvider, out number)) 
                                dataList[0].x.Add(number);
                            if (double.TryParse(items[2].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                            NumberStyles.Float, Constants.FormatProvider, out number)) 
                                dataList[0].y.Add(number);
                            if (double.TryParse(items[1].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                            NumberStyles.Float, Constants.FormatProvider, out number))
                            {
                                dataList[1].x.Add(number);
                                dataList[1].y.Add(dataList[0].y[0]);
                            }
                            break;
                        default:
                            throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): wrong case!!!");
                    }
                }
            }
            stream.Close();

            reader.Close();

            // The check runs once after the whole file, so a field that failed to parse shows up
            // here as a count mismatch rather than at its own line.
            if (!ControlListDataXY(dataList)) throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): wrong data count!!!");
            return dataList;
        }


        /// <summary>
        /// splits line to list<strings>
        /// </summary>
        private static string[] SplittingLine(string line, int nItems)
        {
            // Tries a semicolon, then a tab, then a space, and returns the first split with at
            // least nItems fields. Extra fields are kept and the caller ignores them.
            string[] items = line.Split(';');
            if (items.GetLength(0) < nItems)
            {
                items = line.Split('\t');
            }
            if (items.GetLength(0) < nItems)
            {
                items = line.Split(' ');
            }
            if (items.GetLength(0) < nItems)
            {
                throw new Exception("DataXY: ReadFromFile: there is only one number in line or wrong separator");
            }
            return items;
        }
        /// <summary>
        /// zapis dat do souboru
        /// </summary>
        public void WriteToFile(string fileName)
        {
            // The whole text is built in one string and written at once. Convert.ToString uses the
            // current culture, and each line ends in \n only.
            string lines = "";
            using (StreamWriter sw = File.CreateText(fileName))
            {
                for (int i = 0; i < Count; i++)
                {
                    lines = lines + Convert.ToString(x[i]) +
                                    "\t" + Convert.ToString(y[i]) + "\n";
                }
                sw.Write(lines);
            }
        }

        public static void WriteToFile(string fileName, List<DataXY> dataList, int nItems)
        {
            // The check runs before File.CreateText, so a mismatched list throws without creating
            // or overwriting the file.
            if (!ControlListDataXY(dataList)) throw new Exception("DataXY: WriteToFile(string fileName, List<DataXY> dataList, Constants.ETestKind type): wrong data count!!!");
            
            string lines = "";
            using (StreamWriter sw = File.CreateText(fileName))
            {
                switch (nItems)
                {
                    case 2:
                        for (int i = 0; i < dataList[0].Count; i++)
                        {
                            lines = lines + Convert.ToString(dataList[0].x[i]) +
                                            "\t" + Convert.ToString(dataList[0].y[i]) + "\n";
                        }
                        break;
                    case 3:
                        // The columns are first x, second x, first y, the same order the
                        // three-column reader expects, so its output can be read back.
                        for (int i = 0; i < dataList[0].Count; i++)
                        {
                            lines = lines + Convert.ToString(dataList[0].x[i]) +
                                            "\t" + Convert.ToString(dataList[1].x[i]) +
                                            "\t" + Convert.ToString(dataList[0].y[i]) + "\n";
                        }
                        break;
                    default:
                        throw new Exception("DataXY: WriteToFile: wrong case!!!");
                }
                sw.Write(lines);
            }
        }

        public bool IsEquidistant
        {
            get
            {
                // This needs at least 2 points or it throws. Steps equal within a small tolerance
                // relative to the first step count as equal, so 0.1, 0.2, 0.3 pass despite rounding.
                double deltaT = x[1] - x[0];
                for (int i = 1; i < x.Count; i++)
                    if (Math.Abs(x[i] - x[i - 1] - deltaT) > 1e-9 * Math.Abs(deltaT))
                        return false;
                return true;
            }
        }

        /// <summary>
        /// Each point goes to log.Write as x, a tab and y. How points are separated depends on the
        /// ILog used: LogLabel.Write appends the text as given, and LogVoid drops it.
        /// </summary>
        public void Log(ILog log)
        {
            for (int i = 0; i < Count; i++)
                log.Write(x[i].ToString() + "\t" + y[i].ToString());
        }

        /// <summary>
        /// The output is the name, an empty line, then one tab-separated line per point.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(name);
            sb.AppendLine();
            for (int i = 0; i < Count; i++)
                sb.AppendLine(x[i].ToString() + "\t" + y[i].ToString());
            return sb.ToString();
        }

        #endregion
    }
}
