/*
 * Shared random source: one static Random, seeded from the clock's tick count, feeds every helper
 * below.
 */
using System;

namespace ParamSeeker
{
	public class General
	{
		static Random _random;

		static General()
		{
			_random=new Random((int)DateTime.Now.Ticks);
		}

		static public int RandomInt(int min, int max)
		{
            return _random.Next(min,max); 
		}

		static public int RandomInt(int max)
		{
			return _random.Next(max); 
		}

            static public double RandomDouble(double min, double max)
		{
			// This scales NextDouble's [0, 1) onto [min, max).
			return _random.NextDouble()*(max-min)+min; 
		}

		static public double RandomDouble(double max)
		{
			return _random.NextDouble()*max; 
		}

		static public double RandomDouble()
		{
			return _random.NextDouble(); 
		}
	}
}
