/*
 * Write wraps a string in StreamWriteEventArgs and passes it to every handler subscribed through
 * StreamWriteEvent. Add and remove update the shared delegate field in a compare-and-swap retry
 * loop, so concurrent subscriptions are not lost.
 */
using System;
using System.Collections.Generic;

namespace EventStream
{
    public delegate void StreamWriteEventHandler(object sender, StreamWriteEventArgs sweArgs);

    public class EventStream
    {
        /// <summary>
        /// Invocation list; null while nothing is subscribed.
        /// </summary>
        private StreamWriteEventHandler SWE;

        public event StreamWriteEventHandler StreamWriteEvent
        {
            add
            {
                StreamWriteEventHandler HandlerMemory = SWE;
                StreamWriteEventHandler Comparand;
                do
                {
                    Comparand = HandlerMemory;
                    StreamWriteEventHandler Value = (StreamWriteEventHandler)Delegate.Combine(Comparand, value);
                    // CompareExchange returns a newer value if another thread changed SWE first;
                    // the loop then recombines against it.
                    HandlerMemory = System.Threading.Interlocked.CompareExchange<StreamWriteEventHandler>(ref this.SWE, Value, Comparand);
                } while ((object)HandlerMemory != (object)Comparand);
            }
            remove
            {
                StreamWriteEventHandler HandlerMemory = SWE;
                StreamWriteEventHandler Comparand;
                do
                {
                    Comparand = HandlerMemory;
                    // Removing a handler that was never subscribed leaves the list unchanged.
                    StreamWriteEventHandler Value = (StreamWriteEventHandler)Delegate.Remove(Comparand, value);
                    HandlerMemory = System.Threading.Interlocked.CompareExchange<StreamWriteEventHandler>(ref this.SWE, Value, Comparand);
                } while ((object)HandlerMemory != (object)Comparand);
            }

        }
        public void Write(string t)
        {
            StreamWriteEventArgs SWEArgs = new StreamWriteEventArgs(t);
            // A local snapshot keeps the null check and the call consistent if handlers change
            // meanwhile.
            StreamWriteEventHandler handler = SWE;
            if (handler != null)
                handler(this, SWEArgs);
        }
    }

    public class StreamWriteEventArgs : EventArgs
    {
        public string textin;

        public StreamWriteEventArgs(string txt)
        {
            this.textin = txt;
        }
    }
}
