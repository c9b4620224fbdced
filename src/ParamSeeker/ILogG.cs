namespace ParamSeeker
{
    public interface ILogG
    {
        /// <summary>
        /// Same members as NORRONEX.Solvitra.ILog, declared in this namespace.
        /// </summary>
        void Write(string text);
        void WriteLine(string line);
        void WriteLine();
    }
}
