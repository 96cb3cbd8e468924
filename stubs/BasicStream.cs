// A stand-in for the maker's RPC runtime, written from its callers: the byte stream of the wire protocol.

using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IceInternal
{
    public sealed class BasicStream
    {
        private readonly List<byte> _buf = new List<byte>();
        private readonly Stack<int> _marks = new Stack<int>();
        private readonly Ice.Communicator _communicator;
        private int _pos;

        public BasicStream(Ice.Communicator communicator)
        {
            _communicator = communicator;
        }

        // Messages: a 14-byte header, then the body; the header's last int32 is the message's size.
        internal BasicStream startMessage(byte type)
        {
            _buf.AddRange(new byte[] { (byte)'I', (byte)'c', (byte)'e', (byte)'P', 1, 0, 1, 0, type, 0 });
            writeInt(0);
            return this;
        }

        internal byte messageType()
        {
            return _buf[8];
        }

        internal void sendTo(Stream stream)
        {
            rewriteInt(_buf.Count, 10);
            stream.Write(_buf.ToArray());
            stream.Flush();
        }

        // Returns null when the peer closed the connection between two messages.
        internal static BasicStream readMessage(Stream stream, Ice.Communicator communicator)
        {
            byte[] head = new byte[14];
            int n = stream.ReadAtLeast(head, head.Length, false);
            if(n == 0)
            {
                return null;
            }
            // The compression byte at offset 9 is never looked at in this stub, unlike Ice, which
            // decompresses a message marked as compressed.
            if(n < head.Length || Encoding.ASCII.GetString(head, 0, 4) != "IceP")
            {
                throw new IOException("invalid message header");
            }
            BasicStream m = new BasicStream(communicator);
            m._buf.AddRange(head);
            byte[] body = new byte[m.readIntAt(10) - head.Length];
            stream.ReadExactly(body);
            m._buf.AddRange(body);
            m._pos = head.Length;
            return m;
        }

        internal void append(BasicStream s)
        {
            _buf.AddRange(s._buf);
        }

        internal void rewriteInt(int v, int pos)
        {
            for(int i = 0; i < 4; ++i)
            {
                _buf[pos + i] = (byte)(v >> (8 * i));
            }
        }

        private int readIntAt(int pos)
        {
            return _buf[pos] | (_buf[pos + 1] << 8) | (_buf[pos + 2] << 16) | (_buf[pos + 3] << 24);
        }

        public bool isEmpty()
        {
            return _pos >= _buf.Count;
        }

        public void writeByte(byte v)
        {
            _buf.Add(v);
        }

        public byte readByte()
        {
            return _buf[_pos++];
        }

        public void writeBool(bool v)
        {
            _buf.Add(v ? (byte)1 : (byte)0);
        }

        public bool readBool()
        {
            return readByte() != 0;
        }

        public void writeInt(int v)
        {
            _buf.AddRange(new byte[4]);
            rewriteInt(v, _buf.Count - 4);
        }

        public int readInt()
        {
            _pos += 4;
            return readIntAt(_pos - 4);
        }

        // A size is one byte below 255, else the byte 255 and an int32.
        public void writeSize(int v)
        {
            if(v < 255)
            {
                writeByte((byte)v);
            }
            else
            {
                writeByte(255);
                writeInt(v);
            }
        }

        public int readSize()
        {
            byte b = readByte();
            return b < 255 ? b : readInt();
        }

        public void writeString(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
            writeSize(bytes.Length);
            _buf.AddRange(bytes);
        }

        public string readString()
        {
            int n = readSize();
            _pos += n;
            return Encoding.UTF8.GetString(_buf.GetRange(_pos - n, n).ToArray());
        }

        /// <summary>
        /// A null array throws NullReferenceException here, unlike Ice, which writes a null
        /// sequence as an empty one.
        /// </summary>
        public void writeStringSeq(string[] v)
        {
            writeSize(v.Length);
            foreach(string s in v)
            {
                writeString(s);
            }
        }

        public string[] readStringSeq()
        {
            string[] v = new string[readSize()];
            for(int i = 0; i < v.Length; ++i)
            {
                v[i] = readString();
            }
            return v;
        }

        internal void writeContext(Dictionary<string, string> ctx)
        {
            writeSize(ctx.Count);
            foreach(KeyValuePair<string, string> e in ctx)
            {
                writeString(e.Key);
                writeString(e.Value);
            }
        }

        internal Dictionary<string, string> readContext()
        {
            Dictionary<string, string> ctx = new Dictionary<string, string>();
            for(int n = readSize(); n > 0; --n)
            {
                string key = readString();
                ctx[key] = readString();
            }
            return ctx;
        }

        internal void writeIdentity(Ice.Identity id)
        {
            writeString(id.name);
            writeString(id.category);
        }

        internal Ice.Identity readIdentity()
        {
            Ice.Identity id = new Ice.Identity();
            id.name = readString();
            id.category = readString();
            return id;
        }

        // A facet travels as a string sequence: empty, or one string.
        internal void writeFacet(string facet)
        {
            writeStringSeq(string.IsNullOrEmpty(facet) ? new string[0] : new string[] { facet });
        }

        internal string readFacet()
        {
            string[] facet = readStringSeq();
            return facet.Length > 0 ? facet[0] : "";
        }

        // A slice: an int32 size that counts itself, then the data.
        public void startWriteSlice()
        {
            _marks.Push(_buf.Count);
            writeInt(0);
        }

        public void endWriteSlice()
        {
            int start = _marks.Pop();
            rewriteInt(_buf.Count - start, start);
        }

        public void startReadSlice()
        {
            int start = _pos;
            _marks.Push(start + readInt());
        }

        public void endReadSlice()
        {
            _pos = _marks.Pop();
        }

        // An encapsulation: a slice whose size counts its 6-byte head, the encoding 1.0, then the data.
        public void startWriteEncaps()
        {
            startWriteSlice();
            writeByte(1);
            writeByte(0);
        }

        public void endWriteEncaps()
        {
            endWriteSlice();
        }

        /// <summary>
        /// The two encoding bytes are skipped unchecked in this stub, unlike Ice, which throws for
        /// an encoding it doesn't support.
        /// </summary>
        public void startReadEncaps()
        {
            startReadSlice();
            readByte();
            readByte();
        }

        public void endReadEncaps()
        {
            endReadSlice();
        }

        public void skipEmptyEncaps()
        {
            startReadEncaps();
            endReadEncaps();
        }

        public void writeTypeId(string id)
        {
            writeString(id);
        }

        public string readTypeId()
        {
            return readString();
        }

        // A proxy: its identity (empty for null), its facet, then its TCP endpoint's host and port.
        public void writeProxy(Ice.ObjectPrx v)
        {
            // Ice also writes the proxy's mode, its secure flag and an encoded endpoint list after
            // the facet; this stub writes only one host and port, so its proxies don't match Ice's
            // wire form.
            Ice.ObjectPrxHelperBase p = (Ice.ObjectPrxHelperBase)v;
            writeIdentity(p == null ? new Ice.Identity() : p.identity_);
            if(p != null)
            {
                writeFacet(p.facet_);
                writeString(p.endpoint_.host);
                writeInt(p.endpoint_.port);
            }
        }

        public Ice.ObjectPrx readProxy()
        {
            Ice.Identity id = readIdentity();
            if(string.IsNullOrEmpty(id.name))
            {
                return null;
            }
            string facet = readFacet();
            string host = readString();
            return new Ice.ObjectPrxHelperBase(_communicator, id, facet, (host, readInt()));
        }
    }
}

namespace IceUtilInternal
{
    public static class StringUtil
    {
        public static readonly System.StringComparer OrdinalStringComparer = System.StringComparer.Ordinal;
    }
}
