/*
 * Builds a nested process structure, sends it the default RangeSpecification, then polls until the
 * manager reports everything done. Each output is printed as it is raised.
 */
using System;
using System.Threading;
using DataDriven;

namespace DataDrivenConsoleApplication {
    static class Program {
        static void Main() {
            var manager = new DataProcessManager() {
                new DataProcessSequence {
                    // The loose set holds two generator sequences, one ending in Sin2Process and
                    // one in Cos2Process. Both come before AverageSumProcess and AverageProcess in
                    // the outer sequence.
                    new DataProcessLooseSet {
                        new DataProcessSequence {
                            new NumberGeneratorProcess(),
                            new Sin2Process()
                        },

                        new DataProcessSequence {
                            new NumberGeneratorProcess(),
                            new Cos2Process()
                        }
                    },
                    new AverageSumProcess(),
                    new AverageProcess()
                }
            };

            // The handler is attached before any data is sent or the manager is activated.
            manager.Output += manager_Output;
            manager.SendData(new RangeSpecification());
            manager.Activate();
            // Checks every 100 ms; Deactivate runs only after IsEverythingDone turns true.
            while (!manager.IsEverythingDone) {
                Thread.Sleep(100);
            }
            manager.Deactivate();
            // Keeps the console open until a key is pressed.
            Console.ReadKey();
        }

        /// <summary>
        /// Prints each output through its ToString, so a Range shows how many numbers it holds and
        /// a Number shows its value.
        /// </summary>
        static void manager_Output(object sender, DataProcessManager.OutputEventArgs e) {
            Console.WriteLine("Output: {0}", e.Output);
        }
    }
}
