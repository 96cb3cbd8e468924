// A stand-in for the maker's RPC runtime, written from its callers: requests sent, received and run in-process.

using System.Collections.Generic;

namespace IceInternal
{
    // A two-way request: its head and parameters in ostr(), its reply's data in istr() once invoked.
    public sealed class Outgoing
    {
        private readonly Ice.ObjectPrxHelperBase _proxy;
        private readonly BasicStream _os;
        private BasicStream _is;

        internal Outgoing(Ice.ObjectPrxHelperBase proxy, string operation, Ice.OperationMode mode,
                          Dictionary<string, string> ctx)
        {
            _proxy = proxy;
            _os = new BasicStream(proxy.communicator_).startMessage(0);
            _os.writeInt(0); // The request id, set when the request is sent.
            _os.writeIdentity(proxy.identity_);
            _os.writeFacet(proxy.facet_);
            _os.writeString(operation);
            _os.writeByte((byte)mode);
            _os.writeContext(ctx ?? Ice.ObjectPrxHelperBase.emptyContext_);
            _os.startWriteEncaps();
        }

        public BasicStream ostr()
        {
            return _os;
        }

        public BasicStream istr()
        {
            return _is;
        }

        public bool invoke()
        {
            _os.endWriteEncaps();
            return send();
        }

        // Sends the request and waits for its reply: true for success, false for a user exception;
        // the failing statuses raise their exceptions.
        internal bool send()
        {
            _is = _proxy.communicator_.invoke(_proxy.endpoint_, _os);
            byte status = _is.readByte();
            if(status <= 1)
            {
                return status == 0;
            }
            if(status >= 5)
            {
                string unknown = _is.readString();
                throw status == 6 ? new Ice.UnknownUserException(unknown) : new Ice.UnknownException(unknown);
            }
            Ice.Identity id = _is.readIdentity();
            string facet = _is.readFacet();
            string operation = _is.readString();
            if(status == 2)
            {
                throw new Ice.ObjectNotExistException(id, facet, operation);
            }
            if(status == 3)
            {
                throw new Ice.FacetNotExistException(id, facet, operation);
            }
            throw new Ice.OperationNotExistException(id, facet, operation);
        }

        public void abort(Ice.LocalException ex)
        {
            throw ex;
        }

        public void throwUserException()
        {
            _is.startReadEncaps();
            throw new Ice.UserException(_is.readTypeId());
        }
    }

    // Hands out the requests of a remote proxy; they travel on the communicator's connection to its endpoint.
    public sealed class RequestHandler
    {
        private readonly Ice.ObjectPrxHelperBase _proxy;

        internal RequestHandler(Ice.ObjectPrxHelperBase proxy)
        {
            _proxy = proxy;
        }

        public Outgoing getOutgoing(string operation, Ice.OperationMode mode, Dictionary<string, string> ctx)
        {
            return new Outgoing(_proxy, operation, mode, ctx);
        }

        public void reclaimOutgoing(Outgoing og)
        {
            // Requests are not pooled.
        }
    }

    // A received request: its parameters in istr(), the results written to ostr()'s encapsulation.
    public sealed class Incoming
    {
        private readonly BasicStream _is;
        private readonly BasicStream _os;

        internal Incoming(BasicStream istr, Ice.Communicator communicator)
        {
            _is = istr;
            _os = new BasicStream(communicator);
            _os.startWriteEncaps();
        }

        public BasicStream istr()
        {
            return _is;
        }

        public BasicStream ostr()
        {
            return _os;
        }
    }

    // A request run in the caller's thread on a servant of an adapter of the caller's own communicator.
    public sealed class Direct
    {
        public delegate Ice.DispatchStatus RunDelegate(Ice.Object target);

        private readonly Ice.Current _current;
        private readonly RunDelegate _run;

        public Direct(Ice.Current current, RunDelegate run)
        {
            if(!current.adapter.getCommunicator().dispatchStarted())
            {
                throw new Ice.LocalException("the object adapter is deactivated");
            }
            _current = current;
            _run = run;
        }

        public Ice.Object servant()
        {
            return _current.adapter.servant(_current);
        }

        internal Ice.DispatchStatus run(Ice.Object target)
        {
            return _run(target);
        }

        public void destroy()
        {
            _current.adapter.getCommunicator().dispatchFinished();
        }
    }

    public class LocalExceptionWrapper : System.Exception
    {
        public readonly bool retry;

        public LocalExceptionWrapper(Ice.LocalException ex, bool retry) : base(ex.Message, ex)
        {
            this.retry = retry;
        }

        public static void throwWrapper(System.Exception ex)
        {
            if(ex is Ice.LocalException)
            {
                throw new LocalExceptionWrapper((Ice.LocalException)ex, false);
            }
            if(ex is Ice.UserException)
            {
                throw new LocalExceptionWrapper(new Ice.UnknownUserException(((Ice.UserException)ex).ice_name(), ex), false);
            }
            throw new LocalExceptionWrapper(new Ice.UnknownException(ex.ToString(), ex), false);
        }
    }
}
