// A stand-in for the maker's RPC runtime, written from its callers: proxies and their delegates.

using System.Collections.Generic;

namespace Ice
{
    public interface ObjectPrx
    {
        bool ice_isA(string id);

        bool ice_isA(string id, Dictionary<string, string> context);

        ObjectPrx ice_facet(string facet);
    }

    public class ObjectPrxHelperBase : ObjectPrx
    {
        public static readonly Dictionary<string, string> emptyContext_ = new Dictionary<string, string>();

        internal Communicator communicator_;
        internal Identity identity_;
        internal string facet_ = "";
        internal (string host, int port) endpoint_;

        public ObjectPrxHelperBase()
        {
        }

        internal ObjectPrxHelperBase(Communicator communicator, Identity identity, string facet,
                                     (string host, int port) endpoint)
        {
            communicator_ = communicator;
            identity_ = identity;
            facet_ = facet;
            endpoint_ = endpoint;
        }

        public bool ice_isA(string id)
        {
            return ice_isA(id, null);
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            return getDelegate__(false).ice_isA(id, context);
        }

        public ObjectPrx ice_facet(string facet)
        {
            return new ObjectPrxHelperBase(communicator_, identity_, facet, endpoint_);
        }

        public void copyFrom__(ObjectPrx from)
        {
            ObjectPrxHelperBase h = (ObjectPrxHelperBase)from;
            communicator_ = h.communicator_;
            identity_ = h.identity_;
            facet_ = h.facet_;
            endpoint_ = h.endpoint_;
        }

        // A direct delegate when the endpoint is one of an activated adapter of this proxy's own communicator,
        // else one that sends the requests over TCP.
        public ObjectDel_ getDelegate__(bool ajax)
        {
            // A new delegate is built on every call and the bool argument is never read, whereas
            // Ice keeps the proxy's delegate and reuses it until a failure clears it.
            ObjectAdapter adapter = communicator_.findAdapter(endpoint_);
            if(adapter != null)
            {
                ObjectDelD_ d = createDelegateD__();
                d.setup(this, adapter);
                return d;
            }
            ObjectDelM_ m = createDelegateM__();
            m.setup(this);
            return m;
        }

        protected virtual ObjectDelM_ createDelegateM__()
        {
            return new ObjectDelM_();
        }

        protected virtual ObjectDelD_ createDelegateD__()
        {
            return new ObjectDelD_();
        }

        // Calls are not retried: the failure goes to the caller.
        public void handleException__(ObjectDel_ del, LocalException ex, bool sleep, ref int cnt)
        {
            throw ex;
        }

        public void handleExceptionWrapper__(ObjectDel_ del, IceInternal.LocalExceptionWrapper ex)
        {
            if(!ex.retry)
            {
                throw (LocalException)ex.InnerException;
            }
        }

        /// <summary>
        /// The operation name is ignored and only the wait is done, whereas Ice throws an
        /// ArgumentException when the result does not belong to this proxy and operation.
        /// </summary>
        public void end__(AsyncResult r, string operation)
        {
            r.wait__();
        }
    }

    public interface ObjectDel_
    {
        bool ice_isA(string id, Dictionary<string, string> context);
    }

    public class ObjectDelM_ : ObjectDel_
    {
        protected IceInternal.RequestHandler handler__;

        internal void setup(ObjectPrxHelperBase proxy)
        {
            handler__ = new IceInternal.RequestHandler(proxy);
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            IceInternal.Outgoing og = handler__.getOutgoing("ice_isA", OperationMode.Nonmutating, context);
            og.ostr().writeString(id);
            if(!og.invoke())
            {
                og.throwUserException();
            }
            IceInternal.BasicStream istr = og.istr();
            istr.startReadEncaps();
            bool ret = istr.readBool();
            istr.endReadEncaps();
            return ret;
        }
    }

    public class ObjectDelD_ : ObjectDel_
    {
        private ObjectAdapter _adapter;
        private Identity _id;
        private string _facet;

        internal void setup(ObjectPrxHelperBase proxy, ObjectAdapter adapter)
        {
            _adapter = adapter;
            _id = proxy.identity_;
            _facet = proxy.facet_;
        }

        protected void initCurrent__(ref Current current, string op, OperationMode mode,
                                     Dictionary<string, string> context)
        {
            current.adapter = _adapter;
            current.id = _id;
            current.facet = _facet;
            current.operation = op;
            current.mode = mode;
            current.ctx = context ?? new Dictionary<string, string>();
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            Current current = new Current();
            initCurrent__(ref current, "ice_isA", OperationMode.Nonmutating, context);
            IceInternal.Direct direct = new IceInternal.Direct(current, null);
            try
            {
                return direct.servant().ice_isA(id, current);
            }
            finally
            {
                direct.destroy();
            }
        }
    }
}
