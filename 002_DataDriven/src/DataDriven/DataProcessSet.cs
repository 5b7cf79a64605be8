/*
 * Builds a flat list of process parameters from single processes and nested sets, which the
 * manager enumerates when the set is added. Subclasses shape the result through hooks. AddActions
 * runs before a member is appended, FlattenProcesses can replace a nested set's member list, and
 * the AddToPossibleLastProcesses methods choose which processes count as the end of the set.
 * Requirements registered on a set are copied into each of its processes when that set is nested
 * in another.
 */
using System.Collections.Generic;

namespace DataDriven
{
    public abstract class DataProcessSet : IEnumerable<AddProcessParams>
    {
        private readonly List<AddProcessParams> processes = new List<AddProcessParams>();
        private readonly List<InputRequirement> setInputRequirements = new List<InputRequirement>();
        private readonly List<AddProcessParams> possibleLastProcesses = new List<AddProcessParams>();

        protected internal void AddSetInputRequirement(InputRequirement requirement)
        {
            setInputRequirements.Add(requirement);
        }

        public void Add(IDataProcess process)
        {
            var param = new AddProcessParams(process);
            AddActions(param);
            processes.Add(param);
            AddToPossibleLastProcesses(param);
        }

        protected virtual void AddActions(AddProcessParams param)
        { }

        protected virtual void AddActions(DataProcessSet set)
        { }

        public void Add(DataProcessSet set)
        {
            AddActions(set);
            // A null from FlattenProcesses means the nested set's own list is used.
            foreach (var process in set.FlattenProcesses() ?? set.Processes)
            {
                foreach (var requirement in set.setInputRequirements)
                    process.InputRequirements.AddOverAllRequirement(requirement);

                processes.Add(process);
            }

            AddToPossibleLastProcesses(set);
        }

        /// <summary>
        /// By default, every added process and every possible last process of a nested set stays a
        /// candidate.
        /// </summary>
        protected virtual void AddToPossibleLastProcesses(AddProcessParams param)
        {
            possibleLastProcesses.Add(param);
        }

        protected virtual void AddToPossibleLastProcesses(DataProcessSet set)
        {
            foreach (var p in set.possibleLastProcesses)
                possibleLastProcesses.Add(p);
        }

        protected internal List<AddProcessParams> Processes { get { return processes; } }

        protected virtual IEnumerable<AddProcessParams> FlattenProcesses()
        { return null; }

        public IEnumerator<AddProcessParams> GetEnumerator()
        {
            return Processes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected internal int ProcessCount
        {
            get { return processes.Count; }
        }

        public List<AddProcessParams> PossibleLastProcesses
        {
            get
            {
                return possibleLastProcesses;
            }
        }
    }
}
