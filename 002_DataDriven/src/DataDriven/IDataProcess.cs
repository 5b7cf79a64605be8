
/*
 * Processing contract: Do maps an InputSet to output objects; GetRequirements states accepted
 * input.
 */
namespace DataDriven
{
    public interface IDataProcess
    {
        object[] Do(InputSet input);
        ProcessInputRequirements GetRequirements();
    }

    public struct SendDataParams
    {
        public int Priority;
        public bool IgnoreThreadLimit;        
    }
}
