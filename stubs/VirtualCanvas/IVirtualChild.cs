// Stand-in for IVirtualChild of the WPF sample library Microsoft.Sample.Controls (VirtualCanvas), which no
// package registry serves. Only the members that WaveFigureVirtualChild and WaveRulerVirtualChild implement
// and VirtualCanvas calls are here.
using System;
using System.Windows;

namespace Microsoft.Sample.Controls
{
    /// <summary>
    /// VirtualCanvas に置く仮想子要素。表示範囲に入ったときだけ Visual が作成される。
    /// </summary>
    public interface IVirtualChild
    {
        /// <summary>
        /// キャンバス上の位置・サイズ
        /// </summary>
        Rect Bounds { get; }

        /// <summary>
        /// 作成済みの描画内容（未作成なら null）
        /// </summary>
        UIElement Visual { get; }

        /// <summary>
        /// Bounds が変わったときに発生する
        /// </summary>
        event EventHandler BoundsChanged;

        /// <summary>
        /// 描画内容を作成して返す
        /// </summary>
        UIElement CreateVisual(VirtualCanvas parent);

        /// <summary>
        /// 描画内容を破棄する
        /// </summary>
        void DisposeVisual();
    }
}
