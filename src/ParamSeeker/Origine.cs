using System;

namespace ParamSeeker
{
    [Serializable()]
    public enum Origine
    {
        /// <summary>
        /// Records how an individual was produced during the search.
        /// </summary>
        FromGod = 0, FromCrossing = 1, FromMutation = 2, FromLocalMutation = 3, SOMA = 4
    }
}
