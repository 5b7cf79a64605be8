/*
 * Accepts input only when it was produced by one of the listed processes. Add together with
 * IEnumerable allows collection-initializer syntax.
 */
using System.Collections;
using System.Collections.Generic;

namespace DataDriven
{
    public class SequenceRequirement : InputRequirement, IEnumerable<IDataProcess>
    {       
        readonly List<IDataProcess> previousProcesses = new List<IDataProcess>();
          
        public SequenceRequirement(IEnumerable<IDataProcess> range)
        {
            previousProcesses.AddRange(range);
        }
        public void Add(IDataProcess process)
        {
            previousProcesses.Add(process);
        }

        /// <summary>
        /// List.Contains uses default equality, so an empty list never matches.
        /// </summary>
        public override bool IsSatisfiedBy(ProcessInput input)
        {
            return previousProcesses.Contains(input.Source);
        }

        public IEnumerator<IDataProcess> GetEnumerator()
        {
            return previousProcesses.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
