/*
 * Defines an objective over parameter vectors, with a domain, a random valid vector, loading,
 * validity checks, saving, a Value and an evaluation count.
 */
namespace ParamSeeker
{
    public interface IObjectiveFunction
    {
        IDomain[] Domain { get; }
        double[] RandomValidVector { get; }
        bool LoadFromVector(double[] vector);

        double Value { get; }

        void Save(string name, double[] vector);
        int NumberOfEvaluations { get; }
        bool IsOK(double[] vector);
    }
}
