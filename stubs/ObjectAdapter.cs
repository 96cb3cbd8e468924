// A stand-in for the maker's RPC runtime, written from its callers: the object adapter and its connections.

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ice
{
    public sealed class ObjectAdapter
    {
        private readonly Communicator _communicator;
        internal readonly List<(string host, int port)> endpoints_;
        private readonly Dictionary<Identity, Object> _servants = new Dictionary<Identity, Object>();
        private readonly List<TcpListener> _listeners = new List<TcpListener>();

        internal ObjectAdapter(Communicator communicator, List<(string host, int port)> endpoints)
        {
            _communicator = communicator;
            endpoints_ = endpoints;
        }

        public Communicator getCommunicator()
        {
            return _communicator;
        }

        /// <summary>
        /// A duplicate identity silently replaces the servant here and nothing is returned; Ice
        /// throws AlreadyRegisteredException and returns a proxy for the servant.
        /// </summary>
        public void add(Object servant, Identity id)
        {
            lock(this)
            {
                _servants[id] = servant;
            }
        }

        // Listens on each TCP endpoint; each accepted connection gets a thread of its own.
        public void activate()
        {
            foreach((string host, int port) in endpoints_)
            {
                IPAddress[] addresses = Dns.GetHostAddresses(host);
                IPAddress address = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork);
                TcpListener listener = new TcpListener(address ?? addresses[0], port);
                listener.Start();
                lock(this)
                {
                    _listeners.Add(listener);
                }
                new Thread(() => accept(listener)) { IsBackground = true }.Start();
            }
        }

        internal bool isActive()
        {
            lock(this)
            {
                return _listeners.Count > 0;
            }
        }

        internal void deactivate()
        {
            lock(this)
            {
                _listeners.ForEach(l => l.Stop());
                _listeners.Clear();
            }
        }

        // The servant that a request is for, else the failure that the reply reports.
        internal Object servant(Current current)
        {
            Object servant;
            lock(this)
            {
                if(!_servants.TryGetValue(current.id, out servant))
                {
                    throw new ObjectNotExistException(current.id, current.facet, current.operation);
                }
            }
            // Every non-empty facet fails in this stub, which has no facets; Ice dispatches to
            // facets added with addFacet.
            if(current.facet.Length > 0)
            {
                throw new FacetNotExistException(current.id, current.facet, current.operation);
            }
            return servant;
        }

        private void accept(TcpListener listener)
        {
            try
            {
                while(true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => serve(client)) { IsBackground = true }.Start();
                }
            }
            catch(Exception)
            {
                // The listener was stopped.
            }
        }

        // Validates the connection, then dispatches its requests in turn until the peer closes it or the
        // communicator is shut down.
        private void serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                new IceInternal.BasicStream(_communicator).startMessage(3).sendTo(stream);
                IceInternal.BasicStream request;
                // A batch request, or any message other than a request, ends the connection here,
                // and the socket is closed without a close-connection message; Ice handles batch
                // requests and closes gracefully.
                while((request = IceInternal.BasicStream.readMessage(stream, _communicator)) != null &&
                      request.messageType() == 0 && _communicator.dispatchStarted())
                {
                    try
                    {
                        int requestId = request.readInt();
                        IceInternal.BasicStream reply = dispatch(request, requestId);
                        if(requestId != 0)
                        {
                            reply.sendTo(stream);
                        }
                    }
                    finally
                    {
                        _communicator.dispatchFinished();
                    }
                }
            }
            catch(Exception)
            {
                // The connection was lost or closed.
            }
            client.Close();
        }

        private IceInternal.BasicStream dispatch(IceInternal.BasicStream request, int requestId)
        {
            Current current = new Current();
            current.adapter = this;
            current.id = request.readIdentity();
            current.facet = request.readFacet();
            current.operation = request.readString();
            current.mode = (OperationMode)request.readByte();
            current.ctx = request.readContext();
            IceInternal.BasicStream reply = new IceInternal.BasicStream(_communicator).startMessage(2);
            reply.writeInt(requestId);
            try
            {
                IceInternal.Incoming inS = new IceInternal.Incoming(request, _communicator);
                DispatchStatus status = servant(current).dispatch__(inS, current);
                inS.ostr().endWriteEncaps();
                reply.writeByte(status == DispatchStatus.DispatchOK ? (byte)0 : (byte)1);
                reply.append(inS.ostr());
            }
            catch(RequestFailedException ex)
            {
                reply.writeByte(ex is ObjectNotExistException ? (byte)2 : ex is FacetNotExistException ? (byte)3 : (byte)4);
                reply.writeIdentity(ex.id);
                reply.writeFacet(ex.facet);
                reply.writeString(ex.operation);
            }
            catch(Exception ex)
            {
                reply.writeByte(ex is LocalException ? (byte)5 : ex is UserException ? (byte)6 : (byte)7);
                reply.writeString(ex.ToString());
            }
            return reply;
        }
    }
}
