/*
 * Runs registered processes on their own threads as data arrives, giving each process the data it
 * needs and sending every output back into the queue. Callers add processes while the manager is
 * inactive, call Activate, then push data with SendData. A single scheduling thread drains a
 * priority-ordered queue and offers each item to the processes whose requirements want it. It
 * starts a worker thread once a process's inputs are complete, and workers queue their outputs.
 * Data thus moves from process to process until none needs it, and the Output event then reports
 * it. The shared threadCount includes the scheduling thread itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DataDriven
{
    public class DataProcessManager : IEnumerable<IDataProcess>
    {
        private readonly List<ProcessContainer> processes = new List<ProcessContainer>();
        private readonly LinkedList<DataContainer> waitingData = new LinkedList<DataContainer>();

        private Thread loopProcessesThread;
        private volatile bool active;
        private volatile int threadCount;
        private volatile bool sheduling;
        private volatile bool dataArrived;

        #region Properties

        /// <summary>
        /// The stored limit also counts the scheduling thread, so the public value is one less:
        /// with 4 processors the default stores 9 and ThreadLimit reports 8. Null means no limit.
        /// </summary>
        private int? threadLimit = 2 * Environment.ProcessorCount + 1;
        public int? ThreadLimit
        {
            get { return threadLimit - 1;}
            set
            {
                if (active)
                    throw new InvalidOperationException("Cannot set a thread limit while manager is active.");
                if (value < 1 && value != null)
                    throw new ArgumentOutOfRangeException("value",
                        "DPM needs at least one thread to work. To deactivate DPM use the Deactivate method.");
                // Adds the scheduling thread's slot before comparing with threadCount, which also
                // includes it; setting 3 stores 4.
                value++;
                if (value < threadCount && value != null)
                    throw new ArgumentOutOfRangeException("value",
                        "Cannot set a thread limit to less value than number of currently running threads. Consider setting a thread limit before activating the manager.");
                threadLimit = value;
            }
        }

        /// <summary>
        /// True when the queue is empty, no drain pass is running and no worker thread is counted.
        /// While the manager is active, the scheduling thread itself counts as one.
        /// </summary>
        public bool IsEverythingDone
        {
            get
            {
                return waitingData.Count == 0 && threadCount == (active ? 1 : 0) && !sheduling;
            }
        }

        #endregion
 
        public IEnumerator<IDataProcess> GetEnumerator()
        {
            return processes.ConvertAll(dpc => dpc.Process).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #region Control

        /// <summary>
        /// Starts the scheduling thread; Add throws until Deactivate is called.
        /// </summary>
        public void Activate()
        {
            active = true;
            loopProcessesThread = new Thread(LoopProcesses) {Name = "LoopProcess"};
            loopProcessesThread.Start();
        }

        /// <summary>
        /// Stops the scheduling loop and waits for it to end; worker threads already started are
        /// not waited for.
        /// </summary>
        public void Deactivate()
        {
            active = false;
            loopProcessesThread.Join();
        }

        public class OutputEventArgs : EventArgs
        {
            public OutputEventArgs(object output, IDataProcess process)
            {
                this.output = output;
                this.process = process;
            }

            private readonly object output;
            public object Output { get { return output; } }

            private readonly IDataProcess process;
            public IDataProcess Process { get { return process; } }
        }

        /// <summary>
        /// Raised on the scheduling thread for each item that no process needs. It carries the
        /// process that produced the item, or null for data sent in directly.
        /// </summary>
        public event EventHandler<OutputEventArgs> Output;

        private void InvokeOutput(OutputEventArgs args)
        {
            // Copies the delegate so an unsubscribe on another thread between the null check and
            // the call cannot leave it null.
            var output = Output;
            if (output != null)
                output(this, args);
        }

        #endregion

        #region Adding processes


        public void Add(IDataProcess dataProcess)
        {
            Add(new AddProcessParams(dataProcess));
        }

        public void Add(DataProcessSet processGroup)
        {
            foreach (var pp in processGroup)
                Add(pp);
        }

        /// <summary>
        /// Wraps the process in a fresh container, so adding the same process twice gives two
        /// entries with separate input sets and counters.
        /// </summary>
        public void Add(AddProcessParams addParams)
        {
            if (active)
                throw new InvalidOperationException("Deactivate the manager before modyfing the process pool.");
            var container = GetContainer(addParams);
            processes.Add(container);
        }

        /// <summary>
        /// Requirements is assigned after the other fields, and its setter also creates the
        /// container's empty input set.
        /// </summary>
        private static ProcessContainer GetContainer(AddProcessParams addParams)
        {
            return new ProcessContainer()
                       {
                           Process = addParams.Process,
                           ThreadLimit = addParams.ThreadLimit,
                           SingleRun = addParams.SingleRun,
                           Requirements = addParams.InputRequirements,
                           AllowRecursion = addParams.AllowRecursion
                       };
        }

        /// <summary>
        /// Clears WasExecuted so SingleRun processes can run again.
        /// </summary>
        public void Reset()
        {
            lock (processes)
                foreach (var pc in processes)
                    pc.WasExecuted = false;
        }

        #endregion

        #region Sending data

        private class StartProcessParams
        {
            public InputSet Input;
            public ProcessContainer Process;
        }


        /// <summary>
        /// Each item gets its own container, but all of them reference the same param instance.
        /// </summary>
        public void SendData(SendDataParams param, System.Collections.IEnumerable data)
        {
            foreach (var d in data)
                SendData(new DataContainer()
                             {
                                 Data = d,
                                 SendParams = param,
                             });
        }

        public void SendData(params object[] data)
        {
            SendData((System.Collections.IEnumerable) data);
        }

        public void SendData(SendDataParams param, params object[] data)
        {
            SendData(param, (System.Collections.IEnumerable)data);
        }

        /// <summary>
        /// Items sent without options keep the container's default SendDataParams.
        /// </summary>
        public void SendData(System.Collections.IEnumerable data)
        {
            foreach (var d in data)
            {
                SendData(new DataContainer() { Data = d });
            }
        }

        private void SendData(DataContainer data)
        {
            lock (waitingData)
                PriorityEnqueue(data);
        }

        /// <summary>
        /// Keeps the queue sorted by ascending Priority, with equal priorities in arrival order, by
        /// scanning back from the tail; the scheduler dequeues from the front. Inserting 2 into
        /// [1,3,3] stops at 1 and gives [1,2,3,3], and inserting 3 lands after the last 3. Both
        /// callers hold the waitingData lock.
        /// </summary>
        private void PriorityEnqueue(DataContainer data)
        {
            var o = waitingData.Last;
            while (o != null && data.SendParams.Priority < o.Value.SendParams.Priority)
                o = o.Previous;

            if (o == null)
                waitingData.AddFirst(data);
            else
                waitingData.AddAfter(o, data);

            dataArrived = true;
        }

        /// <summary>
        /// Compares against the stored limit, which includes the scheduling thread; a null limit
        /// never blocks.
        /// </summary>
        private bool CanStartNewThread
        {
            get
            {
                if (threadLimit != null)
                    return threadCount < threadLimit;
                return true;
            }
        }

        #endregion

        #region Processes

        /// <summary>
        /// Busy-waits, yielding its time slice, until dataArrived is set by an enqueue or the
        /// manager is deactivated.
        /// </summary>
        private void Idle()
        {
            while (!dataArrived && active)
                Thread.Sleep(0);
        }

        /// <summary>
        /// Body of the scheduling thread. Each pass dequeues one item under the lock, offers it to
        /// the processes in registration order, then starts the threads it created. The inner loop
        /// ends when the queue is empty, and the thread then idles.
        /// </summary>
        private void LoopProcesses()
        {
            // The scheduling thread counts itself here, which is why the stored limit and
            // IsEverythingDone allow one extra thread.
            Interlocked.Increment(ref threadCount);

            while (active)
            {
                // Set for the whole drain, so IsEverythingDone stays false while an item has left
                // the queue but its worker threads are not yet counted.
                sheduling = true;
                while (active)
                {
                    DataContainer dataNow;
                    lock (waitingData)
                    {
                        if (waitingData.Count == 0)
                            break;
                        dataNow = waitingData.Dequeue();
                    }

                    {
                        var wasIgnore = false;
                        var anyExecuted = false;
                        var anythingNeeded = false;
                        var newThreads = new Dictionary<Thread, StartProcessParams>();
                        foreach (var process in processes)
                        {
                            // Skips processes the item has already passed through unless they
                            // allow recursion, so an output is not fed back to the process that
                            // made it.
                            if (process.AllowRecursion || !dataNow.Track.Contains(process))
                            {
                                // Considers only processes that may still run and whose pending
                                // input set still lacks data of this kind; see InputSet.WouldNeed.
                                if (!(process.SingleRun && process.WasExecuted) &&
                                    process.AvailibleData.WouldNeed(dataNow, process.Requirements))
                                {
                                    // The limit is checked even when this item would not complete
                                    // the input set. If the global or per-process limit is
                                    // reached, the item is put back unless it ignores limits or a
                                    // process was already started for it in this pass. Once
                                    // wasIgnore is set, no later process in the loop receives the
                                    // item.
                                    if (!(CanStartNewThread &&
                                          (process.ThreadLimit == null || process.ThreadCount < process.ThreadLimit)))
                                        if (!dataNow.SendParams.IgnoreThreadLimit && !anyExecuted)
                                            wasIgnore = true;
                                    if (!wasIgnore)
                                    {
                                        process.AvailibleData.AddInput(dataNow);
                                        // A complete input set gets a worker thread; an incomplete
                                        // one keeps collecting from later items.
                                        if (process.Requirements.IsSatisfiedBy(process.AvailibleData))
                                        {
                                            var newThread = CreateThread(process, out anyExecuted);
                                            newThreads.Add(newThread.Key, newThread.Value);
                                        }
                                    }
                                    // Counts as needed even when the limit defers the item, so
                                    // deferred items are not reported through Output.
                                    anythingNeeded = true;
                                }
                            }
                        }

                        // Requeueing through PriorityEnqueue places the item behind others of
                        // equal priority, so those are dequeued first.
                        if (wasIgnore)
                        {
                            lock (waitingData)
                                PriorityEnqueue(dataNow);
                        }

                        // An item that no process wanted is a final result.
                        if (!anythingNeeded)
                        {
                            InvokeOutput(new OutputEventArgs(dataNow.Data, (dataNow.Source == null) ? null : dataNow.Source.Process));
                        }

                        // Threads start only after the item has been offered to every process.
                        // Their counts were already raised in CreateThread, so limit checks later
                        // in this pass see them.
                        foreach (var np in newThreads)
                            np.Key.Start(np.Value);

                        newThreads.Clear();
                    }

                    Thread.Sleep(0);
                }

                sheduling = false;
                Idle();
            }

            Interlocked.Decrement(ref threadCount);
        }



        /// <summary>
        /// Hands the container's collected input set to the new thread and starts a fresh one, so
        /// data arriving later accumulates apart from the running call. Counters are raised here,
        /// before the thread starts, and lowered in StartProcess.
        /// </summary>
        private KeyValuePair<Thread, StartProcessParams> CreateThread(ProcessContainer processContainer,
            out bool anyExecuted)
        {
            var par = new StartProcessParams()
                          {
                              Input = processContainer.AvailibleData,
                              Process = processContainer,
                          };

            processContainer.NewData();

            var thread = new Thread(StartProcess) { Name = processContainer.Process.ToString() };
            Interlocked.Increment(ref processContainer.ThreadCount);
            Interlocked.Increment(ref threadCount);
            processContainer.WasExecuted = true;
            anyExecuted = true;
            return new KeyValuePair<Thread, StartProcessParams>(thread, par);
        }

        /// <summary>
        /// Worker thread body: calls the process, sends each output back into the queue, then
        /// releases its slot in both thread counters. A null result sends nothing.
        /// </summary>
        private void StartProcess(object startProcessParams)
        {
            var spp = (StartProcessParams)startProcessParams;
            var process = spp.Process.Process;
            var input = spp.Input;

            var outputs = process.Do(input);

            if (outputs != null)
            {
            foreach (var o in outputs)
            {
                DataContainer dc;
                // An output that is the same object as one of its inputs keeps that input's
                // container and extends its track, so its history is preserved; FindContainer
                // compares references. Any other output starts a new track with this process as
                // its source.
                if (input.FindContainer(o) != null)
                {
                    dc = input.FindContainer(o);
                    dc.Track.Add(spp.Process);
                }
                else
                {
                    dc = new DataContainer()
                        {
                            Data = o,
                            Source = spp.Process
                        };
                }
                SendData(dc);
            }
            }

            // Decremented only after the outputs are queued, so IsEverythingDone cannot see an
            // empty queue and no workers in between.
            Interlocked.Decrement(ref spp.Process.ThreadCount);
            Interlocked.Decrement(ref threadCount);
        }

        #endregion
    }
}
