/*
 * Undo/redo snapshot for the guide-media grid. The conversions produce snapshots for the other
 * grid kinds that share the same Data reference, but reset the cursor to row 0, scroll 0 and a
 * fixed column: column 3 for the guide grid and column 2 for the subtitle and sign grids.
 * Converting to its own kind returns this same instance.
 */
using System;
using System.Reflection;
using SyveRex;

namespace ObneVel
{
	public class GuideMediaGridMemento : GridMemento
	{
		public GuideMediaGridMemento()
		{
			// 処理なし
		}

		#region メソッド

		// メメント内部データの変換メソッド
		public override SubGridMemento ToSubGridMemento()
		{
			try
			{
				SubGridMemento memento = new SubGridMemento();
				memento.Data = this.Data;
				// Column 2 matches the default column that ReflectMementoToControls uses for an
				// empty grid.
				memento.ColumnIndex = 2;
				memento.RowIndex = 0;
				memento.FirstDisplayedScrollingRowIndex = 0;

				return memento;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}
		public override GuideGridMemento ToGuideGridMemento()
		{
			try
			{
				GuideGridMemento memento = new GuideGridMemento();
				memento.Data = this.Data;
				memento.ColumnIndex = 3;
				memento.RowIndex = 0;
				memento.FirstDisplayedScrollingRowIndex = 0;

				return memento;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}
		public override SignGridMemento ToSignGridMemento()
		{
			try
			{
				SignGridMemento memento = new SignGridMemento();
				memento.Data = this.Data;
				memento.ColumnIndex = 2;
				memento.RowIndex = 0;
				memento.FirstDisplayedScrollingRowIndex = 0;

				return memento;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}
		public override GuideMediaGridMemento ToGuideMediaGridMemento()
		{
			try
			{
				return this;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}

		#endregion
	}
}
