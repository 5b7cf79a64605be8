/*
 * Bundles a process with its per-process options for the manager. The constructor rejects null and
 * reads the process's input requirements once, when the object is built.
 */
using System;

namespace DataDriven
{
    public class AddProcessParams
    {
        public readonly IDataProcess Process;
        public int? ThreadLimit;
        public bool SingleRun;
        public bool AllowRecursion;
        public readonly ProcessInputRequirements InputRequirements;

        public AddProcessParams(IDataProcess process)
        {
            if (process == null)
                throw new ArgumentNullException("process");
            InputRequirements = process.GetRequirements();
            Process = process;
        }
    }
}
