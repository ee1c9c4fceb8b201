// Stand-in for VirtualCanvas of the WPF sample library Microsoft.Sample.Controls, which no package registry
// serves. Written from its callers (WaveControl.xaml, WaveControlViewModel, WaveFigureVirtualChild,
// WaveRulerVirtualChild): a Canvas that creates a child's visual when the child's Bounds come into the view
// of the enclosing ScrollViewer, disposes it when they leave, and reports the extent of all Bounds as its
// desired size so that the ScrollViewer can scroll over it.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Microsoft.Sample.Controls
{
    /// <summary>
    /// 仮想子要素を並べるキャンバス。スクロールビューアの表示範囲にある子要素だけ描画内容を持つ。
    /// </summary>
    public class VirtualCanvas : Canvas
    {
        #region 宣言
        /// <summary>
        /// This stub listens neither to changes of this collection nor to a child's BoundsChanged,
        /// so the extent and the visuals follow only a new collection being set, load, resize or
        /// scroll, whereas the sample's VirtualCanvas follows those changes itself.
        /// </summary>
        private ObservableCollection<IVirtualChild> virtualChildren = new ObservableCollection<IVirtualChild>();
        private ScrollViewer scrollViewer;
        private Size extent;
        #endregion

        #region コンストラクタ/デストラクタ
        public VirtualCanvas()
        {
            Loaded += VirtualCanvas_Loaded;
            Unloaded += VirtualCanvas_Unloaded;
            SizeChanged += (sender, e) => UpdateVisuals();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 仮想子要素。設定し直すと、前の子要素の描画内容はすべて破棄される。
        /// </summary>
        public ObservableCollection<IVirtualChild> VirtualChildren
        {
            get { return virtualChildren; }
            set
            {
                foreach (IVirtualChild child in virtualChildren.Where(c => c.Visual != null))
                {
                    RemoveVisual(child);
                }
                virtualChildren = value;
                UpdateExtent();
                UpdateVisuals();
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 全子要素の Bounds の右端・下端までを希望サイズとする。
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            return extent;
        }

        private void UpdateExtent()
        {
            double width = 0.0;
            double height = 0.0;
            foreach (IVirtualChild child in virtualChildren)
            {
                width = Math.Max(width, child.Bounds.Right);
                height = Math.Max(height, child.Bounds.Bottom);
            }
            extent = new Size(width, height);
            InvalidateMeasure();
        }

        /// <summary>
        /// 表示範囲に入った子要素の描画内容を作成し、外れた子要素の描画内容を破棄する。
        /// </summary>
        private void UpdateVisuals()
        {
            Rect view = GetViewRect();
            foreach (IVirtualChild child in virtualChildren)
            {
                bool isInView = view.IntersectsWith(child.Bounds);
                if (isInView && child.Visual == null)
                {
                    UIElement visual = child.CreateVisual(this);
                    SetLeft(visual, child.Bounds.Left);
                    SetTop(visual, child.Bounds.Top);
                    Children.Add(visual);
                }
                else if (!isInView && child.Visual != null)
                {
                    RemoveVisual(child);
                }
            }
        }

        private void RemoveVisual(IVirtualChild child)
        {
            Children.Remove(child.Visual);
            child.DisposeVisual();
        }

        /// <summary>
        /// スクロールビューアの表示範囲をこのキャンバスの座標で返す。スクロールビューアの中になければキャンバス全体。
        /// </summary>
        private Rect GetViewRect()
        {
            if (scrollViewer == null)
            {
                return new Rect(RenderSize);
            }
            return scrollViewer.TransformToDescendant(this).TransformBounds(
                new Rect(0.0, 0.0, scrollViewer.ViewportWidth, scrollViewer.ViewportHeight));
        }
        #endregion

        #region イベントハンドラ
        private void VirtualCanvas_Loaded(object sender, RoutedEventArgs e)
        {
            VirtualCanvas_Unloaded(sender, e);
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (parent != null && !(parent is ScrollViewer))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            scrollViewer = parent as ScrollViewer;
            if (scrollViewer != null)
            {
                scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
            }
            UpdateVisuals();
        }

        private void VirtualCanvas_Unloaded(object sender, RoutedEventArgs e)
        {
            if (scrollViewer != null)
            {
                scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                scrollViewer = null;
            }
        }

        /// <summary>
        /// スクロール・表示範囲のサイズ変更・範囲全体の変更のたびに表示内容を合わせる。
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateVisuals();
        }
        #endregion
    }
}
