/*
 * Wraps one piece of data moving through the manager, together with its send options and the
 * ordered list of processes it has passed through.
 */
using System.Collections.Generic;

namespace DataDriven
{
    internal class DataContainer
    {
        public object Data;
        public readonly List<ProcessContainer> Track = new List<ProcessContainer>();

        /// <summary>
        /// The source is the last process in Track, or null for data sent in from outside. Setting
        /// it replaces the whole track with that one process.
        /// </summary>
        public ProcessContainer Source
        {
            get
            {
                return (Track.Count > 0) ? Track[Track.Count - 1] : null;
            }
            set
            {
                // No need to use Monitor here - single add to track
                Track.Clear();
                Track.Add(value);
            }
        }

        private SendDataParams sendParams = new SendDataParams();

        public SendDataParams SendParams
        {
            get { return sendParams; }
            set { sendParams = value; }
        }
    }
}
