/*
 * A plain mutable map from each requirement to its required count.
 */
using System.Collections.Generic;


namespace DataDriven
{
    public class InputRequirements
    {
        public Dictionary<InputRequirement, int> Requirements
        {
            get { return requirements; }
        }

        readonly Dictionary<InputRequirement, int> requirements = new Dictionary<InputRequirement, int>();
    }
}
