/*
 * Runs a counter on a thread-pool task while Main counts on its own thread, so their lines
 * interleave.
 */
using System;
using System.Threading.Tasks;

namespace RalneNix {
    class Program {
        static void Main(string[] args) {
            var pp = PlayAsync();
            var hc = new Counter("▽Main", 3);
            hc.Play();
            // Blocks until PlayAsync completes, including the ▼▼Task counter after its await, so
            // ▽▽Main prints after all task output.
            pp.Wait();
            hc = new Counter("▽▽Main", 3);
            hc.Play();
            Console.ReadLine();
        }
        async static Task PlayAsync() {
            await Task.Run(() => {
                var tc = new Counter("▼Task", 5);
                tc.Play();
            });
            var hc = new Counter("▼▼Task", 3);
            hc.Play();
        }
    }
}
