/*
 * Talks Modbus RTU over one SerialPort. ReadRegs and WriteRegs build the request bytes, with
 * addresses, counts and values big-endian. Request appends the CRC low byte first, sends the
 * frame, and polls until the expected number of reply bytes arrives or TimeOut expires; it then
 * checks the CRC, the slave echo and the exception bit. Only one request is in flight at a time,
 * and stale input is discarded before each send.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace CutControl
{
    /// <summary>
    /// Modbus RTU 主站：串口上发送 03 读保持寄存器、06/16 写寄存器，帧尾 CRC-16(0xA001)。
    /// 失败（超时、CRC 错、异常应答）时返回 false，原因写入 msg。
    /// </summary>
    public class ModBusRtuMaster
    {
        private SerialPort port;
        /// <summary>
        /// Milliseconds. It is copied into the port's read/write timeouts at Open and is also the
        /// overall reply deadline in Request.
        /// </summary>
        public int TimeOut = 500;

        public bool Open(string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits)
        {
            try
            {
                // Any earlier port is closed first, so reopening replaces it.
                Close();
                port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                port.ReadTimeout = TimeOut;
                port.WriteTimeout = TimeOut;
                port.Open();
                return true;
            }
            catch (Exception)
            {
                // With port null, later requests fail with "Port not open".
                port = null;
                return false;
            }
        }

        public void Close()
        {
            if (port != null && port.IsOpen) port.Close();
            port = null;
        }

        public bool ReadRegs(byte slave, ushort addr, ushort count, ref ushort[] values, ref string msg)
        {
            // A normal reply is slave, function, byte count, 2 bytes per register and a 2-byte
            // CRC, so 5 + 2*count bytes; for example, 10 registers give 25 bytes.
            byte[] resp = Request(new byte[] { slave, 3, (byte)(addr >> 8), (byte)addr, (byte)(count >> 8), (byte)count }, 5 + 2 * count, ref msg);
            if (resp == null) return false;
            // The caller's array is reused when it is large enough.
            if (values == null || values.Length < count) values = new ushort[count];
            // Big-endian pairs: bytes 0x01, 0x2C give 300.
            for (int i = 0; i < count; i++) values[i] = (ushort)(resp[3 + 2 * i] << 8 | resp[4 + 2 * i]);
            return true;
        }

        public bool WriteRegs(byte slave, ushort addr, ushort count, ushort[] values, ref string msg)
        {
            byte[] req;
            // One register uses function 06. Both the 06 echo and the 16 reply are 8 bytes, hence
            // expected = 8 below.
            if (count == 1)
                req = new byte[] { slave, 6, (byte)(addr >> 8), (byte)addr, (byte)(values[0] >> 8), (byte)values[0] };
            else
            {
                // A 7-byte header plus the data; for example, 3 registers make 13 bytes before the
                // CRC.
                req = new byte[7 + 2 * count];
                req[0] = slave; req[1] = 16; req[2] = (byte)(addr >> 8); req[3] = (byte)addr;
                req[4] = (byte)(count >> 8); req[5] = (byte)count; req[6] = (byte)(2 * count);
                for (int i = 0; i < count; i++) { req[7 + 2 * i] = (byte)(values[i] >> 8); req[8 + 2 * i] = (byte)values[i]; }
            }
            return Request(req, 8, ref msg) != null;
        }

        /// <summary>
        /// 发送一帧（自动加 CRC），读回 expected 字节的应答并校验；异常应答为 5 字节。
        /// </summary>
        private byte[] Request(byte[] pdu, int expected, ref string msg)
        {
            if (port == null || !port.IsOpen) { msg = "Port not open"; return null; }
            byte[] frame = new byte[pdu.Length + 2];
            Array.Copy(pdu, frame, pdu.Length);
            ushort crc = Crc16(frame, pdu.Length);
            // The CRC goes low byte first.
            frame[pdu.Length] = (byte)crc; frame[pdu.Length + 1] = (byte)(crc >> 8);
            try
            {
                // Bytes left over from an earlier reply would otherwise be read as this reply.
                port.DiscardInBuffer();
                port.Write(frame, 0, frame.Length);
                byte[] resp = new byte[expected];
                int n = 0;
                DateTime end = DateTime.Now.AddMilliseconds(TimeOut);
                while (n < expected)
                {
                    if (DateTime.Now > end) { msg = "Timeout"; return null; }
                    // Polls every 2 ms while nothing is waiting; the deadline check above ends the
                    // wait.
                    if (port.BytesToRead == 0) { Thread.Sleep(2); continue; }
                    n += port.Read(resp, n, expected - n);
                    // An exception reply sets the high bit of the function code, for example 0x83,
                    // and is only 5 bytes (slave, function, code, CRC), so the expected length
                    // shrinks and reading stops.
                    if (n >= 5 && (resp[1] & 0x80) != 0) { expected = 5; break; }
                }
                // The CRC is computed over all but the last two bytes and compared with them read
                // low byte first.
                if (Crc16(resp, expected - 2) != (ushort)(resp[expected - 2] | resp[expected - 1] << 8)) { msg = "CRC error"; return null; }
                // The reply must come from the addressed slave; for an exception reply, byte 2
                // holds the code.
                if (resp[0] != pdu[0] || (resp[1] & 0x80) != 0) { msg = "Exception code " + resp[2]; return null; }
                msg = "";
                return resp;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }
        }

        public static ushort Crc16(byte[] data, int len)
        {
            // Starts at 0xFFFF, shifts right with the reflected polynomial 0xA001 for each bit,
            // and applies no final XOR.
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++) crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
