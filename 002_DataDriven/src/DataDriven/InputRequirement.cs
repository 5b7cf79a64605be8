
/*
 * Base test deciding whether one ProcessInput is acceptable.
 */
namespace DataDriven
{
    public abstract class InputRequirement
    {
        public abstract bool IsSatisfiedBy(ProcessInput input);    
    }
}
