/*
 * Chains its members so that each step gets a SequenceRequirement built from the processes of the
 * step before it. previous holds those processes: either the last single process or a nested set's
 * possible last processes.
 */
using System.Collections.Generic;

namespace DataDriven
{
    public class DataProcessSequence : DataProcessSet
    {
        private List<AddProcessParams> previous;

        protected override void AddActions(AddProcessParams process)
        {
            if (previous != null)
            {
                process.InputRequirements.AddOverAllRequirement(
                    new SequenceRequirement(previous.ConvertAll(par => par.Process)));
            }
            previous = new List<AddProcessParams> { process };
        }

        /// <summary>
        /// The requirement goes onto the nested set before the base Add copies set requirements
        /// into its processes, so every process of that set receives it.
        /// </summary>
        protected override void AddActions(DataProcessSet set)
        {
            if (previous != null)
            {
                set.AddSetInputRequirement(new SequenceRequirement(previous.ConvertAll(par => par.Process)));
            }
            previous = new List<AddProcessParams>(set.PossibleLastProcesses);
        }

        /// <summary>
        /// Only the newest step can be last.
        /// </summary>
        protected override void AddToPossibleLastProcesses(AddProcessParams param)
        {
            PossibleLastProcesses.Clear();
            PossibleLastProcesses.Add(param);
        }

        /// <summary>
        /// A nested set contributes its last possible last process, or else its last process.
        /// </summary>
        protected override void AddToPossibleLastProcesses(DataProcessSet set)
        {
            if (set.PossibleLastProcesses.Count > 0)
                AddToPossibleLastProcesses(set.PossibleLastProcesses[set.PossibleLastProcesses.Count - 1]);
            else if (set.ProcessCount > 0)
                AddToPossibleLastProcesses(set.Processes[set.ProcessCount - 1]);
        }
    }
}
