// A stand-in for the maker's RPC runtime, written from its callers: servants, what a dispatch knows, and failures.

using System.Collections.Generic;

namespace Ice
{
    public enum OperationMode
    {
        Normal,
        Nonmutating,
        Idempotent
    }

    /// <summary>
    /// Ice also defines DispatchAsync, for a reply sent later; this stub has no such status.
    /// </summary>
    public enum DispatchStatus
    {
        DispatchOK,
        DispatchUserException
    }

    public struct Identity
    {
        public string name;
        public string category;
    }

    public class Current
    {
        public ObjectAdapter adapter;
        public Identity id;
        public string facet = "";
        public string operation;
        public OperationMode mode;
        public Dictionary<string, string> ctx = new Dictionary<string, string>();
    }

    public interface OutputStream
    {
    }

    public interface InputStream
    {
    }

    public interface Object
    {
        bool ice_isA(string s, Current current);

        string[] ice_ids(Current current);

        string ice_id(Current current);

        DispatchStatus dispatch__(IceInternal.Incoming inS, Current current);

        DispatchStatus collocDispatch__(IceInternal.Direct request);
    }

    public abstract class ObjectImpl : Object
    {
        public static readonly Current defaultCurrent = new Current();

        public static readonly string[] ids__ = { "::Ice::Object" };

        public virtual bool ice_isA(string s)
        {
            return ice_isA(s, defaultCurrent);
        }

        public virtual bool ice_isA(string s, Current current)
        {
            return s == ids__[0];
        }

        public virtual string[] ice_ids()
        {
            return ice_ids(defaultCurrent);
        }

        public virtual string[] ice_ids(Current current)
        {
            return ids__;
        }

        public virtual string ice_id()
        {
            return ice_id(defaultCurrent);
        }

        public virtual string ice_id(Current current)
        {
            return ids__[0];
        }

        public abstract DispatchStatus dispatch__(IceInternal.Incoming inS, Current current);

        public DispatchStatus collocDispatch__(IceInternal.Direct request)
        {
            return request.run(this);
        }

        /// <summary>
        /// Any mismatch throws here; Ice accepts a Nonmutating request for an Idempotent operation.
        /// </summary>
        protected static void checkMode__(OperationMode expected, OperationMode received)
        {
            if(expected != received)
            {
                throw new MarshalException("operation mode " + received + " where " + expected + " was expected");
            }
        }

        public static DispatchStatus ice_isA___(Object obj, IceInternal.Incoming inS, Current current)
        {
            checkMode__(OperationMode.Nonmutating, current.mode);
            IceInternal.BasicStream istr = inS.istr();
            istr.startReadEncaps();
            string id = istr.readString();
            istr.endReadEncaps();
            inS.ostr().writeBool(obj.ice_isA(id, current));
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_ping___(Object obj, IceInternal.Incoming inS, Current current)
        {
            checkMode__(OperationMode.Nonmutating, current.mode);
            inS.istr().skipEmptyEncaps();
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_ids___(Object obj, IceInternal.Incoming inS, Current current)
        {
            checkMode__(OperationMode.Nonmutating, current.mode);
            inS.istr().skipEmptyEncaps();
            inS.ostr().writeStringSeq(obj.ice_ids(current));
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_id___(Object obj, IceInternal.Incoming inS, Current current)
        {
            checkMode__(OperationMode.Nonmutating, current.mode);
            inS.istr().skipEmptyEncaps();
            inS.ostr().writeString(obj.ice_id(current));
            return DispatchStatus.DispatchOK;
        }

        // The base type's slice, written after those of the derived types.
        public virtual void write__(IceInternal.BasicStream os)
        {
            os.writeTypeId(ids__[0]);
            os.startWriteSlice();
            os.endWriteSlice();
        }

        public virtual void read__(IceInternal.BasicStream istr, bool rid)
        {
            if(rid)
            {
                istr.readTypeId();
            }
            istr.startReadSlice();
            istr.endReadSlice();
        }

        public abstract void write__(OutputStream outS);

        public abstract void read__(InputStream inS, bool rid);
    }

    public class LocalException : System.Exception
    {
        public LocalException(string message = null, System.Exception inner = null) : base(message, inner)
        {
        }
    }

    public class SystemException : System.Exception
    {
    }

    public class UserException : System.Exception
    {
        private readonly string _name;

        public UserException(string name) : base(name)
        {
            _name = name;
        }

        public virtual string ice_name()
        {
            return _name;
        }
    }

    public class MarshalException : LocalException
    {
        public string reason;

        public MarshalException(string reason = null)
        {
            this.reason = reason;
        }

        public override string Message
        {
            get
            {
                return reason ?? base.Message;
            }
        }
    }

    // A request failed for its target: the reply names the identity, facet and operation.
    public class RequestFailedException : LocalException
    {
        public readonly Identity id;
        public readonly string facet;
        public readonly string operation;

        public RequestFailedException(Identity id, string facet, string operation)
            : base(id.category + "/" + id.name + " -f '" + facet + "' " + operation)
        {
            this.id = id;
            this.facet = facet;
            this.operation = operation;
        }
    }

    public class ObjectNotExistException : RequestFailedException
    {
        public ObjectNotExistException(Identity id, string facet, string operation) : base(id, facet, operation)
        {
        }
    }

    public class FacetNotExistException : RequestFailedException
    {
        public FacetNotExistException(Identity id, string facet, string operation) : base(id, facet, operation)
        {
        }
    }

    public class OperationNotExistException : RequestFailedException
    {
        public OperationNotExistException(Identity id, string facet, string operation) : base(id, facet, operation)
        {
        }
    }

    // A failure that the server could only report as text.
    public class UnknownException : LocalException
    {
        public UnknownException(string unknown, System.Exception inner = null) : base(unknown, inner)
        {
        }
    }

    public class UnknownUserException : UnknownException
    {
        public UnknownUserException(string unknown, System.Exception inner = null) : base(unknown, inner)
        {
        }
    }
}
