/*
 * Builds a ruler strip with a time label across the top and one vertical tick per division below
 * it. The visual is created on first request, cached in Visual and released by DisposeVisual, so a
 * later request rebuilds it from the stored text and division count.
 */
using Microsoft.Sample.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using System.Media;

namespace ObneVel
{
    // ------------------------------------------------------------------------
    // ちょっと虚仮脅しだがまぁとりあえず動く|WaveRuler
        public class WaveRulerVirtualChild : IVirtualChild
        {
            public Rect Bounds { get; private set; } // 位置・サイズ
            public UIElement Visual { get; private set; } // 描画内容
            public event EventHandler BoundsChanged; // Child 受取互換用ダミー

            private string TimeText;
            private int DivisionsCount; // 分割数：5: 0, 1, 2, 3, 4

            public WaveRulerVirtualChild(Rect bounds, string timeText, int divisionsCount)
            {
                Bounds = bounds;
                TimeText = timeText;
                DivisionsCount = divisionsCount;
            }

            public UIElement CreateVisual(VirtualCanvas parent)
            {
                if (Visual == null)
                {
                    // 行の高さの割合の定義
                    var RowSizes = new double[] { 2, 1, 1 };

                    // 列の幅の px の定義 = 黒線の太さ, Star の分け目 1x の幅 目盛
                    var ColumnUnits = new GridUnitType[] { GridUnitType.Pixel, GridUnitType.Star };

                    // Grid で包む
                    var gridRuler = new System.Windows.Controls.Grid()
                    {
                        Width = Bounds.Width,
                        Height = Bounds.Height,
                    };

                    // 行の定義
                    foreach (var rowSize in RowSizes)
                        gridRuler.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(rowSize, GridUnitType.Star) });

                    // 列の定義: 分割数だけ定義する
                    for (int i = 0; i < DivisionsCount; i++)
                    {
                        // Each division adds a 1-pixel column for its tick and a star column that
                        // shares the leftover width equally, giving DivisionsCount*2 columns; e.g.
                        // width 101 with 5 divisions leaves 96 px, or 19.2 px per gap.
                        foreach (var gridUnitType in ColumnUnits)
                            gridRuler.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, gridUnitType) });
                    }

                    // コンテンツ: 時刻文字列
                    var dockPnl = new DockPanel();
                    var timCtrl = new TextBlock()
                    {
                        Text = TimeText
                    };
                    dockPnl.Children.Add(timCtrl);
                    DockPanel.SetDock(timCtrl, Dock.Left);
                    gridRuler.Children.Add(dockPnl);
                    // Spanning every column stretches the label across the whole top row, which
                    // takes half the height because the rows are split 2:1:1.
                    System.Windows.Controls.Grid.SetColumnSpan(dockPnl, DivisionsCount * 2);

                    // コンテンツ：目盛り線
                    for (int i = 0; i < DivisionsCount; i++)
                    {
                        // A black border placed in a 1-pixel column draws as a vertical line.
                        var linCtrl = new Border()
                        {
                            Background = Brushes.Black
                        };
                        gridRuler.Children.Add(linCtrl);
                        // Later ticks go in column i*2, the pixel column of their division, and
                        // only in the bottom row; e.g. 5 divisions put short ticks in columns 2,
                        // 4, 6 and 8.
                        if (i > 0) // (分割数5の場合) 1 2 3 4
                        {
                            System.Windows.Controls.Grid.SetRow(linCtrl, 2);
                            System.Windows.Controls.Grid.SetColumn(linCtrl, i * 2);
                        }
                        else // 0|
                        {
                            // The first tick stays in column 0 and spans both lower rows, so it is
                            // twice as tall as the others: 20 px against 10 px at a height of 40.
                            System.Windows.Controls.Grid.SetRow(linCtrl, 1);
                            System.Windows.Controls.Grid.SetRowSpan(linCtrl, 2);
                        }
                    }

                    Visual = gridRuler;
                }
                return Visual;
            }

            public void DisposeVisual()
            {
                Visual = null;
            }
        }
    // ------------------------------------------------------------------------	
}
