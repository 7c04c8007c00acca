using System;
using System.IO;
using System.Text;

namespace DmeSchedulerServer
{
    /// <summary>
    /// Simple Stream String
    /// </summary>
    public class StreamString
    {
        private Stream _ioStream;
        private UnicodeEncoding _streamEncoding;


        /// <summary>
        /// Constructor
        /// </summary>
        public StreamString(Stream ioStream)
        {
            _ioStream = ioStream;
            _streamEncoding = new UnicodeEncoding();
        }

        /// <summary>
        /// read String
        /// </summary>
        public string ReadString()
        {
            // ReadByte returns -1 at end of stream, which makes len negative and is reported as an
            // empty string.
            int len = _ioStream.ReadByte() * 256;
            if(len < 0)
            {
                return string.Empty;
            }
            // A single Read call may return fewer than len bytes on a pipe, so reading repeats
            // until the whole frame has arrived or the stream ends.
            len += _ioStream.ReadByte();
            byte[] inBuffer = new byte[len];
            int offset = 0;
            while (offset < len)
            {
                int read = _ioStream.Read(inBuffer, offset, len - offset);
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }

            return _streamEncoding.GetString(inBuffer);
        }

        /// <summary>
        /// Write string 
        /// </summary>
        public int WriteString(string outString)
        {
            byte[] outBuffer = _streamEncoding.GetBytes(outString);
            int len = outBuffer.Length;
            // Lengths above 65535 bytes cannot fit in the 2-byte prefix, so the payload is cut to
            // that size.
            if(len > UInt16.MaxValue)
            {
                // Cutting at an odd byte count, 65535, can split a UTF-16 character at the end.
                len = UInt16.MaxValue;
            }

            _ioStream.WriteByte((byte)(len / 256));
            _ioStream.WriteByte((byte)(len & 255));
            _ioStream.Write(outBuffer, 0, len);
            _ioStream.Flush();

            // Returns the full encoded size plus the prefix, which exceeds the bytes actually
            // written when the payload was cut.
            return outBuffer.Length + 2;
        }
    }
}
