/*
 * Combines several child requirements into one test, evaluated against a single ProcessInput
 * according to the chosen conjunction. Children are added through the PartRequirements list, and
 * the result is computed afresh on each call.
 */
using System.Collections.Generic;

namespace DataDriven
{
    public class MultipleRequirement : InputRequirement
    {
        readonly List<InputRequirement> partRequirements = new List<InputRequirement>();   
        /// <summary>
        /// Left unset this is And, the enum's zero value, so a new instance requires every part.
        /// </summary>
        Conjunctions conjunction;

        public List<InputRequirement> PartRequirements
        {
            get { return partRequirements; }          
        }

        public Conjunctions Conjunction
        {
            get { return conjunction; }
            set { conjunction = value; }
        }

        public enum Conjunctions { And, Or, Neither, Single }

        public override bool IsSatisfiedBy(ProcessInput input)
        {
            // Every branch short-circuits. With an empty part list, Or and Single give false,
            // while Neither and And give true.
            switch(conjunction)
            {
                case Conjunctions.Or:
                    foreach (var req in PartRequirements)
                        if (req.IsSatisfiedBy(input))
                            return true;
                    return false;
                   
                case Conjunctions.Neither:
                    foreach (var req in PartRequirements)
                        if (req.IsSatisfiedBy(input))
                            return false;
                    return true;
                 
                // Exactly one part must match. A second match returns false at once. For example,
                // with parts matching as false, true, true, foundOne is set on the second part and
                // the third returns false.
                case Conjunctions.Single:
                    bool foundOne = false;

                    foreach (var req in PartRequirements)
                        if (req.IsSatisfiedBy(input))
                            if (foundOne)
                                return false;
                            else
                                foundOne = true;
                    return foundOne;

                // Handles And and any other value that is not listed above.
                default:
                    foreach (var req in PartRequirements)
                        if (!req.IsSatisfiedBy(input))
                            return false;
                    return true;
            }
        }

     
    }
}
