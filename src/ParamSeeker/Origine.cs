/*
 * A serializable enum naming origins: FromGod, crossing, mutation, local mutation and SOMA.
 */
using System;

namespace ParamSeeker
{
    [Serializable()]
    public enum Origine
    {
        FromGod = 0, FromCrossing = 1, FromMutation = 2, FromLocalMutation = 3, SOMA = 4
    }
}
