/*
 * Wraps a delegate so that an arbitrary predicate can serve as an InputRequirement.
 */
using System;

namespace DataDriven
{
    public delegate bool InputPredicate(ProcessInput input);
    public class PredicateRequirement : InputRequirement
    {
        InputPredicate predicate;

        /// <summary>
        /// Leaves the predicate null. Predicate must be set before IsSatisfiedBy, or invoking the
        /// null delegate throws NullReferenceException.
        /// </summary>
        public PredicateRequirement() { }
        public PredicateRequirement(InputPredicate predicate)
        {
            this.predicate = predicate;
        }

        public override bool IsSatisfiedBy(ProcessInput inputSet)
        {            
            return predicate(inputSet);
        }

        public InputPredicate Predicate
        {
            get { return predicate; }
            set { predicate = value; }
        }
    }
}
