/*
 * Holds one registered process with its options, run counters and the input set it is currently
 * filling. Setting a different Requirements object starts a fresh input set sized by its minimum
 * input count.
 */
namespace DataDriven
{
    internal class ProcessContainer
    {
        public IDataProcess Process;
        private ProcessInputRequirements requirements;

        public ProcessInputRequirements Requirements
        {
            get { return requirements; }
            set
            {
                if (requirements != value)
                {
                    requirements = value;
                    NewData();
                }
            }
        }

        public InputSet AvailibleData;

        public bool SingleRun;
        public int ThreadCount;
        public int? ThreadLimit;
        public bool WasExecuted;
        public bool AllowRecursion;

        public void NewData()
        {
            AvailibleData = new InputSet(requirements.MinInputCount);
        }
    }
}
