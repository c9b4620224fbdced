namespace ParamSeeker
{
    /// <summary>
    /// Separate from the ILog in the NORRONEX.Solvitra namespace.
    /// </summary>
    public interface ILog
    {
        void Write(string s);
        void Write();
        void Clean();
    }
}
