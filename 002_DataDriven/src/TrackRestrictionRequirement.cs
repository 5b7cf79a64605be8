/*
 * Filters a data container by the processes recorded in its Track. Forbid rejects any container
 * touched by a listed process. Enforce rejects any container touched by an unlisted process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;


namespace DataDriven
{
    public class TrackRestrictionRequirement : InputRequirement, IEnumerable<IDataProcess>
    {
        public List<IDataProcess> AffectedProcesses
        {
            get { return affectedProcesses; }            
        }

        public enum RestrictionTypes { Forbid, Enforce }
        readonly List<IDataProcess> affectedProcesses = new List<IDataProcess>();
        /// <summary>
        /// Left unset this is Forbid, the enum's zero value.
        /// </summary>
        RestrictionTypes restrictionType;
       
        public RestrictionTypes RestrictionType
        {
            get { return restrictionType; }
            set { restrictionType = value; }
        }

        public override bool IsSatisfiedBy(ProcessInput input)
        {
            switch (restrictionType)
            {
                case RestrictionTypes.Forbid:
                    // True when no track entry's Process is listed, so an empty Track passes.
                    return !input.DataContainer.Track.Exists(pc => affectedProcesses.Contains(pc.Process));

                // Any value other than Forbid acts as Enforce: every track entry's Process must be
                // listed. An empty Track also passes here.
                default:case RestrictionTypes.Enforce:
                    return !input.DataContainer.Track.Exists(pc => !affectedProcesses.Contains(pc.Process));

            }
           
        }
      
        public void Add(IDataProcess process)
        {
            affectedProcesses.Add(process);   
        }

        public IEnumerator<IDataProcess> GetEnumerator()
        {
            return affectedProcesses.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void AddRange(IEnumerable<IDataProcess> processes)
        {
            affectedProcesses.AddRange(processes);
        }
    }
}
