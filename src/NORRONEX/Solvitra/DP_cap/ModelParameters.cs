/*
 * Holds eight doubles for a material model in one array. Two enum indexers, Elastic and Cap,
 * address the array, and bulk and shear moduli are derived from the E and nu entries. The
 * constructors fill the slots from arguments, from zeros or from another instance.
 */
using NORRONEX.Solvitra;
using System;

namespace NORRONEX.Solvitra.DP_cap
{
    public class ModelParameters
    {
        private double[] _parameters = new double[8];

        public ModelParameters()
        {
            for (int i = 0; i < _parameters.Length; i++)
            {
                _parameters[i] = 0.0;
            }
        }
        /// <summary>
        /// The Cap slots are written explicitly, although a new double array already starts at
        /// zero.
        /// </summary>
        public ModelParameters(double _E, double _nu, double _phi, double _c)
        {
            this[Elastic.E] = _E;
            this[Elastic.nu] = _nu;
            this[Elastic.phi] = _phi;
            this[Elastic.c] = _c;
            this[Cap.X0] = 0.0;
            this[Cap.W] = 0.0;
            this[Cap.D] = 0.0;
            this[Cap.R] = 0.0;
        }
        public ModelParameters(double _E, double _nu, double _phi, double _c, double _X0, double _W, double _D, double _R)
        {
            this[Elastic.E] = _E;
            this[Elastic.nu] = _nu;
            this[Elastic.phi] = _phi;
            this[Elastic.c] = _c;
            this[Cap.X0] = _X0;
            this[Cap.W] = _W;
            this[Cap.D] = _D;
            this[Cap.R] = _R;
        }
        /// <summary>
        /// Copies the values into this instance's own array instead of sharing the array of param.
        /// </summary>
        public ModelParameters(ModelParameters param)
        {
            for (int i = 0; i < _parameters.Length; i++)
            {
                _parameters[i] = param._parameters[i];
            }
        }

        #region Properties

        /// <summary>
        /// Hands out and replaces the backing array itself, not a copy, so writes through it change
        /// this instance and both indexers read whatever array is set here.
        /// </summary>
        public double[] parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
        public double BulkModulus
        {
            get
            {
                // K = E / (3(1 − 2ν)). For example, E = 30 and ν = 0.25 give 30 / 1.5 = 20. ν
                // above 0.5 makes K negative and E of zero makes it zero; both trip the 1e-10
                // check and throw, but ν of exactly 0.5 with positive E gives infinity and passes.
                double _K = this[Elastic.E] / (3.0 * (1.0 - 2.0 * this[Elastic.nu]));
                if (_K < 1e-10)
                {
                    throw new System.Exception("ModelParameters: BulkModulus: wrong number");
                }
                return _K;
            }
        }
        public double ShearModulus
        {
            get
            {
                // G = E / (2(1 + ν)). For example, E = 30 and ν = 0.25 give 30 / 2.5 = 12. Zero or
                // negative E, or any result under 1e-10, throws.
                double _G = this[Elastic.E] / (2.0 * (1.0 + this[Elastic.nu]));
                if (_G < 1e-10)
                {
                    throw new System.Exception("ModelParameters: ShearModulus: wrong number");
                }
                return _G;
            }
        }
        /// <summary>
        /// Both indexers cast the enum to an int array position, so Elastic and Cap share one array
        /// and need distinct positions below its length.
        /// </summary>
        public double this[Elastic param]
        {
            get
            {
                return _parameters[(int)param];
            }
            set
            {
                _parameters[(int)param] = value;
            }
        }
        public double this[Cap param]
        {
            get
            {
                return _parameters[(int)param];
            }
            set
            {
                _parameters[(int)param] = value;
            }
        }

        #endregion

        public void ClearParameters()
        {
        	for (int i = 0; i < _parameters.Length; i++)
            {
                _parameters[i] = 0.0;
            }
        }
    }
}
