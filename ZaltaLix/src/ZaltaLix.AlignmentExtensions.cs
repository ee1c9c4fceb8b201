namespace ZaltaLix {
	/// <summary>アライメント拡張クラス。</summary>
	public static class AlignmentExtensions {
		/// <summary>縦組みか判定する。</summary>
		public static bool IsVertical(this EnumAlignment alignment) {
			// Only the two top alignments (right and left) count as vertical writing; every
			// other value is treated as horizontal.
			if (alignment == EnumAlignment.LEFT_TOP ||
				alignment == EnumAlignment.RIGHT_TOP) {
				return true;
			}
			return false;
		}
	}
}
