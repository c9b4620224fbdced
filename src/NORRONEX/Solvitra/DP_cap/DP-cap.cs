/*
 * Updates a stress vector for a Drucker-Prager yield surface with a hardening cap. The strain
 * increment gives an elastic trial stress, and when the yield function of J and mean stress is
 * positive, a Newton-Raphson iteration returns the stress to the apex or to the surface. The setup
 * steps must run in a fixed order, because each writes private fields that the next one reads. The
 * Newton helpers share lambda, xi, app, X, L, the Fcc derivatives and NR_size. Plastic strain in
 * the public State advances only when SOLVER_PROPERTY_PARAMUPDATE is set, and a failed iteration
 * is reported through the history error flag.
 */
using System;
using NORRONEX.Solvitra.DP_cap;
using NORRONEX.Solvitra;

namespace NORRONEX.Solvitra.DP_cap
{
    public class DP_cap
    {
        /// <summary>
        /// Its app value is read back as the start value of the app unknown, and its error field
        /// carries LocalConvergence out of a failed iteration; error is reset at the start of every
        /// call.
        /// </summary>
        History _history = new History();

        /// <summary>
        /// Holds the stress and plastic strain at the start of an increment. The new stress goes
        /// out through the ref argument, while strain_pl grows only on converged plastic steps with
        /// SOLVER_PROPERTY_PARAMUPDATE set.
        /// </summary>
        public State state = new State();

        /// <summary>
        /// The *_trial copies keep the elastic predictor values, and every Newton step rescales J
        /// and stress_m from them. strain_vpl is the volumetric plastic strain that drives the cap
        /// position X.
        /// </summary>
        double J, stress_m, strain_vpl, X, L, X_max, J_trial, stress_m_trial, strain_vpl_trial;
        /// <summary>
        /// lambda is the plastic multiplier and xi the mean stress correction (stress_m =
        /// stress_m_trial - xi). MJP and MJPP are the slopes derived from phi and psi.
        /// </summary>
        double G, K, psi, phi, c, X0, W, D, R, lambda, lambda_hat, xi, app, MJP, MJPP, Edpl, Edpl_in, apex_a1, apex_a2;
        int num_variables, NR_size, numiter;
        double scalar;
        bool PPSHAPE_PROPERTY_COMPRESSION = false;
        bool PPSHAPE_PROPERTY_EXTENSION = true;
        /// <summary>
        /// These mode switches are written during a call and stay on the instance between calls, so
        /// HISTORY_PROPERTY_PLASTIC and PRIMARYLOADING from one increment decide whether the
        /// loading check runs in the next.
        /// </summary>
        bool HISTORY_PROPERTY_DPC_SUPCR = true;
        bool HISTORY_PROPERTY_APEX = false;
        bool HISTORY_PROPERTY_PLASTIC = false;
        bool HISTORY_PROPERTY_DPC_NOHARD = false;
        bool SOLVER_PROPERTY_LOADINCREMENT_NEW = true;
        bool HISTORY_PROPERTY_PRIMARYLOADING = true;
        int MAXITERATION = 200;

        Tensor temp_vector = new Tensor(6);
        Tensor StiffMat, ComplianceMat, m, Q, P, stress_pl, stress_incr, n, ng;
        /// <summary>
        /// Fcc is the cap factor in the yield function, and the others are its first and second
        /// derivatives with respect to stress_m, X and L. They are recomputed whenever stress_m, X
        /// or L change, because the Jacobian, the residuals and Normals read them.
        /// </summary>
        double Fcc, dFccdsigm, dFccdXR, dFccdLR, dsigmdxi, dJdlambda, d2FccdsigmdXR, d2FccdsigmdLR, d2Fccdsigm2;

        /// <summary>
        /// Reads the eight material constants from the Model by the Elastic and Cap enum indices.
        /// phi is given in degrees, so 30 becomes 30/180*pi = 0.5236 rad.
        /// </summary>
        public DP_cap(Model mater)
        {
            n = new Tensor(6);
            ng = new Tensor(6);
            StiffMat = new Tensor(Tensor.StiffnessMatrix(mater[Elastic.E], mater[Elastic.nu]));
            ComplianceMat = new Tensor(Tensor.ComplianceMatrix(mater[Elastic.E], mater[Elastic.nu]));
            G = mater.ShearModulus;
            K = mater.BulkModulus;
            phi = mater[Elastic.phi] / 180 * Math.PI;
            c = mater[Elastic.c];
            X0 = mater[Cap.X0];
            W = mater[Cap.W];
            D = mater[Cap.D];
            R = mater[Cap.R];

            m = new Tensor(6);
            // m^T*sigma is the mean stress, and 3*m^T*strain is the sum of the three normal
            // strains.
            m[0] = m[1] = m[2] = 1.0 / 3.0;
            // Q halves the last three components, and P projects onto the deviatoric part with
            // those three weighted by 2. So P*Q*sigma is the deviator of a stress vector, and for
            // a hydrostatic (p,p,p,0,0,0) P gives 2p/3 - p/3 - p/3 = 0.
            Q = new Tensor(6, 6);
            Q[0, 0] = Q[1, 1] = Q[2, 2] = 1;
            Q[3, 3] = Q[4, 4] = Q[5, 5] = 1.0 / 2.0;
            P = new Tensor(6, 6);
            P[0, 0] = P[1, 1] = P[2, 2] = 2.0 / 3.0;
            P[3, 3] = P[4, 4] = P[5, 5] = 2;
            P[0, 1] = P[1, 0] = P[0, 2] = P[2, 0] = P[1, 2] = P[2, 1] = -1.0 / 3.0;
        }

        /// <summary>
        /// ElasticPredictor must precede SetupImplicitReturn, because X and the branch choice
        /// depend on strain_vpl and stress_m. current_stress comes back as the returned stress, or
        /// as the elastic trial stress when the point is elastic or the iteration fails.
        /// </summary>
        public void DruckerPragerCap(ref Tensor current_stress, Tensor strain_incr)
        {
            InitGlobal();
            InitStressUpdate();
            ElasticPredictor(ref current_stress, strain_incr);
            SetupImplicitReturn();

            if (YieldFunction() > 1e-10)
            {
                ReturnPoint(ref current_stress);
                if (_history.error == Constants.EErrorKind.LocalConvergence) { return; }
            }
            else
            {
                if (state.SOLVER_PROPERTY_PARAMUPDATE)
                {
                    // Recomputes Fcc for the trial stress before Normals reads it in the loading
                    // check; the return value is not needed.
                    YieldFunction();
                    if (HISTORY_PROPERTY_PLASTIC) LoadingConditionPlastic(strain_incr);
                }
            }
        }
    
        void InitGlobal()
        {
            // With psi equal to phi, MJPP equals MJP. X_max is reset to X0 on every call, so
            // SetupImplicitReturn never lets X fall below X0.
            psi = phi;
            X_max = X0;
            _history.error = Constants.EErrorKind.Empty;
            Set_MJPMJPP();
        }

        /// <summary>
        /// With phi = 30 degrees (sin = 0.5), extension gives MJP = 2*sqrt(3)*0.5/3.5 = 0.495 and
        /// compression gives 0.693. Compression is tested first, and if both flags are false the
        /// method throws.
        /// </summary>
        void Set_MJPMJPP()
        {
            if (PPSHAPE_PROPERTY_COMPRESSION)
            {
                MJP = 2 * Math.Sqrt(3) * Math.Sin(phi) / (3 - Math.Sin(phi));
                MJPP = 2 * Math.Sqrt(3) * Math.Sin(psi) / (3 - Math.Sin(psi));
            }
            else if (PPSHAPE_PROPERTY_EXTENSION)
            {
                MJP = 2 * Math.Sqrt(3) * Math.Sin(phi) / (3 + Math.Sin(phi));
                MJPP = 2 * Math.Sqrt(3) * Math.Sin(psi) / (3 + Math.Sin(psi));
            }
            else
            {
                throw new Exception("DruckerPrager_cap: Set_MJPMJPP: wrong case!!!");
            }
        }

        void InitStressUpdate()
        {
            stress_pl = new Tensor(6);
            stress_incr = new Tensor(6);
            // Gives sqrt(2*strain_pl^T*Q*P*Q*strain_pl) at the start of the increment, which is 0
            // for zero plastic strain. Surface Newton steps then set Edpl to Edpl_in + 2*J*lambda.
            Edpl = Edpl_in = Math.Sqrt((2 * state.strain_pl.Transposition() * Q * P * Q * state.strain_pl)[0]);
        }

        void ElasticPredictor(ref Tensor cur_stress, Tensor strain_increment)
        {
            // Current and trial invariants are set equal, so the Newton iteration starts from the
            // trial point with lambda = xi = 0.
            stress_incr = StiffMat * strain_increment;
            cur_stress = state.stress + stress_incr;
            J_trial = J = cur_stress.InvariantJ();
            stress_m_trial = stress_m = (m.Transposition() * cur_stress)[0];
            strain_vpl_trial = strain_vpl = (3 * m.Transposition() * state.strain_pl)[0];
        }

        void SetupImplicitReturn()
        {
            lambda = lambda_hat = 0;
            app = 0;
            xi = 0;
            // This is the same hardening law that the hardening residual enforces.
            X = X0 - 1 / D * Math.Log(1 + strain_vpl / W);
            if (X < X_max) { X = X_max; }
            // This choice of L gives X - L = R*(X + c*cot(phi))/(1+R), which is the width over
            // which Fcc drops from 1 to 0.
            L = (X - R * c / Math.Tan(phi)) / (1 + R);
            // Takes the smaller root of 2s^2 + (3L - c*cot(phi))s + L^2 - L*c*cot(phi) - (X-L)^2 =
            // 0. A negative discriminant yields NaN; the comparison below is then false, and the
            // 4-variable branch is taken.
            double left_intersection = (- 3 * L + c / Math.Tan(phi) - Math.Sqrt(Math.Pow(3 * L - c / Math.Tan(phi), 2) - 8 * (L * L - L * c / Math.Tan(phi) - (X - L) * (X - L))))/4.0;

            // To the right of the root, X stays fixed during the return; otherwise X and L join
            // the unknowns, so the cap hardens as the stress returns.
            if (stress_m > left_intersection)
            {
                HISTORY_PROPERTY_DPC_SUPCR = true;
                num_variables = 3; // lambda, app, xi
            }
            else
            {
                HISTORY_PROPERTY_DPC_SUPCR = false;
                num_variables = 4; // lambda, xi, X, L
            }
            HISTORY_PROPERTY_DPC_NOHARD = false;
            dsigmdxi = -1;
        }
    
        double YieldFunction()
        {
            // When X equals L the formula would divide by zero, and Fcc = -1 then makes the yield
            // function at least J^2. Otherwise Fcc is 1 for stress_m >= -L and 1 -
            // (stress_m+L)^2/(X-L)^2 below that. For example, X = 100, L = 40 and stress_m = -70
            // give 0.75, and Fcc reaches 0 at stress_m = -X.
            if (L == X) Fcc = -1;
            else Fcc = 1 - (stress_m + L) * (stress_m + L - Math.Abs(stress_m + L)) / (2 * (X - L) * (X - L));

            // For example, J = 20, c*cot(phi) = 17.32, MJP = 0.495 and Fcc = 0.75 at stress_m =
            // -70 give 400 - 7625*0.245*0.75 ≈ -1000, so the point is elastic.
            return J * J - (stress_m - c / Math.Tan(phi)) * (stress_m - c / Math.Tan(phi)) * MJP * MJP * Fcc;
        }

        void ReturnPoint(ref Tensor stress)
        {
            if (1 / G * MJPP * J - 1 / K * (stress_m - c / Math.Tan(phi)) < 1e-10)
            {
                HISTORY_PROPERTY_APEX = true;
                ReturnStressPoint_apex(ref stress);
            }
            else
            {
                HISTORY_PROPERTY_APEX = false;
                ReturnStressPoint_surface(ref stress);
            }
        }
    
        void ReturnStressPoint_apex(ref Tensor stress)
        {
            // num_variables is overwritten so that ImplicitReturn sizes its arrays for lambda
            // alone.
            num_variables = 1; // lambda
            GetApexScalars(ref stress);

            ImplicitReturn(ref stress);
            if (_history.error == Constants.EErrorKind.LocalConvergence) return;

            UpdateStress(ref stress);

            if (state.SOLVER_PROPERTY_PARAMUPDATE)
            {
                HISTORY_PROPERTY_PLASTIC = true;
                HISTORY_PROPERTY_PRIMARYLOADING = true;
                ConvergenceUpdateAllParameters(ref stress);
            }
        }

        void GetApexScalars(ref Tensor stress)
        {
            Tensor aa = ComplianceMat * stress;
            Tensor bb = ComplianceMat * m;
            temp_vector = Q * bb;
            Tensor cc = P * temp_vector;
            temp_vector = Q * cc;
            apex_a1 = (aa.Transposition() * temp_vector)[0];
            apex_a2 = (bb.Transposition() * temp_vector)[0];
        }

        void ImplicitReturn(ref Tensor stress)
        {
          // The arrays are sized by num_variables, while NR_size marks how many leading entries
          // the current system uses.
          Tensor H = new Tensor(num_variables, num_variables);
          Tensor Res = new Tensor(num_variables);
          Tensor a = new Tensor(num_variables);

          // Newton Raphson method (dle clanku "finite element program for materials with
          // smooth yield surfaces")
          while (true)
          {
            // Each outer pass restarts the unknowns and resets numiter, so MAXITERATION counts
            // iterations per pass.
            InitLocalUpdate(ref stress, ref Res, ref a);

            while (NormResiduals(ref Res) > 1e-10)
            {
              // The Jacobian uses the derivatives left by the last state update; the state is then
              // rebuilt from the new a before the residuals are recomputed for the loop test.
              JacobianMatrix(ref H);
              UpdateDrivingVariables(H, Res, ref a);
              UpdateStateParametersStep(ref stress, ref a);
              UpdateResiduals(ref Res);
              ++numiter;
            
              if (numiter > MAXITERATION)
              {
                _history.error = Constants.EErrorKind.LocalConvergence;
                return;
              }
            }
          
          // In the supercritical case one pass is enough. A hardening pass whose X ends at or
          // above X_max is kept. If X ends below X_max, the pass is repeated with X = X_max, L
          // derived from it and the hardening unknowns dropped, and that second pass always ends
          // the loop.
          if (HISTORY_PROPERTY_DPC_SUPCR) return;
          if ((HISTORY_PROPERTY_DPC_NOHARD || !(X < X_max))) break;
            HISTORY_PROPERTY_DPC_NOHARD = true;
            X = X_max;
            L = (X - R * c / Math.Tan(phi)) / (1 + R);
          }
        
          if (J * J < 1e-10) lambda = -xi/K;
        }
        /// <summary>
        /// Starting with lambda = xi = 0 makes the flow residual 0, and the starting X and L
        /// already satisfy their residuals. In the apex case H = 1 and lambda_hat does not change,
        /// so the first Newton step gives exactly lambda = lambda_hat.
        /// </summary>
        void InitLocalUpdate(ref Tensor stress, ref Tensor Res, ref Tensor a)
        {
            if (HISTORY_PROPERTY_DPC_SUPCR)
            {
                a[0] = 0;
                if (HISTORY_PROPERTY_APEX)
                {
                    StrainUpdateLocal(ref stress);
                    Res[0] = -lambda_hat;
                    NR_size = 1;
                }
                else
                {
                    a[1] = 0;
                    a[2] = _history.app;
                    Res[0] = YieldFunction();
                    Res[1] = 0;
                    Res[2] = J * J - (stress_m - app) * (stress_m - app) * MJPP * MJPP * Fcc;
                    NR_size = 3;
                }
            }
            else
            {
                a[0] = 0; a[1] = 0;
                Res[0] = YieldFunction();
                Res[1] = 0;
                NR_size = 2;

                if (!HISTORY_PROPERTY_DPC_NOHARD)
                {
                    a[2] = X;
                    a[3] = L;
                    Res[2] = 0;
                    Res[3] = 0;
                    NR_size = 4;
                }
            }
            dJdlambda = -2 * G * J_trial;

            if (stress_m >= -L || L == X)
            {
                dFccdsigm = dFccdXR = dFccdLR = d2Fccdsigm2 = d2FccdsigmdXR = d2FccdsigmdLR = 0;
            }
            else
            {
                // For example, X = 100, L = 40 and stress_m = -70 give -2*(-30)/3600 = 0.0167.
                dFccdsigm = -2 * (stress_m + L) / Math.Pow(X - L, 2);
                dFccdXR = 2 * Math.Pow(stress_m + L, 2) / Math.Pow(X - L, 3);
                dFccdLR = -2 * (Math.Pow(stress_m + L, 2) + ((stress_m + L) * (X - L))) / Math.Pow(X - L, 3);
                d2Fccdsigm2 = -2 / Math.Pow(X - L, 2);
                d2FccdsigmdXR = 4 * (stress_m + L) / Math.Pow(X - L, 3);
                d2FccdsigmdLR = -2 * (X - L + 2 * (stress_m + L)) / Math.Pow(X - L, 3);
            }
            numiter = 0;
        }

        void StrainUpdateLocal(ref Tensor stress)
        {
            // Computes ng = C*(sigma - sigma_apex), where sigma_apex has c*cot(phi) on each normal
            // component. lambda_hat is the deviatoric measure of ng and the target of the apex
            // residual.
            scalar = 3 * c / Math.Tan(phi);
            stress_pl = scalar * m;
            temp_vector = stress - stress_pl;
            ng = ComplianceMat * temp_vector;
            lambda_hat = Math.Sqrt((2 * ng.Transposition() * Q * P * Q * ng)[0]);
        }

        double NormResiduals(ref Tensor Res)
        {
            // Only the first NR_size residuals enter the norm.
            Tensor H = new Tensor(NR_size);

            for (int i = 0; i < NR_size; i++)
            {
                H[i] = Res[i];
            }

            return Math.Sqrt((H.Transposition() * H)[0]);
        }

        void JacobianMatrix(ref Tensor H)
        {
            // H is cleared so that entries from a larger earlier system do not remain outside
            // NR_size.
            H.Clear();

            // The rows follow UpdateResiduals: row 0 is the yield function, row 1 the volumetric
            // flow for xi, row 2 the app condition or the hardening law, and row 3 the L relation.
            if (HISTORY_PROPERTY_DPC_SUPCR)
            {
                if (HISTORY_PROPERTY_APEX)
                {
                    H[0, 0] = 1;
                    NR_size = 1;
                }
                else
                {
                    double MJP2 = MJP * MJP;
                    double MJPP2 = MJPP * MJPP;

                    H[0, 0] = 2 * J * dJdlambda;
                    H[0, 1] = -(stress_m - c / Math.Tan(phi)) * (MJP2 * dsigmdxi) * (2 * Fcc + (stress_m - c / Math.Tan(phi)) * dFccdsigm);
                    H[1, 0] = K * MJPP2 * (stress_m - app) * (2 * Fcc + (stress_m - app) * dFccdsigm);
                    H[1, 1] = 1 + (K * lambda * MJPP2 * dsigmdxi) * (2 * Fcc + 4 * (stress_m - app) * dFccdsigm + (stress_m - app) * (stress_m - app) * d2Fccdsigm2);

                    NR_size = 2;

                    // When psi is near zero, the app row and column are dropped and the system
                    // becomes 2 by 2.
                    if (psi >= 1e-10)
                    {
                        H[1, 2] = -2 * K * lambda * MJPP2 * (Fcc + (stress_m - app) * dFccdsigm);
                        H[2, 0] = 2 * J * dJdlambda;
                        H[2, 1] = -MJPP2 * (stress_m - app) * (2 * Fcc + (stress_m - app) * dFccdsigm) * dsigmdxi;
                        H[2, 2] = 2 * (stress_m - app) * MJPP2 * Fcc;

                        NR_size = 3;
                    }
                }
            }
            else
            {
                double MJP2 = MJP * MJP;

                H[0, 0] = 2 * J * dJdlambda;
                H[0, 1] = -(stress_m - c / Math.Tan(phi)) * (MJP2 * dsigmdxi) * (2 * Fcc + (stress_m - c / Math.Tan(phi)) * dFccdsigm);
                H[1, 0] = K * MJP2 * (stress_m - c / Math.Tan(phi)) * (2 * Fcc + (stress_m - c / Math.Tan(phi)) * dFccdsigm);
                H[1, 1] = 1 + (K * lambda * MJP2 * dsigmdxi) * (2 * Fcc + 4 * (stress_m - c / Math.Tan(phi)) * dFccdsigm 
                + (stress_m - c / Math.Tan(phi)) * (stress_m - c / Math.Tan(phi)) * d2Fccdsigm2);

                NR_size = 2;

                if (!HISTORY_PROPERTY_DPC_NOHARD)
                {
                    H[0, 2] = -(stress_m - c / Math.Tan(phi)) * (stress_m - c / Math.Tan(phi)) * MJP2 * dFccdXR;
                    H[0, 3] = -(stress_m - c / Math.Tan(phi)) * (stress_m - c / Math.Tan(phi)) * MJP2 * dFccdLR;
                    H[1, 2] = K * lambda * MJP2 * (stress_m - c / Math.Tan(phi)) * (2 * dFccdXR + (stress_m - c / Math.Tan(phi)) * d2FccdsigmdXR);
                    H[1, 3] = K * lambda * MJP2 * (stress_m - c / Math.Tan(phi)) * (2 * dFccdLR + (stress_m - c / Math.Tan(phi)) * d2FccdsigmdLR);

                    H[2, 0] = 0;
                    // Because strain_vpl = strain_vpl_trial + xi/K, the derivative of ln(1 +
                    // strain_vpl/W)/D with respect to xi is this value.
                    H[2, 1] = 1 / (D * (W + strain_vpl) * K);
                    H[2, 2] = 1;
                    H[2, 3] = 0;
                    H[3, 0] = 0;
                    H[3, 1] = 0;
                    H[3, 2] = -1 / (1 + R);
                    H[3, 3] = 1;
                    NR_size = 4;
                }
            }
        }

        double Get_dEdc()
        {
            return 6 / Math.Tan(phi) * (apex_a1 - 3 * c / Math.Tan(phi) * apex_a2) / lambda_hat;
        }

        void UpdateDrivingVariables(Tensor H, Tensor Res, ref Tensor a)
        {
            // Copies the leading NR_size block and sets a = a - H^-1*Res using the explicit
            // inverse; entries of a beyond NR_size keep their values.
            Tensor Hinv = new Tensor(NR_size, NR_size);
            Tensor aa = new Tensor(NR_size);
            Tensor rr = new Tensor(NR_size);

            for (int i = 0; i < NR_size; ++i)
            {
                aa[i] = a[i];
                rr[i] = Res[i];
                for (int j = 0; j < NR_size; ++j)
                {
                    Hinv[i, j] = H[i, j];
                }
            }

            Hinv = Hinv.InverseMatrix();
            aa -= Hinv * rr;

            for (int i = 0; i < NR_size; ++i)
            {
                a[i] = aa[i];
            }
        }

        void UpdateStateParametersStep(ref Tensor stress, ref Tensor a)
        {
            if (HISTORY_PROPERTY_DPC_SUPCR)
            {
                lambda = a[0];
                if (HISTORY_PROPERTY_APEX)
                {
                    Set_MJPMJPP();
                    StrainUpdateLocal(ref stress);
                }
                else
                {
                    xi = a[1];
                    app = a[2];
                    StressUpdateLocal();
                    Edpl = Edpl_in + 2 * J * lambda;
                }
            }
            else
            {
                lambda = a[0];
                xi = a[1];
                if (!HISTORY_PROPERTY_DPC_NOHARD)
                {
                    X = a[2];
                    L = a[3];
                }

                StressUpdateLocal();
                // Keeps strain_vpl consistent with xi, so the hardening residual sees the updated
                // volumetric plastic strain.
                strain_vpl = strain_vpl_trial + xi / K;
            }

            Set_MJPMJPP();
            // This is the derivative of J = J_trial/(1 + 2*G*lambda). For example, G = 100 and
            // lambda = 0.005 give a factor of 2, so J halves and dJdlambda = -200*J_trial/4.
            dJdlambda = -2 * G * J_trial / (1 + 2 * G * lambda) / (1 + 2 * G * lambda);

            if (stress_m >= -L || L == X)
            {
                dFccdsigm = dFccdXR = dFccdLR = d2Fccdsigm2 = d2FccdsigmdXR = d2FccdsigmdLR = 0;
            }
            else
            {
                dFccdsigm = -2 * (stress_m + L) / Math.Pow(X - L, 2);
                dFccdXR = 2 * Math.Pow(stress_m + L, 2) / Math.Pow(X - L, 3);
                dFccdLR = -2 * (Math.Pow(stress_m + L, 2) + (stress_m + L) * (X - L)) / Math.Pow(X - L, 3);
                d2Fccdsigm2 = -2 / Math.Pow(X - L, 2);
                d2FccdsigmdXR = 4 * (stress_m + L) / Math.Pow(X - L, 3);
                d2FccdsigmdLR = -2 * (X - L + 2 * (stress_m + L)) / Math.Pow(X - L, 3);
            }
        }

        public void StressUpdateLocal()
        {
            StressUpdateLocalStandard();
        }

        void StressUpdateLocalStandard()
        {
            stress_m = stress_m_trial - xi;
            J = J_trial / (1 + 2 * G * lambda);
        }

        void UpdateResiduals(ref Tensor Residuals)
        {
            if (HISTORY_PROPERTY_DPC_SUPCR)
            {
                if (HISTORY_PROPERTY_APEX)
                {
                    Residuals[0] = lambda - lambda_hat;
                }
                else
                {
                    Residuals[0] = YieldFunction();
                    // When this residual is zero, xi equals K*lambda times the derivative of J^2 -
                    // (stress_m - app)^2*MJPP^2*Fcc with respect to stress_m.
                    Residuals[1] = xi + K * lambda * MJPP * MJPP * (stress_m - app) 
                        * (2 * Fcc + (stress_m - app) * dFccdsigm);
                    Residuals[2] = 0;
                    if (psi >= 1e-10)
                    {
                        // Fixes app so that the plastic potential passes through the current
                        // stress point.
                        Residuals[2] = J * J - (stress_m - app) * (stress_m - app) * MJPP * MJPP * Fcc;
                        NR_size = 3;
                    }
                }
            }
            else
            {
                Residuals[0] = YieldFunction();
                Residuals[1] = xi + K * lambda * MJP * MJP * (stress_m - c / Math.Tan(phi)) 
                    * (2 * Fcc + (stress_m - c / Math.Tan(phi)) * dFccdsigm);
                if (!HISTORY_PROPERTY_DPC_NOHARD)
                {
                    Residuals[2] = X - X0 + Math.Log(1 + strain_vpl / W) / D;
                    Residuals[3] = L - (X - R * c / Math.Tan(phi)) / (1 + R);
                }
            }
        }
    
        void ReturnStressPoint_surface(ref Tensor stress)
        {
            ImplicitReturn(ref stress);
            if (_history.error == Constants.EErrorKind.LocalConvergence) return;
            UpdateStress(ref stress);
            if (state.SOLVER_PROPERTY_PARAMUPDATE) ConvergenceUpdateAllParameters(ref stress);
        }

        void UpdateStress(ref Tensor stress)
        {
            if (HISTORY_PROPERTY_APEX)
            {
                // At the apex, every normal component equals c*cot(phi) and the shear components
                // are zero.
                scalar = 3 * c / Math.Tan(phi);
                stress = scalar * m;
            }
            else
            {
                UpdateStressStandard(ref stress);
            }
        }
    
        void UpdateStressStandard(ref Tensor stress)
        {
            // P*Q*stress is the deviator of the trial stress. The result is that deviator divided
            // by 1 + 2*G*lambda, plus stress_m on the normals, or only the hydrostatic part when
            // J^2 is below 1e-10.
            temp_vector = P * Q * stress;

            if (J * J < 1e-10)
            {
                for (int i = 0; i < 6; ++i)
                {
                    stress[i] = stress_m * 3 * m[i];
                }
            }
            else
            {
                scalar = 1 + 2 * G * lambda;
                for (int i = 0; i < 6; ++i)
                {
                    stress[i] = temp_vector[i] / scalar + stress_m * 3 * m[i];
                }
            }
        }
    
        void ConvergenceUpdateAllParameters(ref Tensor stress)
        {
            HISTORY_PROPERTY_PLASTIC = true;

            HISTORY_PROPERTY_PRIMARYLOADING = true;

            if (HISTORY_PROPERTY_APEX)
            {
                // In the apex case ng already holds C*(sigma_trial - sigma_apex), so a multiplier
                // of 1 adds that whole strain difference.
                lambda = 1.0;
            }

            _history.c = c;
            _history.X_max = X;
            _history.app = app;

            // Normals reads Fcc and dFccdsigm as the last Newton step left them.
            if (!HISTORY_PROPERTY_APEX) Normals(stress);
        
            state.strain_pl = state.strain_pl + lambda * ng;
        }

        void Normals(Tensor stress)
        {
            J = stress.InvariantJ();
            // n and ng are the gradients of the yield function and of the plastic potential:
            // P*stress minus m times the stress_m derivative term. Outside the supercritical
            // branch n and ng coincide, and at a near-zero deviator both point along -m.
            temp_vector = P * stress;

            if (J * J < 1e-10)
            {
                for (int i = 0; i < 6; ++i)
                {
                    n[i] = -m[i];
                    ng[i] = -m[i];
                }
            }
            else
            {
                if (HISTORY_PROPERTY_DPC_SUPCR)
                {
                    for (int i = 0; i < 6; ++i)
                    {
                        n[i] = temp_vector[i] - m[i] * (stress_m - c / Math.Tan(phi)) * MJP * MJP *
                            (2 * Fcc + (stress_m - c / Math.Tan(phi)) * dFccdsigm);
                        ng[i] = temp_vector[i] - m[i] * (stress_m - app) * MJPP * MJPP *
                            (2 * Fcc + (stress_m - app) * dFccdsigm);
                    }
                }
                else
                {
                    for (int i = 0; i < 6; ++i)
                    {
                        n[i] = ng[i] = temp_vector[i] - m[i] * (stress_m - c / Math.Tan(phi)) * MJP * MJP *
                            (2 * Fcc + (stress_m - c / Math.Tan(phi)) * dFccdsigm);
                    }
                }
            }
        }

        void LoadingConditionPlastic(Tensor strain_increment)
        {
            // Throws when the elastic stress increment has a projection above 1e-10 on the yield
            // normal at the previous stress. PRIMARYLOADING is then cleared, so the check runs
            // only once after each plastic step.
            if (SOLVER_PROPERTY_LOADINCREMENT_NEW && HISTORY_PROPERTY_PRIMARYLOADING && !HISTORY_PROPERTY_APEX)
            {
                Normals(state.stress);
                scalar = (n.Transposition() * stress_incr)[0];
                if (Math.Abs(scalar) > 1e-10 && scalar > 0)
                {
                    throw new Exception("DruckerPrager_cap: LoadingConditionPlastic: unloading with incorrect direction!!!");
                }
            }
            HISTORY_PROPERTY_PRIMARYLOADING = false;
        }
        
        private class History
        {
            public double app;
            public double c;
            public double X_max;

            public History()
            {
                app = 0;
                c = 0;
                X_max = 0;
                error = Constants.EErrorKind.Empty;
            }


            public Constants.EErrorKind error;
        }

        public class State
        {
            public Tensor stress;
            public Tensor strain_pl;
            public bool SOLVER_PROPERTY_PARAMUPDATE;


            public State()
            {
                // With the flag off by default, plastic strain is not accumulated and the loading
                // check is skipped.
                SOLVER_PROPERTY_PARAMUPDATE = false;
                stress = new Tensor(6);
                strain_pl = new Tensor(6);
            }
        }
    }
}

namespace NORRONEX.Solvitra
{
    public interface ILog
    {
        void Write(string text);
        void WriteLine(string line);
        void WriteLine();
    }
}
namespace NORRONEX.Solvitra.DP_cap
{
    public enum Cap
    {
        /// <summary>
        /// These are indices into the Model's parameters; Elastic uses 0-3 and Cap uses 4-7, so
        /// none of the eight overlap.
        /// </summary>
        X0 = 4, W = 5, D = 6, R = 7
    }
    public enum Elastic
    {
        E = 0, nu = 1, c = 2, phi = 3
    }
}
