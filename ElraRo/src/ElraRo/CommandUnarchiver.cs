/*
 * Parses frames written by CommandArchiver back into a dictionary. Each outer record holds a
 * length-prefixed key and a length-prefixed value. The "JSON" record is deserialized and its
 * entries merged in, and any other key keeps its raw byte[] value. A short read, a negative length
 * or a length past the end of the data makes the method return an empty dictionary instead of a
 * partial one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ElraRo
{
    public static class CommandUnarchiver
    {
        public static Dictionary<string, object> unarchiveCommand(byte[] data)
        {
            Dictionary<string, object> command = new Dictionary<string, object>();
            MemoryStream stream = new MemoryStream(data);

            long dataLength = stream.Length;

            int scanedLength = 0;

            // dataLength counts bytes not yet covered by outer records. A 34-byte frame with one
            // record of length 30 drops to 34-(4+30)=0 after one pass, ending the loop; empty
            // input returns an empty dictionary at once.
            while (dataLength != 0)
            {
                byte[] lengthData = new byte[4];
                if (stream.Read(lengthData, 0, 4) != 4)
                    return new Dictionary<string, object>();
                // Lengths are stored big-endian, so they are flipped on little-endian hosts before
                // conversion.
                if(BitConverter.IsLittleEndian)
                    lengthData = lengthData.Reverse().ToArray();

                int length = BitConverter.ToInt32(lengthData, 0);

                if (length < 0 || length > stream.Length - stream.Position)
                    return new Dictionary<string, object>();

                // Records over 10 MB are refused as not belonging to this protocol.
                if (length > 10 * 1024 * 1024) // not protocol. 10MB less.
                    return new Dictionary<string, object>();

                scanedLength += 4;
                dataLength -= 4+ length;

                string key = "";
                byte[] valueData = null;

                {
                    // Reads the key as a length-prefixed UTF-8 string.
                    byte[] lengthData2 = new byte[4];
                    if (stream.Read(lengthData2, 0, 4) != 4)
                        return new Dictionary<string, object>();
                    if (BitConverter.IsLittleEndian)
                        lengthData2 = lengthData2.Reverse().ToArray();

                    int length2 = BitConverter.ToInt32(lengthData2, 0);
                    scanedLength += 4;

                    if (length2 < 0 || length2 > stream.Length - stream.Position)
                        return new Dictionary<string, object>();

                    byte[] keyData = new byte[length2];
                    stream.Read(keyData, 0, length2);

                    key = Encoding.UTF8.GetString(keyData, 0, keyData.Length);
                    scanedLength += length2;
                }

                {
                    // Reads the value bytes with the same bounds check as the key.
                    byte[] lengthData2 = new byte[4];
                    if (stream.Read(lengthData2, 0, 4) != 4)
                        return new Dictionary<string, object>();
                    if (BitConverter.IsLittleEndian)
                        lengthData2 = lengthData2.Reverse().ToArray();

                    int length2 = BitConverter.ToInt32(lengthData2, 0);
                    scanedLength += 4;

                    if (length2 < 0 || length2 > stream.Length - stream.Position)
                        return new Dictionary<string, object>();

                    valueData = new byte[length2];
                    stream.Read(valueData, 0, length2);

                    scanedLength += length2;
                }

                // Json.NET turns nested JSON objects and arrays into its own token types and
                // numbers into long or double, so callers see those types rather than what was
                // archived.
                if (key == "JSON")
                {
                    string jsonData = Encoding.UTF8.GetString(valueData, 0, valueData.Length);
                    Dictionary<string, object> dic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData);

                    if (dic != null)
                    {
                        foreach (var d in dic)
                        {
                            // Add, unlike the indexer used for binary values, throws if the key is
                            // already present.
                            command.Add(d.Key, d.Value);
                        }
                    }
                }
                else
                {
                    // A later binary record with the same key replaces an earlier one.
                    command[key] = valueData;
                }
            }

            return command;
        }
    }
}
