using System;

namespace ParamSeeker
{
    public class Interpolation
    {
        private DataXY data;

        /// <summary>
        /// Class Interpolation
        /// </summary>
        /// <param name="data">Data (m lines)</param>
        public Interpolation(DataXY data)
        {
            // Fails at once on null.
            if (data == null) throw new Exception("DataXY data == null in Interpolation class");
            this.data = data;
        }
    }
}
