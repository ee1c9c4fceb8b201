/*
 * Draws a list of byte samples as a thin black line inside a box the size of Bounds. The visual is
 * built on first request, cached in Visual and rebuilt after DisposeVisual clears it.
 */
using Microsoft.Sample.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using System.Collections.Generic;
using System.Media;

namespace ObneVel
{
    // ------------------------------------------------------------------------
    // ちょっと虚仮脅しだがまぁとりあえず動く|WaveFigure
		public class WaveFigureVirtualChild : IVirtualChild {
			public Rect Bounds { get; private set; } // 位置・サイズ
			public UIElement Visual { get; private set; } // 描画内容
			public event EventHandler BoundsChanged; // Child 受取互換用ダミー
			private List<byte> Values;

			public WaveFigureVirtualChild (Rect bounds, List<byte> values)
			{
				Bounds = bounds;
				Values = values;
			}

			public UIElement CreateVisual (VirtualCanvas parent)
			{
				if (Visual == null) {
					// 座標群を作る
					List<Point> pol = new List<Point> ();
					for (int i = 0; i < Values.Count; i++) {
						// Samples are spaced evenly from x 0 to the full width, and each byte
						// 0–255 is scaled into the height from the top down; e.g. width 100 with 5
						// values gives x steps of 25, and value 128 at height 64 lands at y 32.
						pol.Add (new Point (i * Bounds.Width / (Values.Count - 1), Values [i] * Bounds.Height / 256.0));
					}
					// Canvas ではなく Border で包む
					PolyLineSegment pls = new PolyLineSegment (pol.GetRange (1, pol.Count - 1), true);
					PathFigure pf = new PathFigure (pol [0], new PathSegment [] { pls }, false);
					PathGeometry pgm = new PathGeometry (new PathFigure[] { pf });
					DrawingBrush dbh = new DrawingBrush (new GeometryDrawing (null, new Pen (Brushes.Black, 1d), pgm));
					dbh.ViewboxUnits = BrushMappingMode.Absolute;
					// An absolute viewbox of the box's own size maps line coordinates 1:1 onto the
					// border instead of stretching the line to fit its own extent.
					dbh.Viewbox = new Rect (Bounds.Size);
					Border borElm = new Border () {
						Width = Bounds.Width,
						Height = Bounds.Height,
						Background = dbh,
					};
					Visual = borElm;
				}
				return Visual;
			}

			public void DisposeVisual ()
			{
				Visual = null;
			}
		}
    // ------------------------------------------------------------------------	
}
