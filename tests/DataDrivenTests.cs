/*
 * Runs DataProcessManager with data and checks its requirement classes. Three small processes each
 * double, increment or measure the single datum of their input set. The manager tests all go
 * through Run: it subscribes to Output, sends the data, activates the manager, polls
 * IsEverythingDone for up to 30 seconds, deactivates, and returns what was emitted. Values sorts
 * those outputs by their text, because worker threads emit them in no fixed order. Input wraps a
 * datum, and the processes given as its track, into a ProcessInput for the requirement tests,
 * which call IsSatisfiedBy directly with no manager running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DataDriven;
using Xunit;

namespace Tests
{
    public class DataDrivenTests
    {
        /// <summary>
        /// Its requirement accepts only int data, so a manager holding it lets strings and other
        /// values go by untouched.
        /// </summary>
        class DoubleProcess : IDataProcess
        {
            public object[] Do(InputSet input)
            {
                return new object[] { input.SingleData<int>() * 2 };
            }

            public ProcessInputRequirements GetRequirements()
            {
                return new ProcessInputRequirements(i => i.Data is int);
            }
        }

        class IncrementProcess : IDataProcess
        {
            public object[] Do(InputSet input)
            {
                return new object[] { input.SingleData<int>() + 1 };
            }

            public ProcessInputRequirements GetRequirements()
            {
                return new ProcessInputRequirements(i => i.Data is int);
            }
        }

        /// <summary>
        /// Turns a string into its length, an int that a following DoubleProcess can take, as the
        /// sequence test relies on.
        /// </summary>
        class LengthProcess : IDataProcess
        {
            public object[] Do(InputSet input)
            {
                return new object[] { input.SingleData<string>().Length };
            }

            public ProcessInputRequirements GetRequirements()
            {
                return new ProcessInputRequirements(i => i.Data is string);
            }
        }

        /// <summary>
        /// Handlers may fire on worker threads, so each add is locked. The handler stays subscribed
        /// after return; a later Run on the same manager adds its own list, so each call returns
        /// only the outputs of its own run.
        /// </summary>
        static List<DataProcessManager.OutputEventArgs> Run(DataProcessManager manager, params object[] data)
        {
            var outputs = new List<DataProcessManager.OutputEventArgs>();
            manager.Output += (sender, e) => { lock (outputs) outputs.Add(e); };
            manager.SendData(data);
            manager.Activate();
            // The deadline stops a manager that never reports done from hanging the test.
            // Deactivate runs before the assertion, so the manager is stopped in both cases.
            var deadline = DateTime.Now.AddSeconds(30);
            while (!manager.IsEverythingDone && DateTime.Now < deadline)
                Thread.Sleep(10);
            manager.Deactivate();
            Assert.True(DateTime.Now < deadline, "the manager never finished");
            return outputs;
        }

        static List<object> Values(List<DataProcessManager.OutputEventArgs> outputs)
        {
            var values = outputs.ConvertAll(e => e.Output);
            // The sort is textual, so 10 would come before 2; the expected lists below stay clear
            // of that by holding single-digit values or one value.
            values.Sort((a, b) => a.ToString().CompareTo(b.ToString()));
            return values;
        }

        /// <summary>
        /// The given processes fill the container's Track, which TrackRestrictionRequirement checks
        /// below.
        /// </summary>
        static ProcessInput Input(object data, params IDataProcess[] track)
        {
            var container = new DataContainer { Data = data };
            foreach (var process in track)
                container.Track.Add(new ProcessContainer { Process = process });
            return new ProcessInput(container);
        }

        [Fact]
        public void Manager_RunsASetOnSentData_AndOutputsWhatNoProcessNeeds()
        {
            var doubler = new DoubleProcess();
            var manager = new DataProcessManager { new DataProcessLooseSet { doubler } };

            // 1 is doubled to 2 and reported with the doubler as its process. "text" meets no
            // requirement and comes out with a null process. The count of 2 shows the 2 is not
            // doubled again.
            var outputs = Run(manager, 1, "text");

            Assert.Equal(2, outputs.Count);
            Assert.Contains(outputs, e => e.Output.Equals(2) && e.Process == doubler);
            Assert.Contains(outputs, e => e.Output.Equals("text") && e.Process == null);
        }

        [Fact]
        public void Manager_FinishesWhenManyWorkersEndAtOnce()
        {
            // Ends a run of 2000 data five times over, with many workers finishing together. A
            // lost or doubled output shows as a wrong count, and a missed done state as the
            // 30-second timeout.
            var data = new object[2000];
            for (var i = 0; i < data.Length; i++)
                data[i] = i;

            for (var round = 0; round < 5; round++)
                Assert.Equal(data.Length, Run(new DataProcessManager { new DataProcessLooseSet { new DoubleProcess() } }, data).Count);
        }

        [Fact]
        public void Sequence_TakesForEachProcessOnlyTheOutputOfThePrevious()
        {
            var manager = new DataProcessManager { new DataProcessSequence { new LengthProcess(), new DoubleProcess() } };

            // "abc" gives length 3, which the doubler turns into 6. 5 comes out unchanged, since
            // LengthProcess refuses it and DoubleProcess only takes what LengthProcess emits.
            Assert.Equal(new List<object> { 5, 6 }, Values(Run(manager, "abc", 5)));
        }

        [Fact]
        public void Parallel_SiblingDoesNotTakeAnothersOutput()
        {
            var manager = new DataProcessManager { new DataProcessLooseSet { new DataProcessParallel { new DoubleProcess(), new IncrementProcess() } } };

            // 3 goes to both siblings, giving 6 and 4. Had either taken the other's output, 7 or 8
            // would appear too.
            Assert.Equal(new List<object> { 4, 6 }, Values(Run(manager, 3)));
        }

        [Fact]
        public void SendData_LowerPriorityValueIsTakenFirst()
        {
            var manager = new DataProcessManager();
            var outputs = new List<object>();
            manager.Output += (sender, e) => outputs.Add(e.Output);
            // With no processes, each datum goes straight to Output in the order it is taken. The
            // priority-0 datum, sent last, comes first, and the two at priority 1 keep their
            // sending order.
            manager.SendData(new SendDataParams { Priority = 1 }, "first at 1", "second at 1");
            manager.SendData(new SendDataParams { Priority = 0 }, (object)"at 0");

            Run(manager);

            Assert.Equal(new List<object> { "at 0", "first at 1", "second at 1" }, outputs);
        }

        [Fact]
        public void SingleRun_RunsOnceUntilReset()
        {
            var manager = new DataProcessManager();
            manager.Add(new AddProcessParams(new DoubleProcess()) { SingleRun = true });

            // SingleRun lets the doubler act once: 1 becomes 2 and 5 passes unchanged. After Reset
            // it acts once more, so a new 5 gives 10.
            Assert.Equal(new List<object> { 2, 5 }, Values(Run(manager, 1, 5)));

            manager.Reset();
            Assert.Equal(new List<object> { 10 }, Values(Run(manager, 5)));
        }

        [Fact]
        public void ThreadLimit_ReadsBackWhatWasSet_RefusesZeroAndAnActiveManager()
        {
            var manager = new DataProcessManager();

            Assert.Throws<ArgumentOutOfRangeException>(() => manager.ThreadLimit = 0);
            manager.ThreadLimit = 1;
            Assert.Equal(1, manager.ThreadLimit);
            manager.Activate();
            // The finally deactivates the manager even when one of these assertions fails.
            try
            {
                Assert.Throws<InvalidOperationException>(() => manager.ThreadLimit = 4);
                Assert.Throws<InvalidOperationException>(() => manager.Add(new DataProcessLooseSet { new DoubleProcess() }));
            }
            finally
            {
                manager.Deactivate();
            }
        }

        [Fact]
        public void MultipleRequirement_CombinesItsPartsByConjunction()
        {
            var requirement = new MultipleRequirement();
            requirement.PartRequirements.Add(new PredicateRequirement(i => i.Data is int));
            requirement.PartRequirements.Add(new PredicateRequirement(i => i.Data is int && (int)i.Data > 0));
            // 5 meets both parts, -5 only the first, and "text" neither. So And needs both parts,
            // Or at least one, Neither none, and Single exactly one.
            ProcessInput both = Input(5), one = Input(-5), none = Input("text");

            requirement.Conjunction = MultipleRequirement.Conjunctions.And;
            Assert.True(requirement.IsSatisfiedBy(both));
            Assert.False(requirement.IsSatisfiedBy(one));

            requirement.Conjunction = MultipleRequirement.Conjunctions.Or;
            Assert.True(requirement.IsSatisfiedBy(one));
            Assert.False(requirement.IsSatisfiedBy(none));

            requirement.Conjunction = MultipleRequirement.Conjunctions.Neither;
            Assert.True(requirement.IsSatisfiedBy(none));
            Assert.False(requirement.IsSatisfiedBy(one));

            requirement.Conjunction = MultipleRequirement.Conjunctions.Single;
            Assert.True(requirement.IsSatisfiedBy(one));
            Assert.False(requirement.IsSatisfiedBy(both));
            Assert.False(requirement.IsSatisfiedBy(none));
        }

        [Fact]
        public void TrackRestriction_ForbidsOrEnforcesTheAffectedProcesses()
        {
            IDataProcess affected = new DoubleProcess(), other = new IncrementProcess();
            var restriction = new TrackRestrictionRequirement { affected };

            // Only the doubler is listed. Forbid fails once the track holds it. Enforce passes a
            // track of the doubler alone and fails when another process is in the track as well.
            restriction.RestrictionType = TrackRestrictionRequirement.RestrictionTypes.Forbid;
            Assert.False(restriction.IsSatisfiedBy(Input(1, other, affected)));
            Assert.True(restriction.IsSatisfiedBy(Input(1, other)));

            restriction.RestrictionType = TrackRestrictionRequirement.RestrictionTypes.Enforce;
            Assert.True(restriction.IsSatisfiedBy(Input(1, affected)));
            Assert.False(restriction.IsSatisfiedBy(Input(1, affected, other)));
        }

        [Fact]
        public void ProcessInputRequirements_NeedsEveryQuantityAndTheOverAllRequirements()
        {
            var requirements = new ProcessInputRequirements();
            // The int requirement is needed twice over a set sized for 2. After 1 alone the
            // quantity is short; after 1 and -2 it is met, and a third int would not be needed.
            requirements.Add(new PredicateRequirement(i => i.Data is int), 2);
            var inputSet = new InputSet(2);

            inputSet.AddInput(Input(1).DataContainer);
            Assert.False(requirements.IsSatisfiedBy(inputSet));

            inputSet.AddInput(Input(-2).DataContainer);
            Assert.True(requirements.IsSatisfiedBy(inputSet));
            Assert.False(inputSet.WouldNeed(Input(3).DataContainer, requirements));

            // -2 is not positive, so the overall requirement fails, and with it the whole set,
            // though the quantity is still met.
            requirements.AddOverAllRequirement(new PredicateRequirement(i => (int)i.Data > 0));
            Assert.False(requirements.IsSatisfiedBy(inputSet));
        }

        [Fact]
        public void InputSet_SingleWithNoSuchInput_Throws()
        {
            var inputSet = new InputSet(1);
            inputSet.AddInput(Input("text").DataContainer);

            // The only input holds a string, so asking for a single int input or for its data
            // throws.
            Assert.Throws<InvalidOperationException>(() => inputSet.Single<int>());
            Assert.Throws<InvalidOperationException>(() => inputSet.SingleData<int>());
        }
    }
}
