// Stand-in for the touch-screen library AdToModbus.dll (adtoTcpModbus component): a small Modbus TCP
// server of its own over System.Net.Sockets that serves fields of the owner's objects by name.
//
// Addressing (adtoMetaData.Address, Modicon style): 1..9999 are coils (protocol address = n-1);
// 40001..49999 and 400001..465536 are holding registers (protocol address = n-40001 / n-400001).
// A register value takes as many registers as its type needs (bool/short 1, int/uint/float 2,
// long/double 4), low word first, each word big-endian. Unmapped addresses read 0 and ignore writes.
// Function codes 1, 3, 5, 6, 15, 16. A client write sets the bound field; when the value differs,
// ValueChanged(component, {Name = Datas key, Value = new value boxed in the field's type}) is raised
// on the connection's thread.
//
// The server never binds TcpServerSetting.ServerIPAddress: it binds CUTCONTROL_MODBUS_IP if set,
// else 127.0.0.1 (see BindAddress); the port is ModbusTcpServerSetting.ServerPort.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AdToModbus
{
    public delegate void ValueChangedHandler(object sender, DataChangedEventArgs e);

    public class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventArgs(string name, object value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class SynchronizeSetting
    {
        public bool AutoSynChronize;
        public uint AutoSynChronizeInterval;
        public bool ManualSynChronize;
    }

    /// <summary>The callers pass (EMetaDataType)2; nothing in them tells what it means, so it is
    /// kept in adtoMetaData.MetaDataType and not interpreted.</summary>
    public enum EMetaDataType { }

    public class adtoMetaData
    {
        public adtoMetaData(uint address, string source, string dataUserName, string memberName,
            EMetaDataType metaDataType, Type valueType, string defaultValue, string description)
        {
            Address = address; Source = source; DataUserName = dataUserName; MemberName = memberName;
            MetaDataType = metaDataType; ValueType = valueType; DefaultValue = defaultValue; Description = description;
        }

        public adtoMetaData(uint address, string source, string dataUserName, string memberName,
            int metaDataType, Type valueType, string defaultValue, string description)
            : this(address, source, dataUserName, memberName, (EMetaDataType)metaDataType, valueType, defaultValue, description) { }

        public uint Address;
        public string Source, DataUserName, MemberName, DefaultValue, Description;
        public EMetaDataType MetaDataType;
        public Type ValueType;
    }

    namespace DataUser
    {
        /// <summary>Names a field (or property) of owner that holds the data object; members of that
        /// object are then read and written by name.</summary>
        public class adtoClassDataUser
        {
            private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            public adtoClassDataUser(string fieldName, object owner, Type type)
            {
                FieldName = fieldName; Owner = owner; DataType = type;
            }

            public string FieldName { get; private set; }
            public object Owner { get; private set; }
            public Type DataType { get; private set; }

            /// <summary>The data object as the owner's field holds it now (it may be replaced).</summary>
            public object Target { get { return Get(Owner, FieldName); } }

            public Type MemberType(string member)
            {
                MemberInfo m = Find(DataType, member);
                return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
            }

            public object GetMember(string member) { return Get(Target, member); }
            public void SetMember(string member, object value) { Set(Target, member, value); }

            private static MemberInfo Find(Type t, string name)
            {
                for (; t != null; t = t.BaseType)
                {
                    MemberInfo m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
                    if (m != null) return m;
                }
                throw new MissingMemberException(name);
            }

            private static object Get(object obj, string name)
            {
                if (obj == null) throw new NullReferenceException("data object is null");
                MemberInfo m = Find(obj.GetType(), name);
                return m is FieldInfo ? ((FieldInfo)m).GetValue(obj) : ((PropertyInfo)m).GetValue(obj, null);
            }

            private static void Set(object obj, string name, object value)
            {
                if (obj == null) throw new NullReferenceException("data object is null");
                MemberInfo m = Find(obj.GetType(), name);
                if (m is FieldInfo) ((FieldInfo)m).SetValue(obj, value); else ((PropertyInfo)m).SetValue(obj, value, null);
            }
        }
    }

    namespace Controls
    {
        using AdToModbus.DataUser;

        public class adtoTcpModbus : Component, ISupportInitialize
        {
            public adtoTcpModbus() { }
            public adtoTcpModbus(IContainer container) { if (container != null) container.Add(this); }

            /// <summary>Seconds a client may stay silent before it is disconnected; 0 = no limit.</summary>
            public uint MaxClientIdleTime { get; set; }
            public adtoCommon.Property.TcpServerSetting ModbusTcpServerSetting { get; set; } = new adtoCommon.Property.TcpServerSetting();
            public bool ShowBoxOnError { get; set; }
            public SynchronizeSetting SynchronizeSetting { get; set; } = new SynchronizeSetting();
            public event ValueChangedHandler ValueChanged;

            public Dictionary<string, adtoClassDataUser> DataUsers { get; } = new Dictionary<string, adtoClassDataUser>();
            public Dictionary<string, adtoMetaData> Datas { get; } = new Dictionary<string, adtoMetaData>();

            /// <summary>Where the server listens: CUTCONTROL_MODBUS_IP if set and valid, else 127.0.0.1.</summary>
            public static IPAddress BindAddress
            {
                get
                {
                    IPAddress a;
                    string s = Environment.GetEnvironmentVariable("CUTCONTROL_MODBUS_IP");
                    return !string.IsNullOrWhiteSpace(s) && IPAddress.TryParse(s.Trim(), out a) ? a : IPAddress.Loopback;
                }
            }

            /// <summary>The endpoint being listened on, or null when the server is not running.</summary>
            public IPEndPoint LocalEndPoint { get; private set; }

            private class Entry
            {
                public string Key; public adtoMetaData Meta; public adtoClassDataUser User; public Type Type;
                public object Get() { return User.GetMember(Meta.MemberName); }
                public void Set(object v) { User.SetMember(Meta.MemberName, v); }
            }

            private Dictionary<int, Entry> coils = new Dictionary<int, Entry>();
            private Dictionary<int, KeyValuePair<Entry, int>> regs = new Dictionary<int, KeyValuePair<Entry, int>>();
            private readonly object requestLock = new object();
            private readonly List<TcpClient> clients = new List<TcpClient>();
            private TcpListener listener;
            private bool initializing;

            /// <summary>Binds the registered data to addresses and starts the server if it is not
            /// already running. Calling it again re-reads Datas and keeps the listener.</summary>
            public void Init()
            {
                var c = new Dictionary<int, Entry>();
                var r = new Dictionary<int, KeyValuePair<Entry, int>>();
                foreach (var kv in Datas)
                {
                    try
                    {
                        var m = kv.Value;
                        var e = new Entry { Key = kv.Key, Meta = m, User = DataUsers[m.DataUserName] };
                        e.Type = e.User.MemberType(m.MemberName);
                        int n = WordCount(e.Type);
                        if (n == 0) throw new NotSupportedException("type " + e.Type);
                        if (m.Address >= 1 && m.Address <= 9999) c[(int)m.Address - 1] = e;
                        else if (m.Address >= 40001 && m.Address <= 49999 || m.Address >= 400001 && m.Address <= 465536)
                        {
                            int start = (int)m.Address - (m.Address >= 400001 ? 400001 : 40001);
                            for (int i = 0; i < n && start + i < 65536; i++) r[start + i] = new KeyValuePair<Entry, int>(e, i);
                        }
                        else throw new NotSupportedException("address " + m.Address);
                    }
                    catch (Exception ex) { Report("data " + kv.Key + ": " + ex.Message, false); }
                }
                lock (requestLock) { coils = c; regs = r; }
                if (listener != null) return;
                try
                {
                    var l = new TcpListener(BindAddress, ModbusTcpServerSetting.ServerPort);
                    l.Start();
                    listener = l;
                    LocalEndPoint = (IPEndPoint)l.LocalEndpoint;
                    new Thread(() => AcceptLoop(l)) { IsBackground = true, Name = "adtoTcpModbus accept" }.Start();
                }
                catch (Exception ex) { Report("Modbus TCP server " + BindAddress + ":" + ModbusTcpServerSetting.ServerPort + ": " + ex.Message, true); }
            }

            public void BeginInit() { initializing = true; }

            /// <summary>Closes a BeginInit; called on its own (as the owners' UnInit does) it stops the server.</summary>
            public void EndInit()
            {
                if (initializing) initializing = false; else Stop();
            }

            protected override void Dispose(bool disposing)
            {
                Stop();
                base.Dispose(disposing);
            }

            private void Stop()
            {
                TcpListener l = listener;
                listener = null;
                LocalEndPoint = null;
                if (l != null) l.Stop();
                lock (clients) { foreach (var c in clients) c.Close(); clients.Clear(); }
            }

            private void Report(string msg, bool box)
            {
                Console.Error.WriteLine("adtoTcpModbus: " + msg);
                if (box && ShowBoxOnError)
                    ThreadPool.QueueUserWorkItem(_ => { try { MessageBox.Show(msg, "Modbus TCP"); } catch { } });
            }

            private void AcceptLoop(TcpListener l)
            {
                while (listener == l)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch { break; }
                    if (MaxClientIdleTime > 0) c.ReceiveTimeout = (int)Math.Min(MaxClientIdleTime * 1000L, int.MaxValue);
                    c.LingerState = new LingerOption(true, 0); // our closes reset: no TIME_WAIT blocks a rebind
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true, Name = "adtoTcpModbus client" }.Start();
                }
            }

            private void Serve(TcpClient c)
            {
                try
                {
                    NetworkStream s = c.GetStream();
                    var head = new byte[7];
                    while (ReadAll(s, head))
                    {
                        int len = U16(head, 4);
                        if (U16(head, 2) != 0 || len < 2 || len > 254) break;
                        var pdu = new byte[len - 1];
                        if (!ReadAll(s, pdu)) break;
                        var events = new List<DataChangedEventArgs>();
                        byte[] resp;
                        lock (requestLock) resp = Process(pdu, events);
                        var frame = new byte[7 + resp.Length];
                        Array.Copy(head, frame, 7);
                        frame[4] = (byte)((resp.Length + 1) >> 8); frame[5] = (byte)(resp.Length + 1);
                        resp.CopyTo(frame, 7);
                        s.Write(frame, 0, frame.Length);
                        foreach (var e in events)
                        {
                            try { ValueChanged?.Invoke(this, e); }
                            catch (Exception ex) { Console.Error.WriteLine("adtoTcpModbus: ValueChanged " + e.Name + ": " + ex); }
                        }
                    }
                }
                catch (IOException) { } // idle timeout or client gone
                catch (ObjectDisposedException) { }
                finally { lock (clients) clients.Remove(c); c.Close(); }
            }

            private static bool ReadAll(Stream s, byte[] buf)
            {
                for (int got = 0, n; got < buf.Length; got += n)
                    if ((n = s.Read(buf, got, buf.Length - got)) <= 0) return false;
                return true;
            }

            private static int U16(byte[] b, int i) { return b[i] << 8 | b[i + 1]; }
            private static byte[] Ex(byte fc, byte code) { return new byte[] { (byte)(fc | 0x80), code }; }

            /// <summary>One request PDU in, one response PDU out; writes add to events.</summary>
            private byte[] Process(byte[] p, List<DataChangedEventArgs> events)
            {
                byte fc = p[0];
                try
                {
                    if (fc == 1 || fc == 3 || fc == 5 || fc == 6)
                    {
                        if (p.Length != 5) return Ex(fc, 3);
                        int start = U16(p, 1), q = U16(p, 3);
                        if (fc == 5)
                        {
                            if (q != 0xFF00 && q != 0) return Ex(fc, 3);
                            WriteCoils(start, new[] { q != 0 }, events);
                            return p;
                        }
                        if (fc == 6) { WriteRegs(start, new[] { (ushort)q }, events); return p; }
                        if (q < 1 || q > (fc == 1 ? 2000 : 125)) return Ex(fc, 3);
                        if (start + q > 65536) return Ex(fc, 2);
                        byte[] r;
                        if (fc == 1)
                        {
                            r = new byte[2 + (q + 7) / 8];
                            for (int i = 0; i < q; i++) if (ReadCoil(start + i)) r[2 + i / 8] |= (byte)(1 << (i % 8));
                        }
                        else
                        {
                            r = new byte[2 + 2 * q];
                            for (int i = 0; i < q; i++) { ushort w = ReadReg(start + i); r[2 + 2 * i] = (byte)(w >> 8); r[3 + 2 * i] = (byte)w; }
                        }
                        r[0] = fc; r[1] = (byte)(r.Length - 2);
                        return r;
                    }
                    if (fc == 15 || fc == 16)
                    {
                        if (p.Length < 6) return Ex(fc, 3);
                        int start = U16(p, 1), q = U16(p, 3), bytes = fc == 15 ? (q + 7) / 8 : 2 * q;
                        if (q < 1 || q > (fc == 15 ? 1968 : 123) || p[5] != bytes || p.Length != 6 + bytes) return Ex(fc, 3);
                        if (start + q > 65536) return Ex(fc, 2);
                        if (fc == 15)
                            WriteCoils(start, Enumerable.Range(0, q).Select(i => (p[6 + i / 8] >> (i % 8) & 1) != 0).ToArray(), events);
                        else
                            WriteRegs(start, Enumerable.Range(0, q).Select(i => (ushort)U16(p, 6 + 2 * i)).ToArray(), events);
                        return new[] { fc, p[1], p[2], p[3], p[4] };
                    }
                    return Ex(fc, 1);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("adtoTcpModbus: function " + fc + ": " + ex.Message);
                    return Ex(fc, 4);
                }
            }

            private bool ReadCoil(int a)
            {
                Entry e;
                return coils.TryGetValue(a, out e) && Convert.ToBoolean(e.Get());
            }

            private ushort ReadReg(int a)
            {
                KeyValuePair<Entry, int> s;
                return regs.TryGetValue(a, out s) ? Words(s.Key)[s.Value] : (ushort)0;
            }

            private void WriteCoils(int start, bool[] v, List<DataChangedEventArgs> events)
            {
                for (int i = 0; i < v.Length; i++)
                {
                    Entry e;
                    if (coils.TryGetValue(start + i, out e)) Assign(e, Convert.ChangeType(v[i], e.Type), events);
                }
            }

            private void WriteRegs(int start, ushort[] v, List<DataChangedEventArgs> events)
            {
                var pending = new List<KeyValuePair<Entry, ushort[]>>();
                for (int i = 0; i < v.Length; i++)
                {
                    KeyValuePair<Entry, int> s;
                    if (!regs.TryGetValue(start + i, out s)) continue;
                    int k = pending.FindIndex(x => x.Key == s.Key);
                    if (k < 0) { pending.Add(new KeyValuePair<Entry, ushort[]>(s.Key, Words(s.Key))); k = pending.Count - 1; }
                    pending[k].Value[s.Value] = v[i];
                }
                foreach (var x in pending)
                {
                    ulong bits = 0;
                    for (int i = 0; i < x.Value.Length; i++) bits |= (ulong)x.Value[i] << (16 * i);
                    Assign(x.Key, FromBits(bits, x.Key.Type), events);
                }
            }

            private static void Assign(Entry e, object v, List<DataChangedEventArgs> events)
            {
                object old = e.Get();
                e.Set(v);
                if (!Equals(old, v)) events.Add(new DataChangedEventArgs(e.Key, v));
            }

            private static int WordCount(Type t)
            {
                switch (Type.GetTypeCode(t))
                {
                    case TypeCode.Boolean: case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Char:
                    case TypeCode.Int16: case TypeCode.UInt16: return 1;
                    case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Single: return 2;
                    case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Double: return 4;
                    default: return 0;
                }
            }

            private static ushort[] Words(Entry e)
            {
                object v = e.Get();
                ulong b;
                switch (Type.GetTypeCode(e.Type))
                {
                    case TypeCode.Boolean: b = (bool)v ? 1UL : 0; break;
                    case TypeCode.Single: b = BitConverter.ToUInt32(BitConverter.GetBytes((float)v), 0); break;
                    case TypeCode.Double: b = BitConverter.ToUInt64(BitConverter.GetBytes((double)v), 0); break;
                    case TypeCode.UInt64: b = (ulong)v; break;
                    case TypeCode.Char: b = (char)v; break;
                    default: b = unchecked((ulong)Convert.ToInt64(v)); break;
                }
                var w = new ushort[WordCount(e.Type)];
                for (int i = 0; i < w.Length; i++) w[i] = (ushort)(b >> (16 * i));
                return w;
            }

            private static object FromBits(ulong b, Type t)
            {
                unchecked
                {
                    switch (Type.GetTypeCode(t))
                    {
                        case TypeCode.Boolean: return b != 0;
                        case TypeCode.Byte: return (byte)b;
                        case TypeCode.SByte: return (sbyte)b;
                        case TypeCode.Char: return (char)b;
                        case TypeCode.Int16: return (short)b;
                        case TypeCode.UInt16: return (ushort)b;
                        case TypeCode.Int32: return (int)b;
                        case TypeCode.UInt32: return (uint)b;
                        case TypeCode.Int64: return (long)b;
                        case TypeCode.Single: return BitConverter.ToSingle(BitConverter.GetBytes((uint)b), 0);
                        case TypeCode.Double: return BitConverter.ToDouble(BitConverter.GetBytes(b), 0);
                        default: return b;
                    }
                }
            }

            /// <summary>A window listing every registered data with its address and current value,
            /// refreshed twice a second.</summary>
            public Form GetDataMonitorForm()
            {
                var f = new Form { Text = "Modbus data " + (LocalEndPoint != null ? LocalEndPoint.ToString() : "(not listening)"), Size = new Size(600, 500) };
                var g = new DataGridView
                {
                    Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
                };
                g.Columns.Add("Name", "Name");
                g.Columns.Add("Address", "Address");
                g.Columns.Add("Value", "Value");
                var rows = Datas.OrderBy(kv => kv.Value.Address).ToList();
                foreach (var kv in rows) g.Rows.Add(kv.Key, kv.Value.Address, "");
                f.Controls.Add(g);
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                EventHandler refresh = delegate
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        string text;
                        try { text = Convert.ToString(DataUsers[rows[i].Value.DataUserName].GetMember(rows[i].Value.MemberName)); }
                        catch (Exception ex) { text = "(" + ex.Message + ")"; }
                        g.Rows[i].Cells[2].Value = text;
                    }
                };
                timer.Tick += refresh;
                f.Load += delegate { refresh(f, EventArgs.Empty); timer.Start(); };
                f.FormClosed += delegate { timer.Dispose(); };
                return f;
            }
        }
    }
}
