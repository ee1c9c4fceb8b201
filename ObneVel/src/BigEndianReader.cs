using System.IO;

namespace ObneVel
{
    /// <summary>
    /// 数値を上位バイトから順に読み取る BinaryReader です
    /// </summary>
    internal class BigEndianReader : BinaryReader
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="input">入力ストリーム</param>
        public BigEndianReader(Stream input)
            : base(input)
        {
        }

        /// <summary>
        /// 2バイトの符号付き整数を上位バイトから読み取ります。0x01,0x10 は 0x0110 になります。
        /// </summary>
        public override short ReadInt16()
        {
            byte[] bytes = ReadExactly(sizeof(short));
            return (short)(bytes[0] << 8 | bytes[1]);
        }

        /// <summary>
        /// 4バイトの符号付き整数を上位バイトから読み取ります。
        /// </summary>
        public override int ReadInt32()
        {
            byte[] bytes = ReadExactly(sizeof(int));
            return bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
        }

        /// <summary>
        /// ストリームの終わりで足りなければ、BinaryReader と同じく EndOfStreamException にします。
        /// </summary>
        private byte[] ReadExactly(int count)
        {
            byte[] bytes = ReadBytes(count);
            if (bytes.Length < count)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }
    }
}
