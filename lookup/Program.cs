using System;
using System.Collections.Concurrent;
using System.Threading;
using EternalDict.Model;
using EternalDict.ViewModel;

namespace EternalDict
{
    /// <summary>
    /// The start that runs outside Silverlight: it does what the host and DictView do around the
    /// view model, with words read from standard input and the bound fields printed.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // One view model for the whole run, as DictView keeps one for its lifetime.
            var dvm = new DictViewModel();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                LookUp(dvm, line);
                Print(dvm.Dm);
            }
        }

        /// <summary>
        /// Passes the trimmed word to QueryWord, as btnLookUp_Click does, and returns once the reply
        /// has been applied or the request has failed.
        /// </summary>
        public static void LookUp(DictViewModel dvm, string word)
        {
            var previous = SynchronizationContext.Current;
            var context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                dvm.QueryWord(word.Trim());
                context.RunUntilCompleted();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private static void Print(DictModel dm)
        {
            Console.WriteLine("Key: {0}", dm.Key);
            Console.WriteLine("Pron: {0}", dm.Pron);
            Console.WriteLine("Lang: {0}", dm.Lang);
            Console.WriteLine("Def: {0}", dm.Def);
            Console.WriteLine("Audio: {0}", dm.Audio);
            if (dm.SentCollection != null)
            {
                foreach (var s in dm.SentCollection)
                {
                    Console.WriteLine("Orig: {0}", s.Orig);
                    Console.WriteLine("Trans: {0}", s.Trans);
                }
            }
            Console.WriteLine();
        }

        /// <summary>
        /// Runs what WebClient posts on the waiting thread, as Silverlight's UI thread does, until
        /// the request's operation has completed.
        /// </summary>
        private class MainThreadContext : SynchronizationContext
        {
            private readonly BlockingCollection<Action> _posted = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                _posted.Add(() => d(state));
            }

            public override void OperationCompleted()
            {
                _posted.Add(null);
            }

            public void RunUntilCompleted()
            {
                for (var action = _posted.Take(); action != null; action = _posted.Take())
                {
                    action();
                }
            }
        }
    }
}
