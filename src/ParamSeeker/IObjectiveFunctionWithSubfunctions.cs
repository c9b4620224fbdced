/*
 * Extends the objective with numbered subfunctions, each built for an Individual and tied to the
 * start offset of its part of the vector.
 */
namespace ParamSeeker
{
    public interface IObjectiveFunctionWithSubfunctions : IObjectiveFunction
    {
        int NumberOfSubfunctions { get; }

        IObjectiveFunction SubFunction(int subFunctionNumber, Individual individual);
        int SubVectorStart(int subFunctionNumber);

        void AddEvaluationNumber(int numberOfSubfunctionEvaluations);
    }
}
