/*
 * Ties one DataGridView to an undo history of ZentalioData snapshots and carries out the grid
 * edits that the concrete grid managers share: timing keystrokes, trimming, cut, copy, paste,
 * delete, backspace, time shifts, and scrolling to a row. Subclasses supply the cell-to-data
 * mapping (GetCellData/SetCellData), row insertion and deletion, painting, position lookup and the
 * memento hooks. The shared methods write through SetCellData, then call AddMemento so the whole
 * action becomes one undo step, and then restore the cursor or the selection. The data field is
 * the shared working state: the constructor takes it from the current snapshot, and Undo and Redo
 * replace it with the Data of the snapshot they move to. Apart from the empty Dispose, each method
 * with a body reports exceptions through ErrMsg.Show and returns normally, or returns a fallback
 * value, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SyveRex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    /// <summary>
    /// データグリッドの編集操作を管理するインタフェースクラスです。
    /// </summary>
    public abstract class GridEditManager : IDisposable
    {
        /// <summary>
        /// <see cref="ZentalioData"/>の編集メモリー管理クラスのインスタンスです。
        /// </summary>
        protected Mementoes<IDataMemento> mementoes;
        /// <summary>
        /// 編集操作インタフェースクラスのインスタンスです。
        /// </summary>
        protected Editor editor;
        /// <summary>
        /// 各種データ管理クラスのインスタンスです。
        /// </summary>
        protected DataManager dataManager;
        /// <summary>
        /// <see cref="ZentalioData"/>のインスタンスです。
        /// </summary>
        protected ZentalioData data;
        /// <summary>
        /// 操作対象のデータグリッドです。
        /// </summary>
        protected DataGridView grid;
        /// <summary>
        /// 操作対象のデータグリッドの行IDを扱う「ID」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn idColumn;
        /// <summary>
        /// 操作対象のデータグリッドのタイトルを扱う「タイトル」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn titleColumn;
        /// <summary>
        /// 操作対象のデータグリッドの開始時刻を扱う「開時」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn startColumn;
        /// <summary>
        /// 操作対象のデータグリッドの終了時刻を扱う「終時」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn endColumn;
        /// <summary>
        /// 操作対象のデータグリッドの表示時間を扱う「表時」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn durationColumn;
        /// <summary>
        /// 操作対象のデータグリッドの一秒あたりの文字数を扱う「長/秒」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn lengthPerSecColumn;
        /// <summary>
        /// 操作対象のデータグリッドのテキストを扱う「テキスト」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn textColumn;
        /// <summary>
        /// 操作対象のデータグリッドのコメントを扱う「当該文」のデータグリッドビューテキストボックスです。
        /// </summary>
        protected DataGridViewTextBoxColumn commentColumn;
        /// <summary>
        /// 操作対象のデータグリッドでのデフォルトのセル色です。
        /// </summary>
        protected Color defaultCellColor;
        /// <summary>
        /// 操作対象のデータグリッドで編集中のセル色です。
        /// </summary>
        protected Color currentCellColor;
        /// <summary>
        /// 操作対象のデータグリッドでエラー状態が含まれるセル色です。
        /// </summary>
        protected Color errorCellColor;
        /// <summary>
        /// 開始時刻を打鍵時刻より前にずらすことを有効にするかです。
        /// </summary>
        protected bool isMoveUpEnabled;
        /// <summary>
        /// 開始時刻を打鍵時刻の何秒何フレーム前かを表現する時間値です。
        /// </summary>
        protected SecondsAndFrames moveUpSpan;
        /// <summary>
        /// 自動挿入時の時間間隔です。
        /// </summary>
        protected SecondsAndFrames autoInsertInterval;
        /// <summary>
        /// [Backspace]キー等の押下で打鍵タイミング再現時に開始時刻を打鍵時刻の何時間何分何秒何フレーム前かを表現する時間値です。
        /// </summary>
        protected TimeSpan backspaceSpan;
        /// <summary>
        /// 字幕データのページ間の最小時間です。
        /// </summary>
        protected SecondsAndFrames minPageInterval;
        /// <summary>
        /// 字幕データのページ間で最小時間での間隔を認めるかです。
        /// </summary>
        protected bool allowZeroInPageInterval;
        /// <summary>
        /// 字幕データの最小表示時間です。
        /// </summary>
        protected SecondsAndFrames minDuration;
        /// <summary>
        /// 字幕データの最大表示時間です。
        /// </summary>
        protected SecondsAndFrames maxDuration;
        /// <summary>
        /// 字幕データの最大表示時間での制限を有効にするかです。
        /// </summary>
        protected bool isEnabledMaxDuration;
        /// <summary>
        /// 字幕データの１秒あたりの最大文字数です。
        /// </summary>
        protected double maxLengthPerSec;
        /// <summary>
        /// 字幕データの１行あたりの最大の長さです。
        /// </summary>
        protected float maxLengthALine;
        /// <summary>
        /// 字幕データの１行あたりの最大の縦方向の長さです。
        /// </summary>
        protected float maxLengthAVerticalLine;
        /// <summary>
        /// 字幕データの字種ごとの表示幅の辞書です。
        /// </summary>
        protected Dictionary<string, float> lengthDictionary;
        /// <summary>
        /// 字幕データのページ毎の最大行数です。
        /// </summary>
        protected int maxLinesCountAPage;

        /// <summary>
        /// <see cref="ZentalioData"/>の編集メモリー管理クラスのインスタンスを初期化します。
        /// </summary>
        public abstract void InitializeMementoes();
        /// <summary>
        /// <see cref="ZentalioData"/>を新しい編集メモリーに追加します。
        /// </summary>
        public abstract void AddMemento();
        /// <summary>
        /// 最新の編集メモリーに<see cref="ZentalioData"/>を上書きします。
        /// </summary>
        public abstract void UpdateMemento();
        /// <summary>
        /// <see cref="ZentalioData"/>を一時編集データに反映させて、操作対象のデータグリッドを表示更新させます。
        /// </summary>
        public abstract void ReflectMementoToControls();

        /// <summary>
        /// 指定した列と行の位置に格納されているデータを取得します。
        /// </summary>
        /// <param name="column">取得するデータの位置の列です。</param>
        /// <param name="rowIndex">取得するデータの位置の行です。</param>
        /// <returns>指定した列と行の位置に格納されているデータです。</returns>
        public abstract object GetCellData(DataGridViewColumn column, int rowIndex);
        /// <summary>
        /// 与えたデータを指定した列と行の位置に格納します。
        /// </summary>
        /// <param name="column">格納するデータの位置の列です。</param>
        /// <param name="rowIndex">格納するデータの位置の行です。</param>
        /// <param name="value">格納するデータです。</param>
        public abstract void SetCellData(DataGridViewColumn column, int rowIndex, object value);

        /// <summary>
        /// データグリッドに空の行を追加します。
        /// </summary>
        public abstract void AddEmptyRow();
        /// <summary>
        /// データグリッドから選択されている行と、行間の区分に設定されている全ての項目を削除します。
        /// </summary>
        public abstract void DeleteRow();
        /// <summary>
        /// 編集データのタイトルの行への移動をします。。
        /// </summary>
        /// <param name="title">移動するタイトルです。</param>
        public abstract void ChangeTitleRow(int title);

        /// <summary>
        /// 現在あるセルに対して、表示されることが適切なセルの色を設定します。
        /// </summary>
        /// <param name="title">タイトルです。</param>
        /// <param name="currentPosition">現在の再生位置です。</param>
        /// <param name="shiftSpan">字幕および編集データの時間軸をその時間ずらします。</param>
        /// <param name="length">最後のタイムコードの時間時間長です。</param>
        public abstract void PaintCells(int title, PlayTime currentPosition, TimeSpan shiftSpan, TimeSpan length);
        /// <summary>
        /// 指定のタイトルとタイミングに当てはまる行の番号を返します。
        /// </summary>
        /// <param name="title">確認するタイトルです。</param>
        /// <param name="position">確認するタイミングです。</param>
        /// <returns>指定のタイトルとタイミングに当てはまる場合の行の番号、何も見つからない場合は-1です。</returns>
        public abstract int PositionToRowIndex(int title, PlayTime position);

        //Initial
        /// <summary> 
        /// 初期化
        /// </summary> 
        /// <param name="_mementoes">グリッドの編集メモリー管理クラスのインスタンスです。</param>
        /// <param name="_editor">編集操作インタフェースクラスのインスタンスです。</param>
        /// <param name="_dataManager">各種データ管理クラスのインスタンスです。</param>
        /// <param name="_grid">操作対象のデータグリッドです。</param>
        /// <param name="_idColumn">操作対象のデータグリッドの行IDを扱う「ID」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_titleColumn">操作対象のデータグリッドのタイトルを扱う「タイトル」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_startColumn">操作対象のデータグリッドの開始時刻を扱う「開時」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_endColumn">操作対象のデータグリッドの終了時刻を扱う「終時」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_durationColumn">操作対象のデータグリッドの表示時間を扱う「表時」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_lengthPerSecColumn">操作対象のデータグリッドの一秒あたりの文字数を扱う「長/秒」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_textColumn">操作対象のデータグリッドのテキストを扱う「テキスト」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_commentColumn">操作対象のデータグリッドのコメントを扱う「当該文」のデータグリッドビューテキストボックスです。</param>
        /// <param name="_backspaceSpan">[Backspace]キー等の押下で打鍵タイミング再現時に開始時刻を打鍵時刻の何時間何分何秒何フレーム前かを表現する時間値です。</param>
        /// <param name="_defaultCellColor">操作対象のデータグリッドでのデフォルトのセル色です。</param>
        /// <param name="_currentCellColor">操作対象のデータグリッドで編集中のセル色です。</param>
        /// <param name="_errorCellColor">操作対象のデータグリッドでエラー状態が含まれるセル色です。</param>
        /// <param name="_isMoveUpEnabled">開始時刻を打鍵時刻より前にずらすことを有効にするかです。</param>
        /// <param name="_moveUpSpan">開始時刻を打鍵時刻の何秒何フレーム前かを表現する時間値です。</param>
        /// <param name="_autoInsertInterval">自動挿入時の時間間隔です。</param>
        /// <param name="_minPageInterval">字幕データのページ間の最小時間です。</param>
        /// <param name="_allowZeroInPageInterval">字幕データのページ間で最小時間での間隔を認めるかです。</param>
        /// <param name="_minDuration">字幕データの最小表示時間です。</param>
        /// <param name="_maxDuration">字幕データの最大表示時間です。</param>
        /// <param name="_isEnabledMaxDuration">字幕データの最大表示時間での制限を有効にするかです。</param>
        /// <param name="_maxLengthPerSec">字幕データの１秒あたりの最大文字数です。</param>
        /// <param name="_maxLengthALine">字幕データの１行あたりの最大の長さです。</param>
        /// <param name="_maxLengthAVerticalLine">字幕データの１行あたりの最大の縦方向の長さです。</param>
        /// <param name="_lengthDictionary">字幕データの字種ごとの表示幅の辞書です。</param>
        /// <param name="_maxLinesCountAPage">字幕データのページ毎の最大行数です。</param>
        public GridEditManager(Mementoes<IDataMemento> _mementoes,
                               Editor _editor, DataManager _dataManager,
                               DataGridView _grid,
                               DataGridViewTextBoxColumn _idColumn, DataGridViewTextBoxColumn _titleColumn,
                               DataGridViewTextBoxColumn _startColumn, DataGridViewTextBoxColumn _endColumn,
                               DataGridViewTextBoxColumn _durationColumn, DataGridViewTextBoxColumn _lengthPerSecColumn,
                               DataGridViewTextBoxColumn _textColumn, DataGridViewTextBoxColumn _commentColumn,
                               TimeSpan _backspaceSpan, Color _defaultCellColor, Color _currentCellColor, Color _errorCellColor,
                               bool _isMoveUpEnabled, SecondsAndFrames _moveUpSpan,
                               SecondsAndFrames _autoInsertInterval,
                               SecondsAndFrames _minPageInterval, bool _allowZeroInPageInterval,
                               SecondsAndFrames _minDuration, SecondsAndFrames _maxDuration, bool _isEnabledMaxDuration,
                               double _maxLengthPerSec, float _maxLengthALine, float _maxLengthAVerticalLine,
                               Dictionary<string, float> _lengthDictionary, int _maxLinesCountAPage)
        {
            // The constructor only stores what it is given; nothing is validated. If an exception
            // occurs, it is reported and the object is still returned, with the fields assigned
            // before the failure set and the rest left at their defaults.
            try
            {
                this.mementoes = _mementoes;
                this.editor = _editor;
                this.dataManager = _dataManager;
                this.grid = _grid;
                this.idColumn = _idColumn;
                this.titleColumn = _titleColumn;
                this.startColumn = _startColumn;
                this.endColumn = _endColumn;
                this.durationColumn = _durationColumn;
                this.lengthPerSecColumn = _lengthPerSecColumn;
                this.textColumn = _textColumn;
                this.commentColumn = _commentColumn;
                this.backspaceSpan = _backspaceSpan;
                this.defaultCellColor = _defaultCellColor;
                this.currentCellColor = _currentCellColor;
                this.errorCellColor = _errorCellColor;
                this.isMoveUpEnabled = _isMoveUpEnabled;
                this.moveUpSpan = _moveUpSpan;
                this.autoInsertInterval = _autoInsertInterval;
                this.minPageInterval = _minPageInterval;
                this.allowZeroInPageInterval = _allowZeroInPageInterval;
                this.minDuration = _minDuration;
                this.maxDuration = _maxDuration;
                this.isEnabledMaxDuration = _isEnabledMaxDuration;
                this.maxLengthPerSec = _maxLengthPerSec;
                this.maxLengthALine = _maxLengthALine;
                this.maxLengthAVerticalLine = _maxLengthAVerticalLine;
                this.lengthDictionary = _lengthDictionary;
                this.maxLinesCountAPage = _maxLinesCountAPage;
                // The working data starts as the Data of whichever snapshot is current, so the
                // history has to be initialized before a manager is built. Every later edit in
                // this class goes through this field until Undo or Redo swaps it.
                this.data = _mementoes.GetCurrentMemento().Data;
            }
            catch (Exception ex)
            {
                // ErrMsg.Show receives the exception, the executing assembly and the current
                // method so the report can name where it happened. Construction then completes
                // normally.
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// 編集グリッド用の編集メモリーを返します。
        /// </summary>
        public Mementoes<IDataMemento> GetSubGridMementoes()
        {
            // Builds a second history of the same length by converting each snapshot with
            // ToSubGridMemento. The order is kept and the current position is copied, so the new
            // history undoes and redoes exactly as far as this one does.
            try
            {
                // A fresh container is filled entry by entry. The original history is only read,
                // and each of its snapshots is passed through the conversion method.
                Mementoes<IDataMemento> _mementoes = new Mementoes<IDataMemento>();
                for (int i = 0; i < mementoes.Count; i++)
                {
                    IDataMemento memento = mementoes.GetMemento(i).ToSubGridMemento();
                    // Only the first snapshot (i == 0) goes through Initialize and the rest are
                    // appended with Add, so the converted entries keep their indices. For example,
                    // a history of three entries with CurrentIndex 1 becomes three converted
                    // entries with CurrentIndex 1, and one redo step is still available.
                    if (i <= 0) _mementoes.Initialize(memento);
                    else _mementoes.Add(memento);
                }
                // The index is copied only after every entry exists, so it refers to a converted
                // snapshot at the same position as in the source.
                _mementoes.CurrentIndex = mementoes.CurrentIndex;
                return _mementoes;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // On failure the caller gets null instead of a partial history and has to check
                // for it.
                return null;
            }
        }
        /// <summary>
        /// ガイドグリッド用の編集メモリーを返します。
        /// </summary>
        public Mementoes<IDataMemento> GetGuideGridMementoes()
        {
            try
            {
                // Same construction as the sub-grid copy, but each snapshot is converted with
                // ToGuideGridMemento.
                Mementoes<IDataMemento> _mementoes = new Mementoes<IDataMemento>();
                for (int i = 0; i < mementoes.Count; i++)
                {
                    // The conversion is applied to every entry, including ones beyond the current
                    // index, so redo steps carry over as well.
                    IDataMemento memento = mementoes.GetMemento(i).ToGuideGridMemento();
                    if (i <= 0) _mementoes.Initialize(memento);
                    else _mementoes.Add(memento);
                }
                // Keeps the guide history at the same undo position as this one.
                _mementoes.CurrentIndex = mementoes.CurrentIndex;
                return _mementoes;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // Null signals that the guide history could not be built.
                return null;
            }
        }
        /// <summary>
        /// サイングリッド用の編集メモリーを返します。
        /// </summary>
        public Mementoes<IDataMemento> GetSignGridMementoes()
        {
            try
            {
                // Same construction again, this time with ToSignGridMemento for each snapshot.
                Mementoes<IDataMemento> _mementoes = new Mementoes<IDataMemento>();
                for (int i = 0; i < mementoes.Count; i++)
                {
                    IDataMemento memento = mementoes.GetMemento(i).ToSignGridMemento();
                    // Index 0 initializes the container and later indices are appended, so the
                    // entry positions match the source.
                    if (i <= 0) _mementoes.Initialize(memento);
                    else _mementoes.Add(memento);
                }
                // The current position is mirrored so the sign grid opens at the same step in its
                // history.
                _mementoes.CurrentIndex = mementoes.CurrentIndex;
                return _mementoes;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // Null is returned when any conversion or insertion throws.
                return null;
            }
        }
        /// <summary>
        /// ガイドメディアグリッド用の編集メモリーを返します。
        /// </summary>
        public Mementoes<IDataMemento> GetGuideMediaGridMementoes()
        {
            try
            {
                // Same construction, with ToGuideMediaGridMemento converting each snapshot.
                Mementoes<IDataMemento> _mementoes = new Mementoes<IDataMemento>();
                for (int i = 0; i < mementoes.Count; i++)
                {
                    IDataMemento memento = mementoes.GetMemento(i).ToGuideMediaGridMemento();
                    // Initialize must come before Add. The test is i <= 0 and not i == 0, but both
                    // are true only for the first entry.
                    if (i <= 0) _mementoes.Initialize(memento);
                    else _mementoes.Add(memento);
                }
                // Copied last so that the index points at an entry that already exists.
                _mementoes.CurrentIndex = mementoes.CurrentIndex;
                return _mementoes;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // A failed build yields null.
                return null;
            }
        }

        /// <summary>
        /// 一時編集データを返します。
        /// </summary>
        public ZentalioData GetData()
        {
            // Returns the working data field. Undo and Redo assign a different snapshot's Data to
            // this field, so a result fetched earlier may no longer be the data being edited.
            try { return data; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // The null fallback is reached only when the try body throws.
                return null;
            }
        }

        /// <summary>
        /// 一つ前の操作をUndoします。
        /// </summary>
        public void Undo()
        {
            try
            {
                // Moves the history position one step back. The method does not test CanUndo
                // itself; the button states set at the end of this method show whether another
                // step exists.
                mementoes.Undo();

                // The cast to GridMemento is needed because that type carries the saved column,
                // row and first visible row. A snapshot of another IDataMemento type raises
                // InvalidCastException, which the catch reports.
                GridMemento memento = (GridMemento)mementoes.GetCurrentMemento();
                // The working data is replaced before the controls are refreshed, so
                // ReflectMementoToControls redraws from the restored snapshot.
                data = memento.Data;

                //表示に反映
                ReflectMementoToControls();
                // The cursor and scroll position are restored only after the refresh, so the saved
                // row and column already exist in the grid.
                grid.CurrentCell = grid[memento.ColumnIndex, memento.RowIndex];
                grid.FirstDisplayedScrollingRowIndex = memento.FirstDisplayedScrollingRowIndex;

                //１つ前の編集のメモリ情報に今回のカーソル位置等の画面操作のメモリ情報を記録する
                UpdateMemento();

                //編集準備完了
                editor.SetAssistant(data);
                // The buttons follow the new position. For example, after undoing back to the
                // first snapshot, CanUndo is false and the Undo button is turned off.
                editor.SwitchUndoButtonEnabled(mementoes.CanUndo);
                editor.SwitchRedoButtonEnabled(mementoes.CanRedo);
                // Any undo marks the document unsaved, even when it returns to the state that was
                // last saved.
                dataManager.IsSaved = false;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 一つ前のUndo操作をRedoします。
        /// </summary>
        public void Redo()
        {
            try
            {
                // Moves the history position one step forward. It mirrors Undo, and CanRedo is
                // left to the button state set below.
                mementoes.Redo();

                // The cast gives access to the cursor and scroll information saved with this
                // snapshot. A non-grid snapshot makes the cast throw, and the catch reports it.
                GridMemento memento = (GridMemento)mementoes.GetCurrentMemento();
                // As in Undo, data must be swapped before the redraw so that the controls show the
                // redone state.
                data = memento.Data;

                //表示に反映
                ReflectMementoToControls();
                // The cell and the top row are set after ReflectMementoToControls, so the indices
                // refer to the refreshed grid.
                grid.CurrentCell = grid[memento.ColumnIndex, memento.RowIndex];
                grid.FirstDisplayedScrollingRowIndex = memento.FirstDisplayedScrollingRowIndex;

                //１つ前の編集のメモリ情報に今回のカーソル位置等の画面操作のメモリ情報を記録する
                UpdateMemento();

                //編集準備完了
                editor.SetAssistant(data);
                // After a redo to the newest snapshot, CanRedo becomes false and the Redo button
                // is disabled.
                editor.SwitchUndoButtonEnabled(mementoes.CanUndo);
                editor.SwitchRedoButtonEnabled(mementoes.CanRedo);
                // The document is marked unsaved after every redo.
                dataManager.IsSaved = false;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// グリッド操作のキーの打鍵により再生開始時刻の入力操作を行う。
        /// </summary>
        /// <param name="currentTitle">記録するタイトルです。</param>
        /// <param name="currentPosition">記録する開始時刻の再生時刻位置です。</param>
        /// <param name="isPlaying">再生処理が作動中かどうかを表します。</param>
        public virtual void TakeStartTiming(int currentTitle, PlayTime currentPosition, bool isPlaying)
        {
            // The move-up adjustment applies only when it is enabled and playback is running; the
            // non-short-circuit & still evaluates both flags. With a span of 1 second and 0
            // frames, a keystroke at 10 s is recorded as 9 s, while a keystroke made during pause
            // is recorded as is. The time code, frame unit and shifted span of the data decide how
            // the frame part is counted.
            try
            {
                //再生中なら
                //開始時刻を打鍵時刻の何秒何フレーム前かを表現する時間値だけ前にずらす
                if (isMoveUpEnabled & isPlaying) currentPosition = currentPosition.AddSecondsAndFrames(-moveUpSpan.Seconds, -moveUpSpan.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan);

                //ソフトウェアのジョグ操作スタートの挙動として以下を行う
                DataGridViewColumn column;
                // The column and row chosen below decide where the start time and the title are
                // written.
                int rowIndex;
                //列位置がEnd列なら
                if (grid.CurrentCell.ColumnIndex == endColumn.Index)
                {
                    //現在のEnd列に打鍵時刻-所定時間値を記録する
                    //そして、現在行が最終行なら行追加した後に、Starトの現在行+1にカーソルを移動し、最終行でなければ無条件でStart列の次の行に今回の開始時刻を記録する
                    column = endColumn;
                    // In the End column branch, the same keystroke closes the current row and
                    // opens the next one.
                    rowIndex = grid.CurrentCell.RowIndex;
                    // The current row's end is set to the keystroke time minus the auto-insert
                    // interval. For example, a key at 12.0 s with a 0.5 s interval writes an end
                    // of 11.5 s, and the next row's start becomes 12.0 s, which leaves a gap
                    // between the two entries.
                    PlayTime time = currentPosition.AddSecondsAndFrames(-autoInsertInterval.Seconds, -autoInsertInterval.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan);
                    SetCellData(column, rowIndex, time);
                    // When the cursor is on the last row, an empty row is appended first. Without
                    // it, writing to and moving the cursor to rowIndex + 1 below would address a
                    // row that does not exist.
                    if (grid.CurrentCell.RowIndex >= grid.RowCount - 1) AddEmptyRow();
                    column = startColumn;
                    // The target row is taken from the current cell after AddEmptyRow has run, one
                    // row below it.
                    rowIndex = grid.CurrentCell.RowIndex + 1;
                }
                //そうでないなら、現在のStart列に打鍵時刻を記録する
                else
                {
                    column = startColumn;
                    // In any column other than End, the start time goes into the current row
                    // without adding rows.
                    rowIndex = grid.CurrentCell.RowIndex;
                }

                // The start time and the title are written to the same row, so each row records
                // which title its times belong to. The title is passed as an int here.
                SetCellData(column, rowIndex, currentPosition);
                SetCellData(titleColumn, rowIndex, currentTitle);
                // The snapshot is taken once, after all writes, so a single keystroke, including
                // the automatic end time and the row insertion, is a single undo step.
                AddMemento();
                // Leaving the cursor in the End column of the row just started lets the next end
                // keystroke, or another start keystroke through the End column branch above, close
                // that row.
                grid.CurrentCell = grid[endColumn.Index, rowIndex];
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// グリッド操作のキーの打鍵により再生終了時刻の入力操作を行う。
        /// </summary>
        /// <param name="currentPosition">記録する終了時刻の再生時刻位置です。</param>
        public virtual void TakeEndTiming(PlayTime currentPosition)
        {
            try
            {
                //ソフトウェアのジョグ操作エンドの挙動として以下を行う
                //現在のEnd列を打鍵時刻を記録して、そして、現在行が最終行なら行追加し、
                //次の行のStart列にカーソルを移動する
                DataGridViewColumn column = endColumn;
                // The end time is written exactly as given: neither the move-up span nor the
                // auto-insert interval is applied to end keystrokes.
                int rowIndex = grid.CurrentCell.RowIndex;
                SetCellData(column, rowIndex, currentPosition);
                // As in TakeStartTiming, a row is appended when the cursor is on the last row, so
                // rowIndex + 1 exists before the cursor moves there.
                if (rowIndex >= grid.RowCount - 1) AddEmptyRow();
                // The history entry is added before the cursor moves on, so it covers the end time
                // together with any appended row.
                AddMemento();
                // The cursor moves to the Start column of the next row, ready for the next start
                // keystroke.
                grid.CurrentCell = grid[startColumn.Index, rowIndex + 1];
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 選択されているセルの開始時刻と終了時刻を、前あるいは後ろに指定したタイムコードで指定した時間値だけずらします。
        /// </summary>
        /// <param name="isForward">トリム操作で時間の前後シフトでその方向は前進なのか後退なのかです。</param>
        /// <param name="isDeca">トリム操作で時間の前後シフトでその時間値は、タイムコード最小値の十倍なのかです。</param>
        /// <param name="withNext">トリム操作で時間の序列が続くセルがある時にそれにも同時に作用するのかです。</param>
        public virtual void TrimTiming(bool isForward, bool isDeca, bool withNext)
        {
            // Shifts every non-empty Start or End cell in the selection by one step of the current
            // time code. Optionally, the neighbouring time that touches the shifted time is moved
            // by the same amount, so a gap stays the same. All changes are then recorded as one
            // undo step.
            try
            {
                //トリム処理対象の選択セル群を取得する
                DataGridViewSelectedCellCollection cells = grid.SelectedCells; 
                
                //トリム処理対象のセル群の座標を保持して、最後にセル色と選択状態を復元するリストを作っておく
                List<Point> Points = new List<Point>();

                //トリム処理の行われた有無を値に持ち、トリム処理の後記録する為した場合に記録する
                bool isWroteMemento = false;

                //まず、指定の前後方向と桁数からタイムコードで指定した時間値を決める
                TimeSpan trimSpan;
                // The step is counted first in frames or tenths: it starts at one, is negated for
                // a backward trim and multiplied by ten for the deca variant. A backward deca trim
                // therefore starts from -10.
                double unit = 1;
                // A negative unit makes every time shift below move toward the start.
                if (isForward == false) unit *= -1;
                // The factor of ten applies after the sign, so the result is +10 or -10.
                if (isDeca == true) unit *= 10;
                // In DeciSeconds mode one step is unit/10 seconds: 0.1 s, or 1 s when isDeca is
                // set. Every other branch divides by a frame rate instead.
                if (data.TimeCode == TimeCode.DeciSeconds) trimSpan = new TimeSpan(unit / 10);
                else if (data.TimeCode == TimeCode.NonDropFrames23_976)
                {
                    // At 23.976 the frame unit decides how many frames one step spans: 8, 12 or
                    // 24. HalfSecond gives 12/23.976 ≈ 0.5005 s. Any other FrameUnit value leaves
                    // the unit unchanged, so one step is a single frame of 1/23.976 s.
                    switch (data.FrameUnit)
                    {
                        case FrameUnit.OneThirdSecond:
                            unit *= 8;
                            break;
                        case FrameUnit.HalfSecond:
                            unit *= 12;
                            break;
                        case FrameUnit.Second:
                            unit *= 24;
                            break;
                    }
                    // Each NonDropFrames23_976 and NonDropFrames24_0 step is a fraction of a second: with
                    // FrameUnit.OneThirdSecond a single step is 8/23.976 ≈ 0.334 s; with
                    // Second it is 24/23.976 ≈ 1.001 s. isDeca multiplies the step by
                    // ten, and isForward == false makes it negative.
                    trimSpan = new TimeSpan(unit / 23.976);
                }
                else if (data.TimeCode == TimeCode.NonDropFrames24_0)
                {
                    // At 24 fps the steps are exact: 8/24 ≈ 0.333 s, 12/24 = 0.5 s and 24/24 = 1
                    // s. A backward deca trim with Second gives -240/24 = -10 s.
                    switch (data.FrameUnit)
                    {
                        case FrameUnit.OneThirdSecond:
                            unit *= 8;
                            break;
                        case FrameUnit.HalfSecond:
                            unit *= 12;
                            break;
                        case FrameUnit.Second:
                            unit *= 24;
                            break;
                    }
                    // Dividing the frame count by the rate turns it into seconds for TimeSpan.
                    trimSpan = new TimeSpan(unit / 24);
                }
                else if (data.TimeCode == TimeCode.NonDropFrames25_0)
                {
                    // The three listed frame units fall through to the same multiplier of 25. A
                    // FrameUnit outside this list leaves the unit unchanged, which gives a single
                    // frame of 0.04 s.
                    switch (data.FrameUnit)
                    {
                        case FrameUnit.OneThirdSecond:
                        case FrameUnit.HalfSecond:
                        case FrameUnit.Second:
                            unit *= 25;
                            break;
                    }
                    // In NonDropFrames25_0 every FrameUnit uses 25, so one step is 25/25 = 1 s whatever the
                    // frame unit is.
                    trimSpan = new TimeSpan(unit / 25);
                }
                else
                {
                    // The HalfSecond case gives 15/29.97 ≈ 0.5005 s. A FrameUnit outside the three
                    // cases keeps the unit as is, so one step is one frame of about 0.0334 s.
                    switch (data.FrameUnit)
                    {
                        case FrameUnit.OneThirdSecond:
                            unit *= 10;
                            break;
                        case FrameUnit.HalfSecond:
                            unit *= 15;
                            break;
                        case FrameUnit.Second:
                            unit *= 30;
                            break;
                    }
                    // This else branch handles every TimeCode not tested above. With OneThirdSecond
                    // one step is 10/29.97 ≈ 0.334 s; with Second it is 30/29.97 ≈ 1.001
                    // s.
                    trimSpan = new TimeSpan(unit / 29.97);
                }

                //選択セル群それぞれに以下を行う
                foreach (DataGridViewCell cell in cells)
                {
                    //対象セルの列、行と座標を取得
                    DataGridViewColumn clmn = cell.OwningColumn;
                    // The row index of the selected cell is passed to GetCellData and SetCellData,
                    // which map it to the data.
                    int rowIndex = cell.RowIndex;
                    // Every selected cell is remembered, whether it holds a time or not, so that
                    // the whole selection can be selected again once the history entry has been
                    // added.
                    Points.Add(new Point(clmn.Index, rowIndex));

                    //列がStart列かEnd列であれば対象とする
                    if (clmn == startColumn || clmn == endColumn)
                    {
                        //選択セルのデータ取得
                        PlayTime time = (PlayTime)GetCellData(clmn, rowIndex);

                        //選択セルのデータが空でなければ対象とする
                        if (!time.IsEmpty())
                        {
                            //選択対象のセルに変更の直前に以下のことを行う
                            //まず、対象セルを含む対象列のデータに時間シフトを反映して上書きする
                            SetCellData(clmn, rowIndex, time + trimSpan);

                            //次に、「次もシフト」処理を行うようボタン状態となっていたら以下を行う
                            if (withNext)
                            {
                                // For a shifted start, the end time just before it moves too.
                                // Among rows whose non-empty end is at or before the start's old
                                // value (time), the latest end is found, and every row with
                                // exactly that end gets the same trimSpan. For example, with an
                                // end at 10.0 s, a selected start at 10.5 s and a step of +0.5 s,
                                // the start becomes 11.0 s and that end becomes 10.5 s. queryRows
                                // is lazy: Count, Max and the foreach each read the cells again,
                                // and each row is tested before it is changed.
                                if (clmn == startColumn)
                                {
                                    //他になされるシフト処理を敏感に反映させる為に、裏で、変更前のStart時刻データのどれかにちょうど必ず一致する場合が終了時刻の最大のものを取得して、シフトを反映させる
                                    //取得対象は、終了時刻が、変更前のStart時刻データよりもあり得る最も大きい側の値であるデータ群を取得する
                                    IEnumerable<DataGridViewRow> queryRows = grid.Rows.OfType<DataGridViewRow>().Where(row => (PlayTime)GetCellData(endColumn, row.Index) <= time && !((PlayTime)GetCellData(endColumn, row.Index)).IsEmpty());
                                    //そして、それの内に候補が無かった場合は無視して、候補がある場合にはそれから、変更前のStart時刻のデータに一番近い時間値となるデータを取り出す
                                    if (queryRows.Count() > 0)
                                    {
                                        // The comparison uses time, the value before the shift, so
                                        // the edited cell's new value does not affect which
                                        // neighbour is chosen.
                                        PlayTime prevEndTime = queryRows.Max(row => (PlayTime)GetCellData(endColumn, row.Index));
                                        // Matching on equality with the maximum moves every row
                                        // that shares that end, not just the first one.
                                        queryRows = queryRows.Where(row => (PlayTime)GetCellData(endColumn, row.Index) == prevEndTime);

                                        //最後に、変更前のStart時刻のデータに一番近い場合のデータの変更後のデータを上書きする
                                        foreach (DataGridViewRow row in queryRows)
                                        {
                                            // Each matching end is read again and shifted by the
                                            // same amount as the selected start, so the distance
                                            // between them is kept.
                                            SetCellData(endColumn, row.Index, (PlayTime)GetCellData(endColumn, row.Index) + trimSpan);
                                        }
                                    }
                                }
                                else if (clmn == endColumn)
                                {
                                    //他になされるシフト処理を敏感に反映させる為に、裏で、変更前のEnd時刻データのどれかにちょうど必ず一致する場合が開始時刻の最小のものを取得して、シフトを反映させる
                                    //取得対象は、開始時刻が、変更前のEnd時刻データ以上の候補の内の、直前のStart時刻データよりもあり得る最も大きい側の値であるデータを取得する
                                    //足りない時はデータ作成が必要なほどのシビアなジョグ操作は対象外とする
                                    IEnumerable<DataGridViewRow> queryRows = grid.Rows.OfType<DataGridViewRow>().Where(row => (PlayTime)GetCellData(startColumn, row.Index) >= time && !((PlayTime)GetCellData(startColumn, row.Index)).IsEmpty());
                                    //そして、それの内に候補が無かった場合は無視して、候補がある場合にはそれから、変更前のEnd時刻のデータに一番近い時間値となるデータを取り出す
                                    if (queryRows.Count() > 0)
                                    {
                                        // For a shifted end, the mirror case applies: among rows
                                        // whose non-empty start is at or after the end's old
                                        // value, the earliest start is taken. For example, with an
                                        // end at 20.0 s, a next start at 20.2 s and a step of -0.1
                                        // s, they become 19.9 s and 20.1 s. When no row qualifies,
                                        // only the selected end moves.
                                        PlayTime nextStartTime = queryRows.Min(row => (PlayTime)GetCellData(startColumn, row.Index));
                                        // All rows whose start equals that minimum are moved
                                        // together.
                                        queryRows = queryRows.Where(row => (PlayTime)GetCellData(startColumn, row.Index) == nextStartTime);

                                        //最後に、変更前の終了時刻のデータに一番近い場合のデータの変更後のデータを上書きする
                                        foreach (DataGridViewRow row in queryRows)
                                        {
                                            // The start is shifted by the same trimSpan, so the
                                            // gap to the edited end stays the same.
                                            SetCellData(startColumn, row.Index, (PlayTime)GetCellData(startColumn, row.Index) + trimSpan);
                                        }
                                    }
                                }
                            }
                            //対象セルの変更を行ったので、履歴記録する旨を印しておく
                            isWroteMemento = true;
                        }
                    }
                }

                //開始時刻あるいは終了時刻のいずれかで対象セルが１个以上トリム処理対象となっていて、トリム処理が行われたのなら以下を実行する
                if (isWroteMemento)
                {
                    // The history entry is added only when at least one non-empty Start or End
                    // cell changed. Selecting only text cells, or only empty time cells, leaves
                    // the history and the selection untouched.
                    AddMemento();
                    //選択されていたセル強調表示しなおす
                    for (int i = 0; i < Points.Count; i++)
                        grid[Points[i].X, Points[i].Y].Selected = true;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 選択されているセルの値を切り取る
        /// </summary>
        public void CutCellValue()
        {
            // Cut is a copy followed by a delete; the delete step adds the history entry.
            try
            {
                // Copy takes only the current cell.
                CopyCellValue();
                // Delete empties every selected cell, so with several cells selected Cut places
                // one value on the clipboard and clears all of the selected cells.
                DeleteCellValue();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 現在のセルの値をクリップボードに記録する
        /// </summary>
        public void CopyCellValue()
        {
            try
            {
                // A null cell value makes ToString throw, and the catch reports it. An empty
                // string skips the clipboard, so whatever the clipboard held before stays there.
                string value = grid.CurrentCell.Value.ToString();
                if (!string.IsNullOrEmpty(value))
                    Clipboard.SetText(value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// クリップボードの値を選択されているセルに記録する
        /// </summary>
        public virtual void PasteCellValue()
        {
            // Pastes the clipboard text into each selected cell that can take it. Time columns
            // accept only text that PlayTime.IsTimeString recognizes. Title, text and comment take
            // any text. Other columns, such as ID, duration and length per second, are skipped.
            try
            {
                //貼り付け対象の選択セル群を取得する
                DataGridViewSelectedCellCollection cells = grid.SelectedCells;

                //貼り付け対象のセル群の座標を保持して、最後にセル色と選択状態を復元するリストを作っておく
                List<Point> Points = new List<Point>();

                //貼り付け操作の行われた有無を値に持ち、貼り付け操作の後記録する為した場合に記録する
                bool isWroteMemento = false;

                //選択セル群それぞれに以下を行う
                foreach (DataGridViewCell cell in cells)
                {
                    //対象セルの列、行と座標を取得
                    DataGridViewColumn clmn = cell.OwningColumn;
                    // The row index goes straight to SetCellData, which maps it to the stored
                    // data.
                    int rowIndex = cell.RowIndex;
                    // Positions are kept for every selected cell, including the skipped ones, so
                    // the full selection can be selected again afterwards.
                    Points.Add(new Point(clmn.Index, rowIndex));

                    //クリップボードに格納されているデータを取得する
                    string value = Clipboard.GetText();

                    //貼り付け対象の列の型に合致するのなら貼り付ける
                    if (clmn == startColumn || clmn == endColumn)
                    {
                        //時刻記録文字列の場合は変更を有効にする
                        if (PlayTime.IsTimeString(value))
                        {
                            // The time string itself is handed to SetCellData, not a parsed
                            // PlayTime. Text that is not a valid time leaves the cell unchanged
                            // and does not count as a change.
                            SetCellData(clmn, rowIndex, value);
                            isWroteMemento = true;
                        }
                    }
                    else if (clmn == titleColumn || clmn == textColumn || clmn == commentColumn)
                    {
                        // Here the title column receives text, while TakeStartTiming passes an
                        // int, so SetCellData is given both forms. An empty clipboard text is
                        // written too and counts as a change.
                        SetCellData(clmn, rowIndex, value);
                        isWroteMemento = true;
                    }                    
                }

                //何かしらのセルの変更を行ったのなら、以下を実行する
                if (isWroteMemento)
                {
                    //貼り付け処理の歴史を記録する
                    AddMemento();
                    //選択されていたセル強調表示しなおす
                    for (int i = 0; i < Points.Count; i++)
                        grid[Points[i].X, Points[i].Y].Selected = true;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 選択されているセルの値を空にする
        /// </summary>
        public virtual void DeleteCellValue()
        {
            // Empties every selected cell by passing null to SetCellData, whatever its column.
            // What null means for each column is decided by SetCellData.
            try
            {
                //消去対象の選択セル群を取得する
                DataGridViewSelectedCellCollection cells = grid.SelectedCells;

                //消去対象のセル群の座標を保持して、最後にセル色と選択状態を復元するリストを作っておく
                List<Point> Points = new List<Point>();

                //選択セル群それぞれに以下を行う
                foreach (DataGridViewCell cell in cells)
                {
                    //対象セルの列、行と座標を取得
                    DataGridViewColumn clmn = cell.OwningColumn;
                    // The row index and the column are passed through unchanged, so read-only
                    // columns also receive the null.
                    int rowIndex = cell.RowIndex;
                    // Positions are saved before the cell is cleared, so they can be selected
                    // again after the history entry is added.
                    Points.Add(new Point(clmn.Index, rowIndex));
                    // Each clearing call is made separately. The history entry that follows covers
                    // all of them as one undo step.
                    SetCellData(clmn, rowIndex, null);
                }

                // Unlike paste and trim, the history entry here is added unconditionally, even
                // when the selection is empty.
                AddMemento();
                //選択されていたセルを強調表示しなおす
                for (int i = 0; i < Points.Count; i++)
                    grid[Points[i].X, Points[i].Y].Selected = true;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// [Backspace]キー等の押下で打鍵タイミング再現の操作を行います。
        /// </summary>
        /// <param name="currentPosition">ジョグ操作を行った後の再生時刻位置のポインタです。</param>
        public virtual void Backspace(ref PlayTime currentPosition)
        {
            // Backspace undoes the latest timing keystroke by searching backwards from the cursor
            // for the nearest filled cell. In a time column it also moves the playback position
            // back to just before the time it clears. Columns other than time, text and comment
            // are ignored.
            try
            {
                // The search starts at the current cell's column and row. clmn and rowIndex are
                // then stepped backwards by the loop.
                DataGridViewColumn clmn = grid.CurrentCell.OwningColumn;
                int rowIndex = grid.CurrentCell.RowIndex;

                //「開時」「終時」の列なら
                if (clmn == startColumn || clmn == endColumn)
                {
                    // Time cells are searched in reverse keystroke order: this row's End, then
                    // this row's Start, then the previous row's End, and so on. For example, with
                    // the cursor on an empty Start in row 5, an empty End in row 4 and a Start of
                    // 12 s in row 4, that start is cleared, and playback goes to 12 s minus
                    // backspaceSpan.
                    while (rowIndex >= 0)
                    {
                        //現在位置のセルにデータがあれば
                        if ((string)grid[clmn.Index, rowIndex].Value != string.Empty)
                        {
                            //一つ前の時刻にして、明示的に時間値だけ前に移動してから、グリッドを操作する
                            currentPosition = (PlayTime)GetCellData(clmn, rowIndex) - backspaceSpan;
                            // The cell is cleared only after its time has been read into
                            // currentPosition, since the new position is derived from the old
                            // value.
                            SetCellData(clmn, rowIndex, null);
                            // One history entry is added per cleared cell.
                            AddMemento();
                            // The cursor is placed on the cleared cell, so the next timing
                            // keystroke fills it again.
                            grid.CurrentCell = grid[clmn.Index, rowIndex];
                            break;
                        }
                        //そうでなければ
                        else
                        {
                            //現在位置が終了時刻列なら、開始時刻列にして行数はそのまま。開始時刻列なら終了時刻列にして行数はひとつ減らす
                            //上記でなくとも処理を継続する
                            if (clmn == endColumn) clmn = startColumn;
                            else
                            {
                                // From a Start column, the search moves up one row to that row's
                                // End. When it passes row 0 the loop ends: nothing is cleared and
                                // currentPosition keeps its value.
                                rowIndex--;
                                clmn = endColumn;
                            }
                        }
                    }
                }
                //「テキスト」か「コメント」のいずれかの列なら
                else if (clmn == textColumn || clmn == commentColumn)
                {
                    // Text and comment cells are searched only upward in the same column, with no
                    // switching between columns.
                    while (rowIndex >= 0)
                    {
                        //現在位置のセルにデータがあれば
                        if ((string)grid[clmn.Index, rowIndex].Value != string.Empty)
                        {
                            // Clearing the nearest filled text or comment cell does not change
                            // currentPosition.
                            SetCellData(clmn, rowIndex, null);
                            AddMemento();
                            // The cursor moves to the cleared cell, which can be several rows
                            // above where the search started.
                            grid.CurrentCell = grid[clmn.Index, rowIndex];
                            break;
                        }
                        //そうでなければ
                        else
                        {
                            //行数を減らしてから、処理を継続する
                            rowIndex--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }            
        }
        /// <summary>
        /// 一時編集データに与えたデータをグリッドの現在セルの位置に反映させる
        /// </summary>
        /// <param name="value">反映させるデータです。</param>
        public void ReflectCurrentCellValueToData(object value)
        {
            try
            {
                // Writes the value to the data at the current cell without adding a history entry.
                // Callers that need an undo step have to add one themselves.
                SetCellData(grid.CurrentCell.OwningColumn, grid.CurrentCell.RowIndex, value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// グリッドの現在の開始時刻セルの時刻を現在の再生時刻に取り込む処理を実行する
        /// </summary>
        /// <param name="title">記録する現在のタイトルです。</param>
        /// <param name="currentPosition">記録する現在の再生時刻位置です。</param>
        public virtual void TakeCurrentPositionToStartTime(ref int title, ref PlayTime currentPosition)
        {
            try
            {
                // The start time is parsed from the text shown in the cell using the data's time
                // code, rather than read through GetCellData. An empty start leaves both ref
                // arguments unchanged.
                PlayTime time = PlayTime.FromTimeString((string)grid[startColumn.Index, grid.CurrentCell.RowIndex].Value, data.TimeCode);
                if (!time.IsEmpty())
                {
                    // The title from GetCellData is unboxed straight to int, so a null value throws
                    // here and the catch reports it. currentPosition is assigned after this, so it
                    // is left unchanged in that case.
                    title = (int)GetCellData(titleColumn, grid.CurrentCell.RowIndex);
                    // The position is assigned only after the title has been read, so both change
                    // together or neither does.
                    currentPosition = time;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// グリッドの現在の終了時刻セルの時刻を現在の再生時刻に取り込む処理を実行する
        /// </summary>
        /// <param name="title">記録する現在のタイトルです。</param>
        /// <param name="currentPosition">記録する現在の再生時刻位置です。</param>
        public virtual void TakeCurrentPositionToEndTime(ref int title, ref PlayTime currentPosition)
        {
            try
            {
                // Same as the start version, but it parses the End column of the current row.
                PlayTime time = PlayTime.FromTimeString((string)grid[endColumn.Index, grid.CurrentCell.RowIndex].Value, data.TimeCode);
                if (!time.IsEmpty())
                {
                    // A null title makes the unboxing throw, and the catch reports it.
                    // currentPosition keeps its old value in that case.
                    title = (int)GetCellData(titleColumn, grid.CurrentCell.RowIndex);
                    // Playback position is set to the end time only when a title was obtained
                    // first.
                    currentPosition = time;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 現在の操作タイトルと再生時刻ではなく現在のグリッドの表示を現在のセル位置に変更する
        /// </summary>
        /// <param name="title">再生時刻を型送りしないタイトルです。</param>
        /// <param name="currentPosition">型送りしない再生時刻位置です。</param>
        /// <param name="moveCurrentCell">現在のセル位置の変更を伴う場合は真です。</param>
        public void ScrollToCurrentRow(int title, PlayTime currentPosition, bool moveCurrentCell)
        {
            // Scrolls so that the row covering the given title and position sits roughly in the
            // middle of the visible area, and can also move the cursor to that row's text cell. No
            // history entry is involved.
            try
            {
                //現在の位置にある或いは引き継ぐ再生時刻位置が、表示する行と被って、かつ開始時刻欄に時刻記録文字列を持つ表示可能範囲で最も後にある行を取得する
                int RowIndex = PositionToRowIndex(title, currentPosition);

                //取得した結果が無効値なら抜ける
                if (RowIndex < 0) return;

                // When the cursor is moved, it goes to the text column of the found row, whatever
                // column it was in.
                if (moveCurrentCell == true) grid.CurrentCell = grid[textColumn.Index, RowIndex];

                // y adds up pixel heights, starting with the column header and the target row
                // itself.
                int y = 0;
                y += grid.ColumnHeadersHeight;
                y += grid.Rows[RowIndex].Height;

                //現在の位置にある行から前にさかのぼって見てゆく場合の時、後ろからさかのぼって見てゆく場合の時を交互に調べて表示範囲を現在の位置にある行の前後に広げてゆく変数です。
                int n = 1;
                // Rows are added alternately above and below the target until either side runs out
                // of rows or the total height exceeds the display height.
                while (RowIndex - n >= 0 && RowIndex + n < grid.RowCount)
                {
                    y += grid.Rows[RowIndex - n].Height;
                    if (y > grid.DisplayRectangle.Height) break;
                    y += grid.Rows[RowIndex + n].Height;
                    if (y > grid.DisplayRectangle.Height) break;
                    n++;
                }
                // The last n either overflowed or ran past an edge, so one step is taken back.
                // With a 200 px display, a 20 px header and 20 px rows, y reaches 200 at n = 4 and
                // goes past it at n = 5, so n becomes 4 and the target row shows with four rows
                // above and four below. For the last row of the grid, n ends at 0 and that row
                // becomes the top row.
                n--;

                //表示したい行を表示可能範囲の続けて調べた中の最上段まで持ってきて、そこを起点に表示する
                grid.FirstDisplayedScrollingRowIndex = RowIndex - n;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// グリッドを今のセルの位置を表示する位置の調整をします。
        /// </summary>
        public void ScrollToCurrentCell()
        {
            // Centres the current cell's row using the same alternating height count as
            // ScrollToCurrentRow, without changing the cursor.
            try
            {
                //現在のセルの行の連番を取得する
                int RowIndex = grid.CurrentCell.RowIndex;

                //取得した結果が無効値なら抜ける
                if (RowIndex < 0) return;

                // The starting height is the header plus the current row.
                int y = 0;
                y += grid.ColumnHeadersHeight;
                y += grid.Rows[RowIndex].Height;

                //現在の位置にある行から前にさかのぼって見てゆく場合の時、後ろからさかのぼって見てゆく場合の時を交互に調べて表示範囲を現在の位置にある行の前後に広げてゆく変数です。
                int n = 1;
                // The loop stops as soon as a row is missing above or below. Near the top of the
                // grid, the first displayed row therefore ends at or near row 0.
                while (RowIndex - n >= 0 && RowIndex + n < grid.RowCount)
                {
                    y += grid.Rows[RowIndex - n].Height;
                    if (y > grid.DisplayRectangle.Height) break;
                    y += grid.Rows[RowIndex + n].Height;
                    if (y > grid.DisplayRectangle.Height) break;
                    n++;
                }
                // Taking one step back keeps the shown range within the rows that fit or exist.
                // The first visible row becomes RowIndex - n.
                n--;

                //表示したい行を表示可能範囲の続けて調べた中の最上段まで持ってきて、そこを起点に表示する
                grid.FirstDisplayedScrollingRowIndex = RowIndex - n;

            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// タイムコードの設定を変更を一時編集データにも反映させて、記録する
        /// </summary>
        /// <param name="delta">タイムコードの設定を変更の前後の再生時刻位置の差分です。一時編集データの全体にその時間値を足します。</param>
        /// <param name="timeCode">タイムコードです。</param>
        /// <param name="frameUnit">フレーム単位です。</param>
        public virtual void TimeCodeSetting(TimeSpan delta, TimeCode timeCode, FrameUnit frameUnit)
        {
            // Converts the whole document to a new time code. Every time in every list is offset
            // by delta; SubData and GuideData shift both start and end, while SignData,
            // GuideMediaData and bookmarks have only one time each. This runs over all lists
            // whichever grid the manager belongs to.
            try
            {
                //一時編集データの全体の再生時間にその時間値を足す
                for (int i = 0; i < data.SubData.Count; i++)
                {
                    data.SubData[i].StartTime = data.SubData[i].StartTime + delta;
                    data.SubData[i].EndTime = data.SubData[i].EndTime + delta;
                }
                for (int i = 0; i < data.GuideData.Count; i++)
                {
                    data.GuideData[i].StartTime = data.GuideData[i].StartTime + delta;
                    data.GuideData[i].EndTime = data.GuideData[i].EndTime + delta;
                }
                for (int i = 0; i < data.SignData.Count; i++)
                {
                    data.SignData[i].StartTime = data.SignData[i].StartTime + delta;
                }
                for (int i = 0; i < data.GuideMediaData.Count; i++)
                {
                    data.GuideMediaData[i].StartTime = data.GuideMediaData[i].StartTime + delta;
                }
                for (int i = 0; i < data.Bookmarks.Count; i++)
                {
                    data.Bookmarks[i].PlayTime = data.Bookmarks[i].PlayTime + delta;
                }
                // ShiftedSpan builds up the offsets. For example, two conversions with deltas of
                // +1 s and -0.5 s leave it 0.5 s larger than before.
                data.ShiftedSpan = data.ShiftedSpan + delta;

                //タイムコードを反映させる
                data.TimeCode = timeCode;
                // The new time code and frame unit have to be set before Round, so the times are
                // snapped to the new frame grid and not the old one.
                data.FrameUnit = frameUnit;
                data.Round();
                // The offsets, the new time code and the rounding are recorded as one undo step,
                // and the grid is then redrawn.
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 一時編集データ中で指定の対象のデータを指定した時間シフトを加算して、記録する
        /// </summary>
        /// <param name="shiftSpan">時間シフトです。</param>
        /// <param name="subject">対象となる範囲です。</param>
        /// <param name="includesLockedRows">ロックされた行を含む場合です。</param>
        public void TimeShift(TimeSpan shiftSpan, TimeShiftSubject subject, bool includesLockedRows)
        {
            // Unlike TimeCodeSetting, this shifts only the list that belongs to the concrete
            // manager type, and can skip locked subtitle rows.
            try
            {
                //編集対象のデータの行数です
                int rowsCount = data.SubData.Count;
                // The list is chosen by exact runtime type. Any type other than the three tested
                // here keeps the SubData count.
                if (GetType() == typeof(GuideGridEditManager)) rowsCount = data.GuideData.Count;
                else if (GetType() == typeof(SignGridEditManager)) rowsCount = data.SignData.Count;
                else if (GetType() == typeof(GuideMediaGridEditManager)) rowsCount = data.GuideMediaData.Count;

                // Every branch uses the grid row index directly as the index into the data list.
                switch (subject)
                {
                    //選択されている行分
                    case TimeShiftSubject.SelectedRows:
                        // Only whole selected rows are used; cells selected without their row are
                        // ignored.
                        foreach (DataGridViewRow row in grid.SelectedRows)
                        {
                            // The lock flag is checked only for SubData. Guide, sign and
                            // guide-media rows are shifted even when includesLockedRows is false.
                            if (GetType() == typeof(SubGridEditManager))
                            {
                                if (includesLockedRows || !data.SubData[row.Index].IsLocked)
                                {
                                    data.SubData[row.Index].StartTime = data.SubData[row.Index].StartTime + shiftSpan;
                                    data.SubData[row.Index].EndTime = data.SubData[row.Index].EndTime + shiftSpan;
                                }
                            }
                            else if (GetType() == typeof(GuideGridEditManager))
                            {
                                data.GuideData[row.Index].StartTime = data.GuideData[row.Index].StartTime + shiftSpan;
                                data.GuideData[row.Index].EndTime = data.GuideData[row.Index].EndTime + shiftSpan;
                            }
                            else if (GetType() == typeof(SignGridEditManager))
                            {
                                data.SignData[row.Index].StartTime = data.SignData[row.Index].StartTime + shiftSpan;
                            }
                            else if (GetType() == typeof(GuideMediaGridEditManager))
                            {
                                data.GuideMediaData[row.Index].StartTime = data.GuideMediaData[row.Index].StartTime + shiftSpan;
                            }
                        }
                        break;

                    //選択されている行以降分
                    case TimeShiftSubject.SelectedRowAndLater:
                        // With no selected rows, nothing is shifted, but the history entry and the
                        // redraw below still happen.
                        if (grid.SelectedRows.Count > 0)
                        {
                            // The loop starts at the lowest selected row index, whatever order the
                            // rows were selected in. For example, with rows 7 and 3 selected, rows
                            // 3 through rowsCount - 1 are shifted.
                            for (int rIndex = grid.SelectedRows.Cast<DataGridViewRow>().Min(r => r.Index); rIndex < rowsCount; rIndex++)
                            {
                                if (GetType() == typeof(SubGridEditManager))
                                {
                                    // Locked subtitle rows inside the range are skipped unless
                                    // includesLockedRows is set, and the loop carries on past
                                    // them.
                                    if (includesLockedRows || !data.SubData[rIndex].IsLocked)
                                    {
                                        data.SubData[rIndex].StartTime = data.SubData[rIndex].StartTime + shiftSpan;
                                        data.SubData[rIndex].EndTime = data.SubData[rIndex].EndTime + shiftSpan;
                                    }
                                }
                                else if (GetType() == typeof(GuideGridEditManager))
                                {
                                    data.GuideData[rIndex].StartTime = data.GuideData[rIndex].StartTime + shiftSpan;
                                    data.GuideData[rIndex].EndTime = data.GuideData[rIndex].EndTime + shiftSpan;
                                }
                                else if (GetType() == typeof(SignGridEditManager))
                                {
                                    data.SignData[rIndex].StartTime = data.SignData[rIndex].StartTime + shiftSpan;
                                }
                                else if (GetType() == typeof(GuideMediaGridEditManager))
                                {
                                    data.GuideMediaData[rIndex].StartTime = data.GuideMediaData[rIndex].StartTime + shiftSpan;
                                }
                            }
                        }
                        break;

                    //全行分
                    case TimeShiftSubject.AllRows:
                        // Every row of the chosen list is shifted, subject to the same lock rule
                        // for SubData.
                        for (int rIndex = 0; rIndex < rowsCount; rIndex++)
                        {
                            if (GetType() == typeof(SubGridEditManager))
                            {
                                if (includesLockedRows || !data.SubData[rIndex].IsLocked)
                                {
                                    data.SubData[rIndex].StartTime = data.SubData[rIndex].StartTime + shiftSpan;
                                    data.SubData[rIndex].EndTime = data.SubData[rIndex].EndTime + shiftSpan;
                                }
                            }
                            else if (GetType() == typeof(GuideGridEditManager))
                            {
                                data.GuideData[rIndex].StartTime = data.GuideData[rIndex].StartTime + shiftSpan;
                                data.GuideData[rIndex].EndTime = data.GuideData[rIndex].EndTime + shiftSpan;
                            }
                            else if (GetType() == typeof(SignGridEditManager))
                            {
                                data.SignData[rIndex].StartTime = data.SignData[rIndex].StartTime + shiftSpan;
                            }
                            else if (GetType() == typeof(GuideMediaGridEditManager))
                            {
                                data.GuideMediaData[rIndex].StartTime = data.GuideMediaData[rIndex].StartTime + shiftSpan;
                            }
                        }
                        break;
                }
                // A single history entry covers the whole shift, and it is added whether or not
                // any row moved.
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }

        }
        /// <summary>
        /// 一時編集データを開始時刻の順番にデータを並び変えて、記録する
        /// </summary>
        public void SortByStartTime()
        {
            try
            {
                // The data sorts its own rows. Adding the history entry before the redraw makes
                // the new order one undo step.
                data.SortByStartTime();
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 一時編集データの開始時刻を近接するタイムコードに丸めて、記録する
        /// </summary>
        public void Round()
        {
            try
            {
                // Snaps the data's times to the current time code, records that as one undo step,
                // and redraws.
                data.Round();
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// データグリッドビューのデフォルトのセル色を設定する
        /// </summary>
        /// <param name="value">セル色です。</param>
        public void SetDefaultCellColor(Color value)
        {
            try
            {
                // Only the field is replaced; nothing is repainted here.
                this.defaultCellColor = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// データグリッドビューの現在編集セルのセル色を設定する
        /// </summary>
        /// <param name="value">セル色です。</param>
        public void SetCurrentCellColor(Color value)
        {
            try
            {
                // The new current-cell color is stored without any repaint.
                this.currentCellColor = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// データグリッドビューのエラー状態が含まれるセルのセル色を設定する
        /// </summary>
        /// <param name="value">セル色です。</param>
        public void SetErrorCellColor(Color value)
        {
            try
            {
                // The new error color is stored without any repaint.
                this.errorCellColor = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// [Enter]キー等のジョグ操作でタイムコードを打鍵時刻の調整を行うかどうかを設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public void SetMoveUpEnabled(bool value)
        {
            try
            {
                // TakeStartTiming reads this flag on each keystroke, so a change applies to the
                // next start keystroke.
                this.isMoveUpEnabled = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// [Enter]キー等のジョグ操作で打鍵時刻を何秒何フレーム前を表現した時間値とするかを設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public void SetMoveUpSpan(SecondsAndFrames value)
        {
            try
            {
                // The new span is applied by TakeStartTiming when move-up is enabled and playback
                // is running.
                this.moveUpSpan = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// [@]キー等の打鍵により再生開始時刻の入力操作時の自動挿入時の無音時間値を設定する
        /// </summary>
        /// <param name="value">自動挿入時の無音時間値です。</param>
        public void SetAutoInsertInterval(SecondsAndFrames value)
        {
            try
            {
                // This interval is subtracted from the keystroke time when the End column branch
                // of TakeStartTiming closes a row.
                this.autoInsertInterval = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// [Backspace]キー等の押下で打鍵タイミング再現時に開始時刻を打鍵時刻の何時間何分何秒何フレーム前かを表現する時間値を設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public void SetBackspaceSpan(TimeSpan value)
        {
            try
            {
                // Backspace subtracts this span from the time it clears to set the new playback
                // position.
                this.backspaceSpan = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 直前直後のページ間の最小値を設定する
        /// </summary>
        /// <param name="interval">値です。</param>
        /// <param name="allowZero">0を許容するなら真です。</param>
        public void SetMinPageInterval(SecondsAndFrames interval, bool allowZero)
        {
            try
            {
                // The interval and the zero flag are stored together, since they describe one
                // rule.
                this.minPageInterval = interval;
                this.allowZeroInPageInterval = allowZero;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// テキスト欄の最小表示時間を設定する
        /// </summary>
        /// <param name="value">値</param>
        public void SetMinDuration(SecondsAndFrames value)
        {
            try
            {
                // Stored only; no rows are checked again here.
                minDuration = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// テキスト欄の最大表示時間を設定する
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="isEnabled">最大表示時間を設定の有効無効を表す値</param>
        public void SetMaxDuration(SecondsAndFrames value, bool isEnabled)
        {
            try
            {
                // The limit and the flag that enables it are updated together.
                maxDuration = value;
                isEnabledMaxDuration = isEnabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データの１秒あたりの最大文字数を設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public virtual void SetMaxLengthPerSec(double value)
        {
            try
            {
                // Only the field changes here.
                this.maxLengthPerSec = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データの１行あたりの最大の長さを設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public virtual void SetMaxLengthALine(float value)
        {
            try
            {
                // Only the field changes; this method is virtual.
                this.maxLengthALine = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データの１行あたりの最大の縦方向の長さを設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public virtual void SetMaxLengthAVerticalLine(float value)
        {
            try
            {
                // Only the field changes; this method is virtual.
                this.maxLengthAVerticalLine = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データの字種ごとの表示幅の辞書を設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public virtual void SetLengthDictionary(Dictionary<string, float> value)
        {
            try
            {
                // The dictionary given is stored as is, so later changes the caller makes to it
                // are visible here.
                this.lengthDictionary = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データのページ毎の最大行数を設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public virtual void SetMaxLinesCountAPage(int value)
        {
            try
            {
                // Only the field changes; this method is virtual.
                this.maxLinesCountAPage = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データの利用するフォントの具体的な設定をしたものであるかを示す値を設定し、フォント名とサイズ比を設定する
        /// </summary>
        /// <param name="useConfigFont">設定ファイルのフォント情報を使っているのなら真です。</param>
        /// <param name="fontFamilyName">フォントのフォント名です。</param>
        /// <param name="fontSizeRatio">フォントのサイズ比です。</param>
        public void SetFont(bool useConfigFont, string fontFamilyName, float fontSizeRatio)
        {
            try
            {
                // The three font settings are written before one history entry is added, so they
                // undo together.
                data.UseConfigFont = useConfigFont;
                data.FontFamilyName = fontFamilyName;
                data.FontSizeRatio = fontSizeRatio;
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕データの標準の二次コードを設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public void SetMenuSub(string value)
        {
            try
            {
                data.MenuSub = value;
                // Changing this value is recorded as its own undo step.
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// サインの標準の画像ファイル名を設定する
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        public void SetMenuSignImageFileName(string fileName)
        {
            try
            {
                data.MenuSignImageFileName = fileName;
                // Recorded as an undo step, like the other defaults stored in the data.
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 操作の対象を編集グリッドに変更します。
        /// </summary>
        public virtual void SelectEditControl()
        {
            try
            {
                // Gives the grid the input focus.
                grid.Select();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 入力を支援する情報の計算結果の表示を非同期実行します。
        /// </summary>
        public void SetAssistant()
        {
            try
            {
                // The assistant update runs on a thread-pool task, so the caller does not wait for
                // it. The surrounding catch covers only starting the task; an exception inside
                // editor.SetAssistant stays in the Task, which is not kept. Undo and Redo call
                // editor.SetAssistant directly instead.
                Task.Factory.StartNew(() => {
                    // The lambda captures this, so data is read when the task runs. If Undo or
                    // Redo replaces data first, the newer data is used.
                    editor.SetAssistant(this.data);
                });
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 最後のキーボード入力の主題を記録する
        /// </summary>
        /// <param name="mode">最後のキーボード入力の主題を表す値です。</param>
        public void SetLastEditingMode(EditingMode mode)
        {
            try
            {
                // The mode is written into the data without a history entry.
                data.EnumLastEditingMode = mode;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕データが持つ時刻付きブックマークの内容と位置の一覧を返します。
        /// </summary>
        public IEnumerable<PlayTime2> GetBookmarks()
        {
            // Returns the data's own bookmark collection, not a copy.
            try { return data.Bookmarks; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // Null signals that the bookmarks could not be read.
                return null;
            }
        }
        /// <summary>
        /// 時刻付きブックマークの内容と位置の一覧を字幕データに記録します。
        /// </summary>
        /// <param name="value">時刻付きブックマークの内容と位置の一覧です。</param>
        public void SetBookmarks(IEnumerable<PlayTime2> value)
        {
            try
            {
                // ToList copies the sequence into a new list, so later changes to the caller's
                // sequence do not reach the data. A null argument throws, and the catch reports
                // it. No history entry is added.
                data.Bookmarks = value.ToList();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 字幕ファイルが持つメモリー文字列を返します。
        /// </summary>
        public string[] GetStringMemories()
        {
            // The array itself is returned, so writes to its elements change the data.
            try { return data.StringMemories; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// メモリー文字列を字幕データに記録します。
        /// </summary>
        /// <param name="value">メモリー文字列です。</param>
        public virtual void SetStringMemories(string[] value)
        {
            try
            {
                // The caller's array is stored as is, with no copy and no history entry.
                data.StringMemories = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ファイル名を返します。
        /// </summary>
        /// <returns>ファイル名です。</returns>
        public string GetMediaFileName()
        {
            // Returns the media file name held in the working data.
            try { return data.MediaFileName; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// メディアファイル名を字幕ファイルに記録します。
        /// </summary>
        /// <param name="value">メディアファイル名です。</param>
        public void SetMediaFileName(string value)
        {
            // The media file name is written without a history entry.
            try { data.MediaFileName = value; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 動画のアスペクト比を返します。
        /// </summary>
        /// <returns>動画のアスペクト比です。</returns>
        public Size GetAspectRatio()
        {
            // The stored width and height are returned together as a Size.
            try { return new Size(data.AspectWidth, data.AspectHeight); }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // If reading fails, 1:1 is returned so callers still get a usable ratio.
                return new Size(1, 1);
            }
        }
        /// <summary>
        /// アスペクト比を字幕ファイルに記録します。
        /// </summary>
        /// <param name="value">アスペクト比です。</param>
        public void SetAspectRatio(Size value)
        {
            try
            {
                // The width and height are written without a history entry.
                data.AspectWidth = value.Width;
                data.AspectHeight = value.Height;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 音声波の表示仕様を返します。
        /// </summary>
        /// <returns>音声波の表示仕様です。</returns>
        public bool GetUsesWave()
        {
            // Returns the wave display flag from the working data.
            try { return data.UsesWave; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                // If reading fails, the fallback is false.
                return false;
            }
        }
        /// <summary>
        /// 音声波の表示仕様を字幕ファイルに記録します。
        /// </summary>
        /// <param name="value">音声波の表示仕様です。</param>
        public void SetUsesWave(bool value)
        {
            // The flag is written without a history entry.
            try { data.UsesWave = value; }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
    }
}
