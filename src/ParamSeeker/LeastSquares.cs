/*
 * Scores a CamClayParameters set against measured data by simulating isotropic consolidation over
 * the data's x range and step, then summing squared y differences.
 */
using System;

namespace ParamSeeker {
  class LeastSquares {
    DataXY data; // experimental data

    public LeastSquares(DataXY data) {
      this.data = data;
    }

    public double Compare(CamClayParameters ccp) {
      IsotropicConsolidation ic = new IsotropicConsolidation(ccp, data.Xmax, data.DeltaX);
      double diff = 0;
      for (int i = 0; i < data.Count; i++) {
        diff += Math.Pow(ic.data.y[i] - data.y[i], 2);
      }
      return diff;
    }
  }
}
