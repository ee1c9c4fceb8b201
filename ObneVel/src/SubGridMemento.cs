/*
 * Converts a sub-grid memento into the memento of another grid kind, carrying over its Data and
 * resetting the cursor and scroll position of the new memento. ToSubGridMemento hands back the
 * instance itself. The sign and guide-media conversions first make sure their target list in Data
 * holds at least one line. Each conversion catches any exception, reports it through ErrMsg.Show
 * with the executing assembly and current method, and returns null instead.
 */
using System;
using ZaltaLix;
using SyveRex;
using SeldaVex;
using System.Reflection;

namespace ObneVel
{
    /// <summary>
    /// Gridのメメントクラス
    /// </summary>
    public class SubGridMemento : GridMemento
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SubGridMemento()
            : base()
        {
            // 処理なし
        }

        #region GridSub
        /// <summary>
        /// SubGridMementoでキャスト
        /// </summary>
        /// <returns>キャスト結果</returns>
        public override SubGridMemento ToSubGridMemento()
        {
            try
            {
                // No new object is made; the caller receives this same memento.
                return this;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                // Null tells the caller the conversion failed; the error has already been shown by
                // then.
                return null;
            }
        }
        #endregion

        #region GridGuide
        /// <summary>
        /// GuideGridMementoでキャスト
        /// </summary>
        /// <returns>キャスト結果</returns>
        public override GuideGridMemento ToGuideGridMemento()
        {
            try
            {
                // Unlike the sign and guide-media conversions, no list in Data is checked or
                // filled before it is handed over, and the column starts at 3 rather than 2.
                return new GuideGridMemento() { Data = this.Data, ColumnIndex = 3, RowIndex = 0, FirstDisplayedScrollingRowIndex = 0 };
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region GridSign
        /// <summary>
        /// SignGridMementoでキャスト
        /// </summary>
        /// <returns>キャスト結果</returns>
        public override SignGridMemento ToSignGridMemento()
        {
            try
            {
                SignGridMemento v = new SignGridMemento();
                // An empty SignData list gets one new SignLineData before Data is handed over, so
                // the sign memento never receives an empty list; a list that already has lines is
                // left as it is.
                ZentalioData d = this.Data;

                // Signデータがない場合
                if (d.SignData.Count <= 0)
                {
                    // SignLineを追加
                    d.SignData.Add(new SignLineData());
                }

                v.Data = d;
                v.ColumnIndex = 2;
                v.RowIndex = 0;
                v.FirstDisplayedScrollingRowIndex = 0;
                return v;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region GridGuideMedia
        /// <summary>
        /// GuideMediaGridMementoでキャスト
        /// </summary>
        /// <returns>キャスト結果</returns>
        public override GuideMediaGridMemento ToGuideMediaGridMemento()
        {
            try
            {
                GuideMediaGridMemento t = new GuideMediaGridMemento();
                // Same pattern as the sign conversion: an empty GuideMediaData list gets one
                // GuideMediaLineData, then the column is set to 2 and both row indexes to 0.
                ZentalioData xd = this.Data;

                // GuideMediaデータがない場合
                if (xd.GuideMediaData.Count <= 0)
                {
                    // GuideMediaLineを追加
                    xd.GuideMediaData.Add(new GuideMediaLineData());
                }

                t.Data = xd;
                t.ColumnIndex = 2;
                t.RowIndex = 0;
                t.FirstDisplayedScrollingRowIndex = 0;
                return t;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion
    }
}
