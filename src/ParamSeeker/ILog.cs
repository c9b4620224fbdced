namespace ParamSeeker
{
    public interface ILog
    {
        /// <summary>
        /// Separate from the ILog in the NORRONEX.Solvitra namespace.
        /// </summary>
        void Write(string s);
        void Write();
        void Clean();
    }
}
