namespace DataDriven.Tests.Combinational
{
    /// <summary>An interface that counts</summary>
    public interface ICount
    {
        /// <summary>
        /// Implementations return an integer count for the given string.
        /// </summary>
        int Count(string s);
    }
}
