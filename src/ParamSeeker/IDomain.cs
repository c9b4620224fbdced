/*
 * Contract for one parameter's range: random draws, step sizes, mapping values back inside,
 * squared distance and the bounds.
 */
using System;

namespace ParamSeeker
{
    public interface IDomain
    {
        double Random { get; }
        double Mutagen(double mutationScale);
        double MinimalDifference(double scale, double maxDifference);
        double ReturnToDomain(double number);
        double SquareDistanceOf(double number1, double number2);

        double Size { get; }
        double Min { get; }
        double Max { get; }
    }
}
