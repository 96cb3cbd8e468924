// A stand-in for the maker's RPC runtime, written from its callers: the communicator and the application.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Ice
{
    public sealed class Communicator
    {
        private readonly Dictionary<string, string> _properties;
        private readonly List<ObjectAdapter> _adapters = new List<ObjectAdapter>();
        private readonly Dictionary<(string, int), TcpClient> _connections = new Dictionary<(string, int), TcpClient>();
        private bool _shutdown;
        private int _lastRequestId;
        private int _dispatching;

        internal Communicator(Dictionary<string, string> properties)
        {
            _properties = properties;
        }

        public ObjectAdapter createObjectAdapter(string name)
        {
            string endpoints;
            _properties.TryGetValue(name + ".Endpoints", out endpoints);
            ObjectAdapter adapter = new ObjectAdapter(this, parseEndpoints(endpoints ?? ""));
            lock(this)
            {
                _adapters.Add(adapter);
            }
            return adapter;
        }

        // "name" or "category/name".
        public Identity stringToIdentity(string s)
        {
            // Escapes are not decoded and an empty name is not rejected in this stub, unlike Ice,
            // which decodes backslash escapes and throws IdentityParseException.
            Identity id = new Identity();
            int slash = s.IndexOf('/');
            id.category = slash < 0 ? "" : s.Substring(0, slash);
            id.name = s.Substring(slash + 1);
            return id;
        }

        // "identity:tcp -h HOST -p PORT".
        public ObjectPrx stringToProxy(string s)
        {
            // A string without ':' throws ArgumentOutOfRangeException here, and only the first
            // endpoint is kept; Ice accepts a proxy with no endpoints and keeps all of them.
            int colon = s.IndexOf(':');
            return new ObjectPrxHelperBase(this, stringToIdentity(s.Substring(0, colon).Trim()), "",
                                           parseEndpoints(s.Substring(colon + 1))[0]);
        }

        internal static List<(string host, int port)> parseEndpoints(string s)
        {
            List<(string host, int port)> endpoints = new List<(string host, int port)>();
            foreach(string endpoint in s.Split(':', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] args = endpoint.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                // A missing -h means localhost in this stub, for adapters too, and the protocol
                // word is not checked; Ice's adapters then listen on all local interfaces unless
                // Ice.Default.Host is set.
                string host = "localhost";
                int port = 0;
                for(int i = 1; i + 1 < args.Length; i += 2)
                {
                    if(args[i] == "-h")
                    {
                        host = args[i + 1];
                    }
                    else if(args[i] == "-p")
                    {
                        port = int.Parse(args[i + 1]);
                    }
                }
                endpoints.Add((host, port));
            }
            return endpoints;
        }

        // The adapters stop listening and their connections take no more requests.
        public void shutdown()
        {
            lock(this)
            {
                _shutdown = true;
                foreach(ObjectAdapter adapter in _adapters)
                {
                    adapter.deactivate();
                }
                Monitor.PulseAll(this);
            }
        }

        // Returns once shutdown was called and the dispatches in progress, with their replies, have ended.
        public void waitForShutdown()
        {
            lock(this)
            {
                while(!_shutdown || _dispatching > 0)
                {
                    Monitor.Wait(this);
                }
            }
        }

        public void destroy()
        {
            shutdown();
            lock(this)
            {
                foreach(TcpClient c in _connections.Values)
                {
                    c.Close();
                }
                _connections.Clear();
            }
        }

        internal bool dispatchStarted()
        {
            lock(this)
            {
                if(_shutdown)
                {
                    return false;
                }
                ++_dispatching;
                return true;
            }
        }

        internal void dispatchFinished()
        {
            lock(this)
            {
                --_dispatching;
                Monitor.PulseAll(this);
            }
        }

        internal ObjectAdapter findAdapter((string host, int port) endpoint)
        {
            lock(this)
            {
                return _adapters.Find(a => a.isActive() && a.endpoints_.Contains(endpoint));
            }
        }

        // Sends a request on the connection to its endpoint, opened on first use, and returns the reply
        // positioned after its request id.
        internal IceInternal.BasicStream invoke((string host, int port) endpoint, IceInternal.BasicStream request)
        {
            TcpClient c;
            lock(this)
            {
                if(!_connections.TryGetValue(endpoint, out c))
                {
                    c = new TcpClient();
                    _connections[endpoint] = c;
                }
            }
            lock(c)
            {
                try
                {
                    if(!c.Connected)
                    {
                        c.Connect(endpoint.host, endpoint.port);
                        IceInternal.BasicStream validate = IceInternal.BasicStream.readMessage(c.GetStream(), this);
                        if(validate == null || validate.messageType() != 3)
                        {
                            throw new IOException("the connection was not validated");
                        }
                    }
                    int requestId = Interlocked.Increment(ref _lastRequestId);
                    request.rewriteInt(requestId, 14);
                    request.sendTo(c.GetStream());
                    IceInternal.BasicStream reply = IceInternal.BasicStream.readMessage(c.GetStream(), this);
                    if(reply == null || reply.messageType() != 2 || reply.readInt() != requestId)
                    {
                        throw new IOException("the connection was lost");
                    }
                    return reply;
                }
                catch(Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
                {
                    c.Close();
                    lock(this)
                    {
                        if(_connections.GetValueOrDefault(endpoint) == c)
                        {
                            _connections.Remove(endpoint);
                        }
                    }
                    throw new LocalException(endpoint.host + ":" + endpoint.port + ": " + ex.Message, ex);
                }
            }
        }
    }

    public static class Util
    {
        public static Communicator initialize()
        {
            // Properties start empty here; Ice also loads the file named by the ICE_CONFIG
            // environment variable.
            return new Communicator(new Dictionary<string, string>());
        }
    }

    public abstract class Application
    {
        private static Communicator _communicator;

        public abstract int run(string[] args);

        public static string appName()
        {
            return AppDomain.CurrentDomain.FriendlyName;
        }

        public static Communicator communicator()
        {
            return _communicator;
        }

        // Reads the configuration file's "name=value" lines, runs the application with a communicator
        // made from them, and destroys it. A failure is printed and gives 1.
        public int main(string[] args, string configFile)
        {
            Communicator communicator = null;
            int status;
            try
            {
                // Ice's Application also takes --Ice options from the arguments and, by default,
                // destroys the communicator on an interrupt signal; this stub does neither.
                Dictionary<string, string> properties = new Dictionary<string, string>();
                foreach(string line in File.ReadAllLines(configFile))
                {
                    string s = line.Split('#')[0];
                    int eq = s.IndexOf('=');
                    if(eq > 0)
                    {
                        properties[s.Substring(0, eq).Trim()] = s.Substring(eq + 1).Trim();
                    }
                }
                communicator = new Communicator(properties);
                _communicator = communicator;
                status = run(args);
            }
            catch(Exception ex)
            {
                Console.Error.WriteLine(appName() + ": " + ex);
                status = 1;
            }
            if(communicator != null)
            {
                communicator.destroy();
            }
            return status;
        }
    }
}
