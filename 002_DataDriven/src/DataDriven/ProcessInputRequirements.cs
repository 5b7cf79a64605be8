/*
 * Holds the inputs a process needs: counted requirements, each of which must be matched by its own
 * data containers, plus overall requirements that every container must pass. IsSatisfiedBy checks
 * a whole InputSet, and GetRequirementFor tells which counted requirements one container could
 * fill. Requirements are dictionary keys, so each instance may appear only once.
 */
using System.Collections.Generic;
using System.Collections;



namespace DataDriven
{
    public class ProcessInputRequirements : IEnumerable<KeyValuePair<InputRequirement, int>>, IEnumerable<InputRequirement>
    {
        readonly Dictionary<InputRequirement, int> requirements = new Dictionary<InputRequirement, int>();
        readonly List<InputRequirement> overAllRequirements = new List<InputRequirement>();
       
        /// <summary>
        /// Each predicate becomes a requirement with a quantity of one.
        /// </summary>
        public ProcessInputRequirements(params InputPredicate[] predicates)
        {
            foreach (var predicate in predicates)
                requirements.Add(new PredicateRequirement(predicate), 1);

        }
        public void AddOverAllRequirement(InputRequirement requirement)
        {
            overAllRequirements.Add(requirement);
        }

        public void Add(InputRequirement requirement, int quantity)
        {
            // Dictionary.Add throws ArgumentException if this requirement instance is already
            // present.
            requirements.Add(requirement, quantity);
        }
        public void Add(InputRequirement requirement)
        {
            requirements.Add(requirement, 1);
        }

       
        public bool IsSatisfiedBy(InputSet inputSet)
        {            
            // Takes a working copy so that containers claimed by one requirement can be blanked
            // out without touching the InputSet.
            var containers = new LinkedList<DataContainer>(inputSet.AllData());
         

            // Requirements claim containers greedily, in the dictionary's enumeration order, and a
            // claimed container is not offered to later requirements. For example, with A needing
            // 2, B needing 1 and three containers that match both, A takes the first two and B
            // takes the third, giving true. With only two containers, B finds none and the result
            // is false.
            foreach (var req in requirements)
            {
                int quantity = req.Value;
                InputRequirement requirement = req.Key;

                for (LinkedListNode<DataContainer> container = containers.First;  container != null;  container = container.Next)
                {
                    if (container.Value == null)
                        continue;

                    if (requirement.IsSatisfiedBy(new ProcessInput(container.Value)))
                    {
                        quantity--;
                        // Marks the container as consumed so that later requirements skip it.
                        container.Value = null;

                        if (quantity == 0)
                            break;
                    }

                }

                if (quantity != 0)
                    return false;
            }


            // Overall requirements are checked against every container, including those already
            // claimed, by enumerating AllData again.
            foreach (var container in inputSet.AllData())
            {
                foreach (var requirement in overAllRequirements)
                {
                    if (!requirement.IsSatisfiedBy(new ProcessInput(container)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Yields lazily and yields nothing at all when the container fails any overall
        /// requirement.
        /// </summary>
        internal IEnumerable<InputRequirement> GetRequirementFor(DataContainer input)
        {
            if (SatisfiedByOverall(input))
            {
                foreach (var req in requirements.Keys)
                {

                    if (req.IsSatisfiedBy(new ProcessInput(input)))
                        yield return req;

                }
            }
        }

        private bool SatisfiedByOverall(DataContainer input)
        {
            foreach (var requirement in overAllRequirements)
            {
                if (!requirement.IsSatisfiedBy(new ProcessInput(input)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the requested quantity, or 0 for a requirement that was never added.
        /// </summary>
        internal int NumberOfRequiedData(InputRequirement input)
        {
            if(requirements.ContainsKey(input))
                return requirements[input];
            return 0;
        }

        /// <summary>
        /// Counts distinct requirements, not the sum of their quantities. A needing 2 and B needing
        /// 1 gives 2.
        /// </summary>
        internal int MinInputCount { get { return requirements.Count; } }
        IEnumerator<InputRequirement> IEnumerable<InputRequirement>.GetEnumerator()
        {
            return requirements.Keys.GetEnumerator();
        }

        public IEnumerator<KeyValuePair<InputRequirement, int>> GetEnumerator()
        {
            return requirements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
