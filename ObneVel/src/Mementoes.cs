/*
 * Keeps a linear undo/redo history of values of type T in a list, with a cursor marking the
 * current entry. Initialize seeds the list with one value. Add discards any entries after the
 * cursor and then appends. Undo and Redo only move the cursor, and GetCurrentMemento reads the
 * entry it points at. Every member catches exceptions and reports them through ErrMsg.Show, and
 * members that return a value return a default on failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SyveRex;

namespace ObneVel
{
    public class Mementoes<T>
    {
        /// <summary>
        /// Maximum number of entries kept; once an append pushes the list past this, Add drops the
        /// oldest entry.
        /// </summary>
        protected const int NUM_OF_REMAIN = 100;
        protected List<T> mementoes;

        /// <summary>
        /// Position of the current entry in mementoes; it is 0 after construction and after
        /// Initialize.
        /// </summary>
        protected int currentIndex;

        public Mementoes()
        {
            try
            {
                mementoes = new List<T>();
                currentIndex = 0;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public int CurrentIndex
        {
            set
            {
                try
                {
                    currentIndex = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
            get
            {
                try
                {
                    return currentIndex;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
        }
        public int Count
        {
            get
            {
                try
                {
                    return mementoes.Count;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
        }

        public bool CanUndo
        {
            get
            {
                try
                {
                    if (currentIndex > 0)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        public bool CanRedo
        {
            get
            {
                try
                {
                    // Redo is possible only while entries exist past the cursor; with an empty
                    // list, Count - 1 is -1, so this is false.
                    if (currentIndex < mementoes.Count - 1)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        /// <summary>
        /// Resets the history to the single given value with the cursor on it, so CanUndo and
        /// CanRedo both become false.
        /// </summary>
        public void Initialize(T value)
        {
            try
            {
                mementoes.Clear();
                mementoes.Add(value);
                currentIndex = 0;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        public void Add(T value)
        {
            try
            {
                /// `Redo 実行後に値を変更した場合は、Redo 操作分を切り捨てる.
                if (this.CanRedo)
                {
                    // Example: with five entries and cursor 2, the entries at 3 and 4 are removed,
                    // so the new value lands at index 3 and the cursor moves to it.
                    mementoes.RemoveRange(currentIndex + 1, mementoes.Count - (currentIndex + 1));
                }

                mementoes.Add(value);

                /// `リストが保持できる上限履歴数を超えている場合は先頭行を削除する.
                if (mementoes.Count > NUM_OF_REMAIN)
                {
                    // Example: with cursor 99 and 100 entries, the append makes 101 entries.
                    // Removing index 0 shifts every entry down by one, so cursor 99 now points at
                    // the new value without being incremented.
                    mementoes.RemoveAt(0);
                }
                else
                {
                    currentIndex++;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void UpdateCurrentMemento(T value)
        {
            try
            {
                // Replaces the entry under the cursor in place, leaving the count, the cursor and
                // any later redo entries unchanged.
                mementoes.RemoveAt(currentIndex);
                mementoes.Insert(currentIndex, value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        public void Update(int index, T value)
        {
            try
            {
                // Same in-place replacement as UpdateCurrentMemento, but at any index; an
                // out-of-range index makes RemoveAt throw into the catch.
                mementoes.RemoveAt(index);
                mementoes.Insert(index, value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Undo()
        {
            try
            {
                // Steps back one entry; CanUndo is true exactly when this step leaves the cursor
                // at 0 or above.
                currentIndex--;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Redo()
        {
            try
            {
                // Steps forward one entry; CanRedo is true exactly when this step leaves the
                // cursor on an existing entry.
                currentIndex++;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public T GetCurrentMemento()
        {
            try
            {
                // If the cursor is outside the list, the indexer throws, and the catch returns
                // default(T) instead.
                return mementoes[currentIndex];
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return default(T);
            }
        }
        public T GetMemento(int index)
        {
            try
            {
                // Reads any entry regardless of the cursor; an out-of-range index yields
                // default(T) through the catch.
                return mementoes[index];
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return default(T);
            }
        }
    }
}
