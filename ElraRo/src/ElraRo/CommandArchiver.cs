/*
 * Serializes a string-keyed dictionary into a length-prefixed binary frame. Every value that is
 * not a byte[] goes into one JSON object stored under the key "JSON", and each byte[] value
 * becomes its own key/value record. archiveCommand builds a nested list of byte arrays and
 * recursiveData writes it depth first, prefixing each item with a 4-byte length, in the layout
 * CommandUnarchiver reads back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ElraRo
{
    internal class CommandArchiver
    {
        public static byte[] archiveCommand(Dictionary<string, object> command)
        {
            Dictionary<string, object> jsonCommand = new Dictionary<string, object>();
            Dictionary<string, object> binaryCommand = new Dictionary<string, object>();

            foreach (var kv in command)
            {
                // Values must be non-null, as GetType is called on each; only an exact byte[] is
                // kept out of the JSON.
                if (kv.Value.GetType().Equals(typeof(byte[])) == false)
                    jsonCommand.Add(kv.Key, kv.Value);
                else
                    binaryCommand.Add(kv.Key, kv.Value);
            }

            string jsonText = Newtonsoft.Json.JsonConvert.SerializeObject(jsonCommand);

            List<object> dataList = new List<object>();
            List<object> data;

            // The JSON record always comes first, even when no other values exist, in which case
            // its text is {}.
            data = new List<object>();
            data.Add(Encoding.UTF8.GetBytes("JSON"));
            data.Add(Encoding.UTF8.GetBytes(jsonText));
            dataList.Add(data);

            foreach (var kv in binaryCommand)
            {
                data = new List<object>();
                data.Add(Encoding.UTF8.GetBytes(kv.Key));
                data.Add(kv.Value);
                dataList.Add(data);
            }

            MemoryStream stream = new MemoryStream();
            recursiveData(stream, dataList);

            {
                byte[] archived = new byte[stream.Length];

                Buffer.BlockCopy(stream.ToArray(), 0, archived, 0, (int)stream.Length);
                return archived;
            }
        }

        /// <summary>
        /// Writes each list item as a 4-byte length followed by its bytes. A nested list is first
        /// written to its own stream so its total length is known before it is copied. For
        /// {"phase":"locked"} the 18-byte JSON text gives one record of length 4+4+4+18=30, so the
        /// whole frame is 34 bytes.
        /// </summary>
        static void recursiveData(MemoryStream stream, List<object> dataList)
        {
            foreach (var data in dataList)
            {
                if(data.GetType().Equals(typeof(List<object>)))
                {
                    MemoryStream childStream = new MemoryStream();
                    recursiveData(childStream, (List<object>)data);

                    int length = (int)childStream.Length;
                    byte[] lengthData = BitConverter.GetBytes(length);
                    // BitConverter gives host byte order; reversing gives big-endian on
                    // little-endian machines, the order the readers undo.
                    lengthData = lengthData.Reverse().ToArray();

                    stream.Write(lengthData, 0, lengthData.Length);
                    childStream.WriteTo(stream);
                }
                else
                {
                    byte[] dataByte = (byte[])data;

                    int length = dataByte.Length;
                    byte[] lengthData = BitConverter.GetBytes(length);

                    lengthData = lengthData.Reverse().ToArray();

                    stream.Write(lengthData, 0, lengthData.Length);
                    stream.Write(dataByte, 0, dataByte.Length);
                }
            }
        }
    }
}
