namespace ObneVel
{
    public static partial class NabIO
    {
        #region Structs
        private readonly partial struct CharSetAndCode
        {
            /// <summary>
            /// The code is copied out of the bytes at once, so later changes to the array (the DRCS
            /// loop counts it up in place) do not reach the key. One byte is the code itself; two
            /// bytes are packed high byte first, so 0x7C,0x21 becomes 0x7C21.
            /// </summary>
            public CharSetAndCode(CharSet charSet, byte[] code)
            {
                CharSet = charSet;
                Code = code.Length >= 2 ? (ushort)(code[0] << 8 | code[1]) : code[0];
            }
        }
        #endregion
    }
}
