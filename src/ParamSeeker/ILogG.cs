namespace ParamSeeker
{
    /// <summary>
    /// Same members as NORRONEX.Solvitra.ILog, declared in this namespace.
    /// </summary>
    public interface ILogG
    {
        void Write(string text);
        void WriteLine(string line);
        void WriteLine();
    }
}
