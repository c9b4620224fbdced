using System;
using System.IO;

namespace ParamSeeker
{
    /// <summary>
    /// Candidate parameter set. A lower _value means a better fit; CompareTo and every
    /// IsBetterThan/IsWorse method follow this rule.
    /// </summary>
    [Serializable]
	public class Individual: IComparable<Individual>
	{
		Origine _origine;
		double _value;
		double [] _chromosomes;

		Individual()
		{
		}

		public Individual(int chromosomeLength)
		{
			_chromosomes=new double[chromosomeLength];
		}

		public Individual(IObjectiveFunction function)
		{
			// The function supplies a vector it already accepts, so the load here is expected to
			// succeed.
			_chromosomes = function.RandomValidVector;
			function.LoadFromVector(_chromosomes);
			_value = function.Value;
			_origine = Origine.FromGod;
		}

        /// <summary>
        /// The caller must pass a vector the function accepts; any other vector throws.
        /// </summary>
        public Individual(double[] chromosomes, IObjectiveFunction function)
        {
            _chromosomes = chromosomes;
            if (function.LoadFromVector(_chromosomes))
            {
                _value = function.Value;
                _origine = Origine.FromGod;
            }
            else
                throw new Exception("Should not happen");
        }
		
		public Individual Clone
		{
			get
			{
				// The clone gets its own array, so later changes to either chromosome array do not
				// affect the other.
				Individual individual=new Individual(_chromosomes.Length);
				CopyTo(individual);
				return individual;
			}
		}
		
		public string origine
		{
			get {return _origine.ToString();}
		}

		public string Value
		{
			get {return _value.ToString();}
		}
		
		public double ValueAsDouble
		{
			get {return _value;}
		}
		
		public double[] Chromosomes
		{
			get {return _chromosomes;}
		}
		
		public int Length
		{
			get {return _chromosomes.Length;}
		}
		
		/// <summary>
		/// The target must have at least as many chromosomes as this one.
		/// </summary>
		public void CopyTo(Individual target)
		{
			for (int i=0; i<_chromosomes.Length; i++)
				target._chromosomes[i]=_chromosomes[i];

			target._origine=_origine;
			target._value=_value;
		}

		public void WriteChromosomes(StreamWriter sw)
		{
			if (_chromosomes!=null)
			{
				for (int i=0; i<_chromosomes.Length; i++)
					sw.WriteLine(_chromosomes[i].ToString());
			}
		}

		public void Save(IObjectiveFunction function,string name)
		{
			function.Save(name, _chromosomes);
		}

		public void SetValue(double value)
		{
			_value = value;
		}
      
		public bool IsBetterThan(Individual anotherIndividual)
		{
			return _value<anotherIndividual._value;
		}

		/// <summary>
		/// True also when this value is up to precision worse. For example, 1.05 against 1.0 with
		/// precision 0.1 counts as better.
		/// </summary>
		public bool IsBetterThan(Individual anotherIndividual, double precision)
		{
			return _value-precision < anotherIndividual._value;
		}

		public bool IsBetterThan(double value)
		{
			return _value<value;
		}

		public bool IsWorseOrSameThan(Individual anotherIndividual)
		{
			return _value>=anotherIndividual._value;
		}

		public bool IsWorseAs(Individual anotherIndividual)
		{
			return _value>anotherIndividual._value;
		}

		public bool IsWorseAs(double value)
		{
			return _value>value;
		}

		public bool Evaluate(IObjectiveFunction function)
		{
			if (function.LoadFromVector(_chromosomes))
			{
				_value=function.Value;
				return true;
			}
			return false;
		}

		//Chromosomes are a vector, we can use operators with them
		public static double [] operator - (Individual first,Individual second)
		{
			double[] result = new double[first._chromosomes.Length];
			for(int i=0;i<result.Length;i++)
				result[i]=first._chromosomes[i]-second._chromosomes[i];
			return result;
		}

		/// <summary>
		/// Moves along difference scaled by multiplicator, but only on the coordinates the random
		/// 0/1 mask selects.
		/// </summary>
		public Individual CreateNewFromSOMACombination(double[] difference,double multiplicator, double prt, IObjectiveFunction function)
		{
			Individual individual=new Individual(_chromosomes.Length);
			double[] prtVector=new double[_chromosomes.Length];
			do
			{
				//we check the prt vector, which can't have all values 0
				bool allIsZero = true;
				// Each coordinate is kept with probability prt; the draw repeats until at least
				// one is kept, so the step never leaves every coordinate unchanged. A prt near 0
				// can need many draws.
				do
				{
					for (int i=0; i<prtVector.Length; i++)
					{
						if (General.RandomDouble()>prt)
							prtVector[i]=0;
						else
						{
							prtVector[i]=1;
							allIsZero=false;
						}
					}
				}while(allIsZero);
				
				for (int i=0; i<_chromosomes.Length; i++)
					individual._chromosomes[i]=function.Domain[i].ReturnToDomain(_chromosomes[i]+multiplicator*difference[i]*prtVector[i]);

				//apply changes to the model
			}
			while(!function.LoadFromVector(individual._chromosomes));
				
			individual._value=function.Value;
			individual._origine=Origine.SOMA;
			return individual;
		}

		/// <summary>
		/// Steps along difference by multiplicator plus a random extra from [0, step).
		/// </summary>
		public Individual CreateNewFromGAJDACombination(double[] difference,double multiplicator, double step, IObjectiveFunction function)
		{
			Individual individual=new Individual(_chromosomes.Length);
			//we would like to know, in case of trouble, how many times we cycled
			int counter=0;
			do
			{
				//we create individual from combination
				for (int i=0; i<_chromosomes.Length; i++)
					individual._chromosomes[i]=function.Domain[i].ReturnToDomain(_chromosomes[i]+(multiplicator+General.RandomDouble(step))*difference[i]);
			}
			while(!function.LoadFromVector(individual._chromosomes) && ++counter<10);

			//if there is problem - too many times - to create individual, we -> put individual into the worst parameters position
			//and make it worst
			if (counter==10)
				individual._value=double.MaxValue;
			else
				individual._value=function.Value;
			return individual;
		}

		/// <summary>
		/// Blends this individual toward a random point in the domain. For example, rate 0.2, value
		/// 4 and random point 9 give 4+0.2*5=5.
		/// </summary>
		public Individual CreateNewFromMutation(double mutationRate, IObjectiveFunction function)
		{
			Individual individual=new Individual(_chromosomes.Length);
			double[] crossedChromosomes=new double[_chromosomes.Length];
			do
			{
				for (int i=0; i<_chromosomes.Length; i++)
				{
                    crossedChromosomes[i] = function.Domain[i].Random;
				}

				for (int i=0; i<_chromosomes.Length; i++)
					individual._chromosomes[i]=_chromosomes[i]+mutationRate*(crossedChromosomes[i]-_chromosomes[i]);
			}
			while(!function.LoadFromVector(individual._chromosomes));
	
			individual._value=function.Value;
			individual._origine=Origine.FromMutation;
			return individual;
		}

		/// <summary>
		/// Each coordinate moves by up to ±mutagens[i] and is then brought back into its domain.
		/// </summary>
		public Individual CreateNewFromLocalMutation(double[] mutagens, IObjectiveFunction function)
		{
			Individual individual=new Individual(_chromosomes.Length);
			do
			{
				for (int i=0; i<_chromosomes.Length; i++)
				{
					individual._chromosomes[i]=function.Domain[i].ReturnToDomain(_chromosomes[i]+General.RandomDouble(-mutagens[i],mutagens[i]));
				}

			}
			while(!function.LoadFromVector(individual._chromosomes));
	
			individual._value=function.Value;
			individual._origine=Origine.FromLocalMutation;
			return individual;
		}

		/// <summary>
		/// Moves by a random fraction, up to crossRate, of the difference between the two uncles.
		/// </summary>
		public Individual CreateFromCrossing(Individual firstUncle, Individual secondUncle, double crossRate, IObjectiveFunction function)
		{
			Individual individual=new Individual(_chromosomes.Length);
			do
			{
				//from combination of this individual and 2 uncles creates nephew
				for (int i=0; i<_chromosomes.Length; i++)
					individual._chromosomes[i]=function.Domain[i].ReturnToDomain(_chromosomes[i]+General.RandomDouble(1.0)* crossRate *
						(secondUncle._chromosomes[i]-firstUncle._chromosomes[i]));
				//treated parameters are inserted into model
			}
			while(!function.LoadFromVector(individual._chromosomes));
				
			individual._value=function.Value;
			individual._origine=Origine.FromCrossing;
			return individual;
		}

		/// <summary>
		/// Moves away from the uncle, extrapolating by rand in [0, crossLimit). The value is not
		/// computed here.
		/// </summary>
		public Individual CreateFromCrossingWithoutEvaluation(Individual uncle, double crossLimit, IObjectiveFunction function)
		{
			Individual individual=new Individual(_chromosomes.Length);
			double rand;
			int tryAmount=0;
			int maxTryAmount=10000;
			do
			{
				rand=General.RandomDouble(crossLimit);
				//from combination of this individual and the uncle creates nephew
				for (int i=0; i<_chromosomes.Length; i++)
					individual._chromosomes[i]=function.Domain[i].ReturnToDomain(_chromosomes[i]+rand*(_chromosomes[i]-uncle._chromosomes[i]));
				tryAmount++;
				if (tryAmount==maxTryAmount)
					break;
			}
			while(!function.LoadFromVector(individual._chromosomes));

			individual._origine=Origine.FromCrossing;

			// After 10000 rejected tries the result becomes a copy of the uncle.
			if (tryAmount==maxTryAmount)
			{
				uncle.CopyTo(individual);
				//so there will be no difference to others from crossing part and STA will ignore the result
				individual._origine=Origine.FromGod;
			}
			return individual;
		}

		/// <summary>
		/// Grid scan of one chromosome at index start. Here the function's Domain[0] describes that
		/// chromosome alone. isImproved is only ever set to true, so the caller must reset it.
		/// </summary>
		public void ImproveComplex1(ref bool isImproved, IObjectiveFunction function, int start, double stepMultiplicator)
		{
			double max, step, tmpValue, bestValue;
			double[] oneChromosome=new double[1];

			//saves the best value
			oneChromosome[0]=_chromosomes[start];
			if (function.LoadFromVector(oneChromosome))
			{
				bestValue = function.Value;

				// Size 10 and stepMultiplicator 0.05 give step 1. The scan then starts in
				// Min+[0,0.5) and advances by random amounts in [0,1), about 0.5 on average.
				step = function.Domain[0].Size * stepMultiplicator * 2;   

				max=function.Domain[0].Max;

				//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
				//at the start we do step divided by two and after each step we do whole step
				for (oneChromosome[0]=function.Domain[0].Min + General.RandomDouble(step*0.5); oneChromosome[0]<max; oneChromosome[0]+=General.RandomDouble(step))
				{
					if (function.LoadFromVector(oneChromosome))
					{
						tmpValue=function.Value;

						if (tmpValue<bestValue)
						{
							//saves the chromosomes as new basis
							_chromosomes[start]=oneChromosome[0];
							
							//saves the best value
							bestValue=tmpValue;
							isImproved = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Scans two neighbouring chromosomes over the full grid of both domains, keeping the best
		/// pair. The cost is the product of both point counts.
		/// </summary>
		public void ImproveComplex2(ref bool isImproved, IObjectiveFunction function, int start, double stepMultiplicator)
		{
			double max0, max1, step0, step1, tmpValue, bestValue;
			double[] twoChromosomes=new double[2];

			//saves the best value
			twoChromosomes[0]=_chromosomes[start];
			twoChromosomes[1]=_chromosomes[start+1];
			
			if (function.LoadFromVector(twoChromosomes))
			{
				bestValue=function.Value;

				step0=function.Domain[0].Size * stepMultiplicator * 2;   
				step1=function.Domain[1].Size * stepMultiplicator * 2;   

				max0=function.Domain[0].Max;
				max1=function.Domain[1].Max;

				//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
				//at the start we do step divided by two and after each step we do whole step
				for (twoChromosomes[0]=function.Domain[0].Min + General.RandomDouble(step0*0.5); twoChromosomes[0]<max0; twoChromosomes[0]+=General.RandomDouble(step0))
				{
					for (twoChromosomes[1]=function.Domain[1].Min + General.RandomDouble(step1*0.5); twoChromosomes[1]<max1; twoChromosomes[1]+=General.RandomDouble(step1))
					{
						if (function.LoadFromVector(twoChromosomes))
						{
							tmpValue=function.Value;

							if (tmpValue<bestValue)
							{
								//saves the chromosomes as new basis
								_chromosomes[start]=twoChromosomes[0];
								_chromosomes[start+1]=twoChromosomes[1];

								//saves the best value
								bestValue=tmpValue;
								isImproved = true;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Scans three neighbouring chromosomes over the full grid. This costs the cube of the
		/// points per axis, so keep stepMultiplicator small only when needed.
		/// </summary>
		public void ImproveComplex3(ref bool isImproved, IObjectiveFunction function, int start, double stepMultiplicator)
		{
			double max0, max1, max2, step0, step1, step2, tmpValue, bestValue;
			double[] threeChromosomes=new double[3];

			//saves the best value
			threeChromosomes[0]=_chromosomes[start];
			threeChromosomes[1]=_chromosomes[start+1];
			threeChromosomes[2]=_chromosomes[start+2];
			
			if (function.LoadFromVector(threeChromosomes))
			{
				bestValue=function.Value;

				step0=function.Domain[0].Size * stepMultiplicator * 2;    
				step1=function.Domain[1].Size * stepMultiplicator * 2;   
				step2=function.Domain[2].Size * stepMultiplicator * 2;
						
				max0=function.Domain[0].Max;
				max1=function.Domain[1].Max;
				max2=function.Domain[2].Max;


				//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
				//at the start we do step divided by two and after each step we do whole step
				for (threeChromosomes[0]=function.Domain[0].Min + General.RandomDouble(step0*0.5); threeChromosomes[0]<max0; threeChromosomes[0]+=General.RandomDouble(step0))
				{
					for (threeChromosomes[1]=function.Domain[1].Min + General.RandomDouble(step1*0.5); threeChromosomes[1]<max1; threeChromosomes[1]+=General.RandomDouble(step1))
					{
						for (threeChromosomes[2]=function.Domain[2].Min + General.RandomDouble(step2*0.5); threeChromosomes[2]<max2; threeChromosomes[2]+=General.RandomDouble(step2))
						{
							if (function.LoadFromVector(threeChromosomes))
							{
								tmpValue=function.Value;

								if (tmpValue<bestValue)
								{
									//saves the chromosomes as new basis
									_chromosomes[start]=threeChromosomes[0];
									_chromosomes[start+1]=threeChromosomes[1];
									_chromosomes[start+2]=threeChromosomes[2];
									
									//saves the best value
									bestValue=tmpValue;
									isImproved = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Scans count+1 points around the current value instead of the whole domain. For example,
		/// value 5, step 1 and count 4 give a centre of 3 and points 3,4,5,6,7, each plus a random
		/// [0,1), clamped or wrapped by the domain.
		/// </summary>
		public void ImproveComplex1(ref bool isImproved, IObjectiveFunction function, int start, double stepMultiplicator, int count)
		{
			double step, tmpValue, bestValue, center;
			int counter;
			double[] oneChromosome=new double[1];

			//saves the best value
			oneChromosome[0]=_chromosomes[start];
			if (function.LoadFromVector(oneChromosome))
			{
				bestValue=function.Value;

				step = function.Domain[0].Size * stepMultiplicator * 2;

				center=oneChromosome[0]-count*step*0.5;

				//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
				for (counter=0; counter<=count; counter++)
				{
					oneChromosome[0]= function.Domain[0].ReturnToDomain(center + counter * step + General.RandomDouble(step));

					if (function.LoadFromVector(oneChromosome))
					{
						tmpValue=function.Value;

						if (tmpValue<bestValue)
						{
							//saves the chromosomes as new basis
							_chromosomes[start]=oneChromosome[0];

							//saves the best value
							bestValue=tmpValue;

							//so we known, that ParamSeeker was improved
							isImproved = true;
						}
					}

				}
			}
		}
		
		/// <summary>
		/// Local scan in two dimensions of (count+1)^2 points centred on the current pair.
		/// </summary>
		public void ImproveComplex2(ref bool isImproved, IObjectiveFunction function, int start, double stepMultiplicator, int count)
		{			
			double step0, step1, tmpValue, bestValue, center0, center1;
			int counter0, counter1;
			double[] twoChromosomes=new double[2];

			//saves the best value
			twoChromosomes[0]=_chromosomes[start];
			twoChromosomes[1]=_chromosomes[start+1];
			
			if (function.LoadFromVector(twoChromosomes))
			{
				bestValue=function.Value;

				step0=function.Domain[0].Size * stepMultiplicator * 2;    
				step1=function.Domain[1].Size * stepMultiplicator * 2;   

				center0=twoChromosomes[0]-count*step0*0.5;
				center1=twoChromosomes[1]-count*step1*0.5;

				//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
				for (counter0=0; counter0<=count; counter0++)
				{
					twoChromosomes[0]= function.Domain[0].ReturnToDomain(center0 + counter0 * step0 + General.RandomDouble(step0));

					for (counter1=0; counter1<=count; counter1++)
					{
						twoChromosomes[1]= function.Domain[1].ReturnToDomain(center1 + counter1 * step1 + General.RandomDouble(step1));
						
						if (function.LoadFromVector(twoChromosomes))
						{
							tmpValue=function.Value;

							if (tmpValue<bestValue)
							{
								//saves the chromosomes as new basis
								_chromosomes[start]=twoChromosomes[0];
								_chromosomes[start+1]=twoChromosomes[1];

								//saves the best value
								bestValue=tmpValue;

								//so we known, that ParamSeeker was improved
								isImproved = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Local scan in three dimensions of (count+1)^3 points; count 10 already means 1331
		/// evaluations.
		/// </summary>
		public void ImproveComplex3(ref bool isImproved, IObjectiveFunction function, int start, double stepMultiplicator, int count)
		{			
			double step0, step1, step2, tmpValue, bestValue, center0, center1, center2;
			int counter0, counter1, counter2;
			double[] threeChromosomes=new double[3];

			//saves the best value
			threeChromosomes[0]=_chromosomes[start];
			threeChromosomes[1]=_chromosomes[start+1];
			threeChromosomes[2]=_chromosomes[start+2];
			
			if (function.LoadFromVector(threeChromosomes))
			{
				bestValue=function.Value;

				step0=function.Domain[0].Size * stepMultiplicator * 2;    
				step1=function.Domain[1].Size * stepMultiplicator * 2;   
				step2=function.Domain[2].Size * stepMultiplicator * 2;   

				center0=threeChromosomes[0]-count*step0*0.5;
				center1=threeChromosomes[1]-count*step1*0.5;
				center2=threeChromosomes[2]-count*step2*0.5;

				//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
				for (counter0=0; counter0<=count; counter0++)
				{
					threeChromosomes[0]= function.Domain[0].ReturnToDomain(center0 + counter0 * step0 + General.RandomDouble(step0));

					for (counter1=0; counter1<=count; counter1++)
					{
						threeChromosomes[1]= function.Domain[1].ReturnToDomain(center1 + counter1 * step1 + General.RandomDouble(step1));
						
						for (counter2=0; counter2<=count; counter2++)
						{
							threeChromosomes[2]= function.Domain[2].ReturnToDomain(center2 + counter2 * step2 + General.RandomDouble(step2));
							
							if (function.LoadFromVector(threeChromosomes))
							{
								tmpValue=function.Value;

								if (tmpValue<bestValue)
								{

									//saves the chromosomes as new basis
									_chromosomes[start]=threeChromosomes[0];
									_chromosomes[start+1]=threeChromosomes[1];
									_chromosomes[start+2]=threeChromosomes[2];

									//saves the best value
									bestValue=tmpValue;

									//so we known, that ParamSeeker was improved
									isImproved = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Scans each coordinate in turn across its whole domain, keeping the others fixed. Later
		/// coordinates are scanned with the best values found for the earlier ones.
		/// </summary>
		public void ImproveSimple(ref bool isImproved, IObjectiveFunction function, double stepMultiplicator, int start, ILog log)
		{
			double max, step, tmpValue, bestValue;
            // The function's domain count sets how many chromosomes from start are refined.
            double[] newChromosomes = new double[function.Domain.Length];

			for (int j=0; j<newChromosomes.Length; j++)
                newChromosomes[j] = _chromosomes[start + j];

			if (function.LoadFromVector(newChromosomes))
			{
				//saves the best value
				bestValue=function.Value;

				for (int j=0; j<newChromosomes.Length; j++)
				{

                    step = function.Domain[j].Size * stepMultiplicator * 2;

                    max = function.Domain[j].Max;
					
					//in cycle we do step and test the result. If it is better, than basis of paramSeeker (initial individual) we choose new basis.
					//at the start we do step divided by two and after each step we do whole step
					for (newChromosomes[j]=function.Domain[j].Min + General.RandomDouble(step*0.5); newChromosomes[j]<max; newChromosomes[j]+=General.RandomDouble(step))
					{
						// Coordinates before j hold their best values; the value at j may be a
						// rejected grid point, which only matters for later rejections.
						if (function.LoadFromVector(newChromosomes))
						{
							tmpValue=function.Value;

							if (tmpValue<bestValue)
							{
								//saves the chromosomes as new basis
								_chromosomes[start + j]=newChromosomes[j];
								
								//saves the best value
								bestValue=tmpValue;
								isImproved=true;
							}
						}
					}

					// The scan ends past max; coordinate j goes back to its best value.
					newChromosomes[j]=_chromosomes[start + j];
				}
			}
			else
                throw new Exception("This should not happen");
		}

		//Quick function for radioactive search
		public double SquareDistanceToRadioactivityCentre(double[] center, IObjectiveFunction function)
		{
			// Uses each domain's own distance, so periodic parameters are measured the short way
			// round.
			double sum=0;
			for (int i=0; i<center.Length; i++)
				sum+= function.Domain[i].SquareDistanceOf(center[i],_chromosomes[i]);
			return sum;
		}

		#region IComparer Members

		
		/// <summary>
		/// Sentinel with the lowest possible value; it compares as better than any real individual.
		/// </summary>
		public static Individual BestIndividual
		{
			get
			{
				Individual bestIndividual=new Individual();
				bestIndividual._value=double.MinValue;
				return bestIndividual;
			}
		}

		/// <summary>
		/// Sentinel with the highest possible value; any evaluated individual beats it.
		/// </summary>
		public static Individual WorstIndividual
		{
			get
			{
				Individual worstIndividual=new Individual();
				worstIndividual._value=double.MaxValue;
				return worstIndividual;
			}
		}
		
		/// <summary>
		/// Comparer for Individual sorting. Individual with smaller value is better.
		/// </summary>
		/// <param name="individual"></param>
		/// <returns></returns>
        public int CompareTo(Individual individual)
		{
			return _value.CompareTo(individual._value);
		}

		#endregion

		public override string ToString()
		{
			return "Value"+_value.ToString();
		}
	}
}
