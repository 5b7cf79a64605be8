/*
 * Gives a process read access to its collected inputs and lets the manager decide which data a
 * process still needs. InputSet holds the data containers gathered for one run, and its typed
 * queries filter by runtime type. ProcessInput wraps a single container to expose its value,
 * source and track. The manager fills the set through AddInput and asks WouldNeed before each
 * addition.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DataDriven
{
    public class InputSet
    // Used to encapsulate Process behaviour (for now, protected to inhibit destroying foundations of DPM)
    {
        protected InputSet()
        {
            objects = new List<DataContainer>(); 
        }

        internal InputSet(int capacity)
        {
            objects = new List<DataContainer>(capacity);
        }

        private readonly List<DataContainer> objects;

        internal List<DataContainer> Objects
        {
            get { return objects; }
        }

        internal void AddInput(DataContainer dataContainer)
        {
            Objects.Add(dataContainer);
        }

        internal void Clear()
        {
            Objects.Clear();
        }
        

        /// <summary>
        /// Filters by runtime type with is, so null data and data of other types are skipped;
        /// results keep arrival order.
        /// </summary>
        public ProcessInput<T>[] All<T>()
        {
            return 
                Objects.FindAll(inp => inp.Data is T).ConvertAll(inp => new ProcessInput<T>(inp)).ToArray();
        }

        public T[] AllData<T>()
        {
            return
                Objects.FindAll(inp => inp.Data is T).ConvertAll(inp => (T)inp.Data).ToArray();
        }

        public IEnumerable<ProcessInput> All()
        {
            foreach (var o in Objects)
                yield return new ProcessInput(o)
            ;
        }

        internal IEnumerable<DataContainer> AllData()
        {
            foreach (var o in Objects)
                yield return o
            ;
        }

        /// <summary>
        /// Data is compared by reference, since both sides are typed object, so an equal but
        /// separate object is not found.
        /// </summary>
        internal DataContainer FindContainer(object data)
        {
            return Objects.Find(inp => inp.Data == data);
        }

        /// <summary>
        /// Returns true when the new item matches at least one requirement that the held inputs do
        /// not yet meet. Each requirement counts and removes the held inputs it accepts, so no
        /// input is counted for two requirements. A requirement needing 2 with one matching input
        /// held gives 1 &lt; 2, so true. No matching requirements gives false.
        /// </summary>
        internal bool WouldNeed(DataContainer newInput, ProcessInputRequirements requirements)
        {
            var neededReqs = requirements.GetRequirementFor(newInput);

            // ReSharper disable AssignNullToNotNullAttribute
            var rest = new LinkedList<DataContainer>(Objects);

            if (neededReqs != null)
                foreach (var requirement in neededReqs)
                {
                    var n = 0;
                    for (LinkedListNode<DataContainer> pi = rest.First, next; pi != null; pi = next)
                    {
                        next = pi.Next;
                        if (requirement.IsSatisfiedBy(new ProcessInput(pi.Value)))
                        {
                            rest.Remove(pi);
                            ++n;
                        }
                    }
                    if (n < requirements.NumberOfRequiedData(requirement))
                        return true;
                }
            return false;
            // ReSharper restore AssignNullToNotNullAttribute
        }

        /// <summary>
        /// Returns the first input of type T in arrival order and throws when there is none; any
        /// further matches are ignored.
        /// </summary>
        public ProcessInput<T> Single<T>()
        {
            
            var l = new List<ProcessInput<T>>(this.All<T>());
            if (l.Count == 0)
                throw new InvalidOperationException("There is no input of type T.");
            return l[0];
        }

        public T SingleData<T>()
        {
            var a = this.All<T>();
            if (a.Length == 0)
                throw new InvalidOperationException("There is no input of type T.");

            return a[0].Data;
        }
    }

    public class ProcessInput
    {
        internal readonly DataContainer DataContainer;

        internal ProcessInput(DataContainer dataContainer)
        {
            DataContainer = dataContainer;
        }

        #region members

        public IDataProcess Source
        {
            get
            {
                return DataContainer.Source == null ? null : DataContainer.Source.Process;
            }
        }

        public object Data
        {
            get { return DataContainer.Data; }
        }

        /// <summary>
        /// Checks every process in the track, including the source.
        /// </summary>
        public bool HasVisited(IDataProcess process)
        {
            return DataContainer.Track.Exists(pc => pc.Process == process);
        }

        /// <summary>
        /// Returns the track without its last entry, the current source: a track of A, B, C gives
        /// A, B. An empty or single-entry track gives an empty array.
        /// </summary>
        public IDataProcess[] GetTrack()
        {
            IDataProcess[] a;
            lock (DataContainer.Track)
            {
                a = new IDataProcess[Math.Max(DataContainer.Track.Count - 1, 0)];
                for (var i = 0; i < DataContainer.Track.Count - 1; i++)
                    a[i] = DataContainer.Track[i].Process;
            }
            return a;
        }

        /// <summary>
        /// Track length minus one: 0 when only a source is recorded, -1 for data sent in directly
        /// with an empty track.
        /// </summary>
        public int FormerProcessCount
        {
            get { return DataContainer.Track.Count - 1; }
        }

        #endregion
    }

    public class ProcessInput<T> : ProcessInput
    {
        /// <summary>
        /// Rejects a container whose data is not a T, which also rejects null data.
        /// </summary>
        internal ProcessInput(DataContainer dataContainer)
            : base(dataContainer)
        {
            if (!(dataContainer.Data is T))
                throw new System.ArgumentException("Type parameter does not correspond with a type of data.");
        }

        public new T Data
        {
            get { return (T)DataContainer.Data; }
        }
    }
}
