using System;

namespace ZaltaLix
{
	/// <summary>
	/// 配置区分
	/// </summary>
	[Serializable]
	public enum EnumArrangement : int
	{
		/// <summary>
		/// 天寄せ
		/// </summary>
		HEAD = 0,
		/// <summary>
		/// 中央
		/// </summary>
		CENTER = 1,
		/// <summary>
		/// 地寄せ
		/// </summary>
		FOOT = 2,
	}

	/// <summary>
	/// Values are stored as integers, so the numbers must not change once saved data exists.
	/// </summary>
	[Serializable]
	public enum EnumAlignment
	{
		/// <summary>
		/// 左下
		/// </summary>
		BOTTOM_LEFT = 0,
		/// <summary>
		/// 中央下
		/// </summary>
		BOTTOM_CENTER = 1,
		/// <summary>
		/// 右下
		/// </summary>
		BOTTOM_RIGHT = 2,
		/// <summary>
		/// 右上
		/// </summary>
		RIGHT_TOP = 3,
		/// <summary>
		/// 左上
		/// </summary>
		LEFT_TOP = 4,
	}
	/// <summary>
	/// ZIPの処理種別
	/// </summary>
	public enum ZipActionType
	{
		/// <summary>
		/// 保存
		/// </summary>
		Save,
		/// <summary>
		/// 展開
		/// </summary>
		ExtractAll,
	}

	/// <summary>
	/// 製品区分
	/// </summary>
	public enum EnumEdition : int
	{
		/// <summary>
		/// Okosuke Pro3
		/// </summary>
		OkosukePro3 = 0,
		/// <summary>
		/// Okosuke コミュニティ版
		/// </summary>
		OkosukeCommunity = 1,
		/// <summary>
		/// Okosuke DVD版
		/// </summary>
		OkosukeForDvd = 4,
		/// <summary>
		/// Okosuke ガイド版
		/// </summary>
		OkosukeForGuide = 2,
		/// <summary>
		/// Okosuke Pro
		/// </summary>
		OkosukePro = 3,
		/// <summary>
		/// Otomi
		/// </summary>
		Otomi = 5,
		/// <summary>
		/// Okiku
		/// </summary>
		Okiku = 6,
		/// <summary>
		/// 図書館向けバリアフリーエディタ
		/// </summary>
		BarriorFreeEditorForLibrary = 7,
		/// <summary>
		/// 図書館向けバリアフリーDVDプレイヤー
		/// </summary>
		BarriorFreeDvdPlayerForLibrary = 8,
	}
	/// <summary>
	/// DVDの種別
	/// </summary>
	public enum EnumDvdKind
	{
		/// <summary>
		/// 市販DVD
		/// </summary>
		SELL,
		/// <summary>
		/// Marked Serializable elsewhere in this file but not here; only SELL has its own
		/// description.
		/// </summary>
		RENTAL,
		OTHER
	}

	/// <summary>
	/// 音声の種類
	/// </summary>
	[Serializable]
	public enum EnumVoice : int
	{
		/// <summary>
		/// Explicit numbers start at zero and run without gaps; reordering changes what stored
		/// values mean.
		/// </summary>
		F1=0,
		F2=1,
		M1=2,
		M2=3,
		IMD1=4,
		R1=5,
		DVD=6,
		JGR=7
	}
}
