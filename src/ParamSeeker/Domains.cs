/*
 * Two interchangeable IDomain ranges for one real parameter. DomainPeriodic joins max back onto
 * min, wrapping values and measuring distance the short way round. DomainSimple clamps values at
 * the ends and measures plain distance. Both draw uniform values through General and size their
 * steps as a fraction of max - min.
 */
using System;

namespace ParamSeeker
{
    [Serializable]
    public class DomainPeriodic : IDomain
    {
        double _max;
        double _min;
        double _mutagen;

        public DomainPeriodic(double min, double max)
        {
            _min = min;
            _max = max;
            _mutagen = 0;
        }
        #region IDomain Members

        public double Random
        {
            get { return General.RandomDouble(_min, _max); }
        }

        public double Mutagen(double mutationScale)
        {
            // This is the range share, floored by _mutagen, which the constructor sets to 0; for
            // 0..10 with scale 0.1 the result is 1.
            double tmp = (_max - _min) * mutationScale;

            if (_mutagen > tmp)
                return _mutagen;
            else
                return tmp;
        }

        public double MinimalDifference(double scale, double maxDifference)
        {
            // This is the smaller of the scaled range and the cap: 0..10 with scale 0.01 gives
            // 0.1, or 0.05 if maxDifference is 0.05.
            double tmp = (_max - _min) * scale;

            if (maxDifference < tmp)
                return maxDifference;
            else
                return tmp;
        }

        public double ReturnToDomain(double number)
        {
            // In 0..10, values at or past max wrap forward, so 12 gives 2 and both 10 and 20 give
            // 0. Values below min wrap back from max, so -3 gives 7. The recursive call handles a
            // result that lands exactly on max: -10 first gives 10 and then 0.
            if (number >= _max)
                return (_min + (number - _max) % (_max - _min));
            else
                if (number < _min)
                return ReturnToDomain(_max -(_min - number)% (_max -_min));
            else
                return number;
        }

        public double SquareDistanceOf(double number1, double number2)
        {
            double tmp, tmp2;

            // The result is the shorter of the direct gap and the gap across the joined ends,
            // squared. In 0..10, 1 and 9 are 8 apart directly but 2 apart around the ends, so the
            // result is 4.
            if (number1 > number2)
            {
                tmp = _max - number1 + number2 - _min;
                tmp2 = number1 - number2;
                if (tmp < tmp2)
                    tmp2 = tmp;
            }
            else
            {
                tmp = _max + number1 - number2 - _min;
                tmp2 = number2 - number1;
                if (tmp < tmp2)
                    tmp2 = tmp;
            }

            return tmp2 * tmp2;
            
        }

        public double Size
        {
            get { return _max - _min; }
        }

        public double Min
        {
            get { return _min; }
        }

        public double Max
        {
            get { return _max; }
        }

        #endregion
    }

    [Serializable]
	public class DomainSimple: IDomain
	{
		double _max;
		double _min;
		double _mutagen;

		public DomainSimple(double min, double max)
		{
            _min = min;
            _max = max;
            _mutagen = 0;
		}
		#region IDomain Members

        public double Random
		{
			get {return General.RandomDouble(_min, _max); }
		}

		public double Mutagen(double mutationScale)
		{
			double tmp=(_max-_min)*mutationScale;

			if (_mutagen>tmp)
				return _mutagen;
			else
				return tmp;
		}

		public double MinimalDifference(double scale, double maxDifference)
		{
			double tmp=(_max-_min)*scale;

			if (maxDifference<tmp)
				return maxDifference;
			else
				return tmp;
		}

		public double ReturnToDomain(double number)
		{
			// Values are clamped, not wrapped: in 0..10, 12 becomes 10 and -3 becomes 0.
			if (number>_max)
				return _max;
			else
				if (number<_min)
				return _min;
			else
				return number;
		}

		/// <summary>
		/// Squared plain distance: the ends do not meet, so 1 and 9 in 0..10 give 64.
		/// </summary>
		public double SquareDistanceOf(double number1, double number2)
		{
			double tmp2;

			if (number1>number2)
			{
				tmp2=number1-number2;
			}
			else
			{
				tmp2=number2-number1;
			}

			return tmp2*tmp2;

		}

		public double Size
		{
			get {return _max-_min;}
		}

		public double Min
		{
			get { return _min;}
		}

		public double Max
		{
			get {return _max;}
		}

		#endregion
	}
}
