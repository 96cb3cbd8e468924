// A stand-in for the maker's RPC runtime, written from its callers: calls that complete on a worker thread.

using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Ice
{
    public delegate void AsyncCallback(AsyncResult r);

    public class AsyncResult
    {
        private readonly object _cookie;
        private readonly ManualResetEventSlim _completed = new ManualResetEventSlim();
        private AsyncCallback _callback;
        private System.Exception _exception;

        protected AsyncResult(object cookie)
        {
            _cookie = cookie;
        }

        public object AsyncState
        {
            get
            {
                return _cookie;
            }
        }

        /// <summary>
        /// A callback set after the call has completed is never run in this stub, unlike Ice, which
        /// runs it at once when the call is already done.
        /// </summary>
        public void whenCompletedWithAsyncCallback(AsyncCallback cb)
        {
            _callback = cb;
        }

        // Marks the call completed, with its failure if any, then runs the callback.
        protected void complete__(System.Exception ex)
        {
            _exception = ex;
            _completed.Set();
            if(_callback != null)
            {
                _callback(this);
            }
        }

        internal void wait__()
        {
            _completed.Wait();
            if(_exception != null)
            {
                ExceptionDispatchInfo.Throw(_exception);
            }
        }
    }

    public class AsyncResult<T> : AsyncResult
    {
        protected AsyncResult(object cookie) : base(cookie)
        {
        }
    }
}

namespace IceInternal
{
    public sealed class OnewayOutgoingAsync<T> : Ice.AsyncResult<T>
    {
        public BasicStream ostr__;
        private readonly Ice.ObjectPrxHelperBase _proxy;
        private Outgoing _out;

        public OnewayOutgoingAsync(Ice.ObjectPrxHelperBase proxy, string operation, System.Action<T> completed,
                                   object cookie) : base(cookie)
        {
            _proxy = proxy;
        }

        // Writes the request's head and opens the parameters' encapsulation, which the caller closes.
        public void prepare__(string operation, Ice.OperationMode mode, Dictionary<string, string> ctx,
                              bool explicitCtx)
        {
            _out = new Outgoing(_proxy, operation, mode, ctx);
            ostr__ = _out.ostr();
        }

        public void send__(bool synchronous)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                System.Exception failure = null;
                try
                {
                    if(!_out.send())
                    {
                        _out.throwUserException();
                    }
                }
                catch(System.Exception ex)
                {
                    failure = ex;
                }
                complete__(failure);
            });
        }

        public void exceptionAsync__(Ice.LocalException ex)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                complete__(ex);
            });
        }
    }
}
