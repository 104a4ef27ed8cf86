using System;
using System.Collections.Generic;

namespace CommonAnalysisMultimeter
{
    /// <summary>
    /// Collects bytes across reads and cuts out each frame: 0xD5, one byte, a two-byte length, then
    /// that many payload bytes.
    /// </summary>
    public class MultimeterAnalysis
    {
        List<byte> buffer;
        public MultimeterAnalysis()
        {
            buffer = new List<byte>();
        }
        public void AddBytes(byte[] b)
        {
            buffer.AddRange(b);
            ProcessData();
        }
        private void ProcessData()
        {
            // Nothing is parsed until more than 15 bytes are buffered, and parsing only runs when
            // AddBytes is called.
            if (buffer.Count > 15)
            {
                // Drops everything before the first 0xD5 so that a frame split across reads still
                // lines up.
                while (buffer.Count > 0 && buffer[0] != 0xD5)
                {
                    buffer.RemoveAt(0);
                }
                if (buffer.Count > 4)
                {
                    byte[] v = new byte[2] { buffer[2], buffer[3] };
                    // BitConverter uses machine byte order, little-endian on usual Windows
                    // hardware. For example, 10 00 gives 16, so the frame needs 20 bytes.
                    int length = BitConverter.ToInt16(v, 0);
                    // A payload under 8 bytes cannot hold the header that MultimeterData reads, so
                    // the whole buffer is dropped.
                    if(length<8)
                    {
                        buffer.Clear();
                        return;
                    }
                    if (buffer.Count >= length + 4)
                    {
                        byte[] payload = new byte[length];
                        buffer.CopyTo(4, payload, 0, payload.Length);
                        // Only this frame is taken out; the bytes after it are parsed next, so a
                        // second frame in the same read is not lost.
                        buffer.RemoveRange(0, length + 4);
                        MultimeterData data = new MultimeterData(payload);
                        if (datachangedelegate != null)
                        {
                            datachangedelegate(data);
                        }
                        ProcessData();
                      
                    }
                    
                }
            }
        }
        public delegate void DataChangeDelegate(MultimeterData data);
        event DataChangeDelegate datachangedelegate;
        public event DataChangeDelegate DataChange
        {
            add
            {
                datachangedelegate += value;
            }
            remove
            {
                datachangedelegate -= value;
            }
        }
    }
}
