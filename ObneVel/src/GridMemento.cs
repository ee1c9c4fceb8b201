/*
 * Abstract memento of a table's state: a ZentalioData stored as XML text, the current column and
 * row index, and the first row shown in the scroll view. The Data setter serializes the object to
 * text with XmlSerializer, and the getter deserializes that text again. Each read therefore
 * returns a new object, and later changes to the original or to a returned object never reach the
 * stored text. Subclasses supply the conversions to the subtitle, guide, sign and guide-media
 * memento types. The constructor stores an empty ZentalioData, and the three indexes start at 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace ObneVel
{
    /// <summary>
    /// テーブルの状態の記憶です
    /// </summary>
    public abstract class GridMemento : IDataMemento
    {
        /// <summary>
        /// XML形式で保持するデータ
        /// </summary>
        protected string xmlData;

        /// <summary>
        /// 列の添字
        /// </summary>
        protected int columnIndex;

        /// <summary>
        /// 行の添字
        /// </summary>
        protected int rowIndex;

        /// <summary>
        /// 最初に表示される行の添字
        /// </summary>
        protected int firstDisplayedScrollingRowIndex;

        /// <summary>
        /// 字幕テーブルの記憶に変換します
        /// </summary>
        public abstract SubGridMemento ToSubGridMemento();

        /// <summary>
        /// ガイドテーブルの記憶に変換します
        /// </summary>
        public abstract GuideGridMemento ToGuideGridMemento();

        /// <summary>
        /// シグ準備テーブルの記憶に変換します
        /// </summary>
        public abstract SignGridMemento ToSignGridMemento();

        /// <summary>
        /// ガイドメディアテーブルの記憶に変換します
        /// </summary>
        public abstract GuideMediaGridMemento ToGuideMediaGridMemento();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GridMemento()
        {
            // A fresh memento starts from an empty ZentalioData, so Data never deserializes a null
            // string.
            try
            {
                Data = new ZentalioData();
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// データ
        /// </summary>
        public ZentalioData Data
        {
            get
            {
                try
                {
                    // The stored text goes into a memory stream through a StreamWriter with its
                    // default UTF-8 encoding. Flush moves the buffered characters into the stream
                    // before it is rewound to position 0 for the serializer.
                    MemoryStream stream = new MemoryStream();
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(xmlData);
                    writer.Flush();
                    stream.Position = 0L;
                    // The serializer reads the text written by the setter. ZentalioData must stay
                    // XML-serializable, with public members and a parameterless constructor, for
                    // the round trip to work.
                    XmlSerializer serializer = new XmlSerializer(typeof(ZentalioData));
                    ZentalioData result = (ZentalioData)serializer.Deserialize(stream);
                    writer.Close();
                    stream.Close();
                    return result;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    // On any failure, including XML that cannot be read back, the error is shown
                    // and null is returned, so callers of Data must handle null.
                    return null;
                }
            }
            set
            {
                try
                {
                    // The serializer writes into the stream, which is then rewound so the reader
                    // takes the whole XML text from the start.
                    MemoryStream stream = new MemoryStream();
                    XmlSerializer serializer = new XmlSerializer(typeof(ZentalioData));
                    serializer.Serialize(stream, value);
                    stream.Position = 0L;
                    StreamReader reader = new StreamReader(stream);
                    xmlData = reader.ReadToEnd();
                    reader.Close();
                    stream.Close();
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// 列の添字
        /// </summary>
        public int ColumnIndex
        {
            get
            {
                try
                {
                    // The index properties store values exactly as given, with no range check, so
                    // a negative or out-of-range index is kept unchanged.
                    return columnIndex;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
            set
            {
                try
                {
                    columnIndex = value;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// 行の添字
        /// </summary>
        public int RowIndex
        {
            get
            {
                try
                {
                    return rowIndex;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
            set
            {
                try
                {
                    rowIndex = value;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// 最初に表示される行の添字
        /// </summary>
        public int FirstDisplayedScrollingRowIndex
        {
            get
            {
                try
                {
                    return firstDisplayedScrollingRowIndex;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
            set
            {
                try
                {
                    firstDisplayedScrollingRowIndex = value;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
    }
}
