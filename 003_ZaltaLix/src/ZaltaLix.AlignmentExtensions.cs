namespace ZaltaLix {
	/// <summary>アライメント拡張クラス。</summary>
	public static class AlignmentExtensions {
		/// <summary>縦組みか判定する。</summary>
		public static bool IsVertical(this EnumAlignment alignment) {
			// Only the two half-shift-down middle alignments count as vertical writing; every
			// other value is treated as horizontal.
			if (alignment == EnumAlignment.middleLeftHalfShiftDown ||
				alignment == EnumAlignment.middleRightHalfShiftDown) {
				return true;
			}
			return false;
		}
	}
}
