using System.ComponentModel;

namespace ParamSeeker
{
    /// <summary>
    /// Self-organising migrating algorithm, strategy AllToOne: in each migration every individual
    /// travels towards the best one (the leader) and moves to the best point of its path when that
    /// is better than where it stands.
    /// </summary>
    public class SOMA
    {
        public const int PopulationSize = 20;
        /// <summary>
        /// Perturbation: the chance that a coordinate moves in a step of the path.
        /// </summary>
        public const double PRT = 0.3;

        IObjectiveFunction _function;
        double _step;
        double _pathLength;
        int _maxMigrations;

        SOMA(IObjectiveFunction function, double step, double pathLength, int maxMigrations, string name)
        {
            _function = function;
            _step = step;
            _pathLength = pathLength;
            _maxMigrations = maxMigrations;
        }

        public static SOMA GetNewSOMA(IObjectiveFunction function, double step, double pathLength, int maxMigrations, string name)
        {
            return new SOMA(function, step, pathLength, maxMigrations, name);
        }

        /// <summary>
        /// Runs the migrations and returns the best individual. The worker, when not null, gets the
        /// percent of migrations done and can stop the run between migrations.
        /// </summary>
        public Individual RunAllToOne(BackgroundWorker worker)
        {
            Individual[] population = new Individual[PopulationSize];
            for (int i = 0; i < PopulationSize; i++)
                population[i] = new Individual(_function);

            for (int migration = 0; migration < _maxMigrations; migration++)
            {
                if (worker != null && worker.CancellationPending) break;
                Individual leader = Best(population);
                for (int i = 0; i < PopulationSize; i++)
                {
                    if (population[i] == leader) continue;
                    double[] difference = leader - population[i];
                    Individual bestOnPath = population[i];
                    for (double t = _step; t <= _pathLength + 1e-9; t += _step)
                    {
                        Individual candidate = population[i].CreateNewFromSOMACombination(difference, t, PRT, _function);
                        if (candidate.IsBetterThan(bestOnPath)) bestOnPath = candidate;
                    }
                    population[i] = bestOnPath;
                }
                if (worker != null) worker.ReportProgress((migration + 1) * 100 / _maxMigrations);
            }
            return Best(population);
        }

        static Individual Best(Individual[] population)
        {
            Individual best = population[0];
            foreach (Individual individual in population)
                if (individual.IsBetterThan(best)) best = individual;
            return best;
        }
    }
}
