/*
 * Places its processes side by side: each is given the same Forbid track restriction naming every
 * member of the set. The restriction is applied lazily, as the flattened list is enumerated.
 */
using System.Collections.Generic;

namespace DataDriven
{
    public class DataProcessParallel : DataProcessSet
    {
        protected override IEnumerable<AddProcessParams> FlattenProcesses()
        {
            var processes = new List<IDataProcess>();
            foreach (var item in Processes)
                processes.Add(item.Process);
            var trackRestriction = new TrackRestrictionRequirement
                                       {RestrictionType = TrackRestrictionRequirement.RestrictionTypes.Forbid};
            trackRestriction.AffectedProcesses.AddRange(processes);
            foreach (var item in Processes)
            {
                item.InputRequirements.AddOverAllRequirement(trackRestriction);
                yield return item;
            }

        }
    }
}
