/*
 * Constructs the editor on top of the Player base in one long sequence: it stores the menu items,
 * panels, grids, grid columns and buttons it is given, publishes itself and a new DataManager
 * through static Current properties, then, for six listed editions, loads or creates the XML
 * config and builds the popup forms that use it. Next it initializes the grids, timers and
 * playback frame rate, attaches handlers for clicks, keys, splitter moves and timer ticks, and
 * restores window, splitter and column sizes from the config. It finishes by opening or importing
 * a file named on the command line. An exception stops the sequence at whatever step raised it.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.IO ;
using System.Reflection ;
using System.Threading ;
using System.Windows.Forms ;
using System.Xml.Serialization ;


using ZaltaLix ;
using BrariDex ;
using SeldaVex ;

using TimeSpan = SeldaVex.TimeSpan ;
using Timer = System.Windows.Forms.Timer ;

namespace ObneVel
{
	////////////////////////////////////////////////////////////////////////////////////////////////////
	//ツール制御部
	////////////////////////////////////////////////////////////////////////////////////////////////////
	#region ツール制御部

	public partial class Editor : Player
	{
		/// <summary>
		/// Receives every control it manages already created rather than building any. The
		/// playback-related controls go to the Player base constructor, which runs before this
		/// body, and the editing-related ones are kept in Editor fields below. One slot in the base
		/// call is filled with a freshly created ToolStripMenuItem instead of a parameter. Fields
		/// such as dshow, assistant, screen, edition, config, mainForm, controlPanel, positionPanel
		/// and subTimer are read in this body without being assigned in it.
		/// </summary>
		public Editor ( EnumEdition _edition , int _processIndex , MainForm _mainForm   ,
						//メニュー
						MenuStrip _menuStrip ,
						ToolStripMenuItem _openDvdToolStripMenuItem               ,
						ToolStripMenuItem _openAudioCdToolStripMenuItem           ,
						ToolStripMenuItem _openMediaFileToolStripMenuItem         ,
						ToolStripMenuItem _openAssistantFileFromWebToolStripMenuItem  ,
						ToolStripMenuItem _openAssistantFileToolStripMenuItem     ,
						ToolStripMenuItem _createNewToolStripMenuItem             ,
						ToolStripMenuItem _openOxkFileToolStripMenuItem           ,
						ToolStripMenuItem _openBackupFileToolStripMenuItem        ,
						ToolStripMenuItem _saveToolStripMenuItem                  ,
						ToolStripMenuItem _saveAsToolStripMenuItem                ,
						ToolStripMenuItem _importFromSrtToolStripMenuItem         ,
						ToolStripMenuItem _importFromSbvToolStripMenuItem         ,
						ToolStripMenuItem _importFromLambdaToolStripMenuItem      ,
						ToolStripMenuItem _importFromWebVttToolStripMenuItem      ,
						ToolStripMenuItem _importFromSrv3ToolStripMenuItem        ,
						ToolStripMenuItem _importFromXSubtitleToolStripMenuItem   ,
						ToolStripMenuItem _importFromNabToolStripMenuItem         ,
						ToolStripMenuItem _importFromElraRoCsvToolStripMenuItem   ,
						ToolStripMenuItem _importSubFromXlsToolStripMenuItem      ,
						ToolStripMenuItem _importSubFromOdsToolStripMenuItem      ,
						ToolStripMenuItem _importFromOxkToolStripMenuItem         ,
						ToolStripMenuItem _importWritingTextToolStripMenuItem     ,
						ToolStripMenuItem _exportToSrtToolStripMenuItem           ,
						ToolStripMenuItem _exportToSamiToolStripMenuItem          ,
						ToolStripMenuItem _exportToCastToolStripMenuItem          ,
						ToolStripMenuItem _exportToSbvToolStripMenuItem           ,
						ToolStripMenuItem _exportToLambdaToolStripMenuItem        ,
						ToolStripMenuItem _exportToXSubtitleToolStripMenuItem     ,
						ToolStripMenuItem _exportToSrv3ToolStripMenuItem          ,
						ToolStripMenuItem _exportToWebVttToolStripMenuItem        ,
						ToolStripMenuItem _exportToXlsSubToolStripMenuItem        ,
						ToolStripMenuItem _exportToOdsSubToolStripMenuItem        ,
						ToolStripMenuItem _exportToOxcToolStripMenuItem           ,
						ToolStripMenuItem _exportToOxvToolStripMenuItem           ,
						ToolStripMenuItem _exportToOxzToolStripMenuItem           ,
						ToolStripMenuItem _exportWritingTextToolStripMenuItem     ,
						ToolStripMenuItem _closeToolStripMenuItem                 ,
						ToolStripMenuItem _editValueToolStripMenuItem             ,
						ToolStripMenuItem _commitToolStripMenuItem                ,
						ToolStripMenuItem _cancelEditingToolStripMenuItem         ,
						ToolStripMenuItem _undoToolStripMenuItem                  ,
						ToolStripMenuItem _redoToolStripMenuItem                  ,
						ToolStripMenuItem _cutToolStripMenuItem                   ,
						ToolStripMenuItem _copyToolStripMenuItem                  ,
						ToolStripMenuItem _pasteToolStripMenuItem                 ,
						ToolStripMenuItem _deleteToolStripMenuItem                ,
						ToolStripMenuItem _findToolStripMenuItem                  ,
						ToolStripMenuItem _stringMemoryToolStripMenuItem          ,
						ToolStripMenuItem _selectAllToolStripMenuItem             ,
						ToolStripMenuItem _playToolStripMenuItem                  ,
						ToolStripMenuItem _pauseToolStripMenuItem                 ,
						ToolStripMenuItem _stopToolStripMenuItem                  ,
						ToolStripMenuItem _rewindToolStripMenuItem                ,
						ToolStripMenuItem _skipToolStripMenuItem                  ,
						ToolStripMenuItem _frameControlToolStripMenuItem          ,
						ToolStripMenuItem _backToPrevFrameToolStripMenuItem       ,
						ToolStripMenuItem _goToNextFrameToolStripMenuItem       ,
						ToolStripMenuItem _playCurrentFrameToolStripMenuItem      ,
						ToolStripMenuItem _jumpToolStripMenuItem                  ,
						ToolStripMenuItem _jumpToCurrentRowStartToolStripMenuItem ,
						ToolStripMenuItem _jumpToCurrentRowEndToolStripMenuItem   ,
						ToolStripMenuItem _playPrevChapterToolStripMenuItem       ,
						ToolStripMenuItem _playNextChapterToolStripMenuItem       ,
						ToolStripMenuItem _showDvdMenuToolStripMenuItem               ,
						ToolStripMenuItem _showRootMenuToolStripMenuItem              ,
						ToolStripMenuItem _showTitleMenuToolStripMenuItem             ,
						ToolStripMenuItem _showSubpictureMenuToolStripMenuItem        ,
						ToolStripMenuItem _showAudioMenuToolStripMenuItem             ,
						ToolStripMenuItem _showChapterMenuToolStripMenuItem           ,
						ToolStripMenuItem _showAngleMenuToolStripMenuItem             ,
						ToolStripMenuItem _timeSearchToolStripMenuItem            ,
						ToolStripMenuItem _bookmarkToolStripMenuItem              ,
						ToolStripMenuItem _applyFullScreenToolStripMenuItem , 
						ToolStripMenuItem _releaseFullScreenToolStripMenuItem ,
						ToolStripMenuItem _bringForwardToolStripMenuItem          ,
						ToolStripMenuItem _delayToolStripMenuItem                 ,
						ToolStripMenuItem _defaultTimeShiftToolStripMenuItem      ,
						ToolStripMenuItem _configToolStripMenuItem                ,
						ToolStripMenuItem _showCreditInformationToolStripMenuItem ,
						ToolStripMenuItem _changeAspectRatioToolStripMenuItem     ,
						ToolStripMenuItem _timeCodeSettingToolStripMenuItem       ,
						ToolStripMenuItem _timeShiftEditToolStripMenuItem         ,
						ToolStripMenuItem _setSubFontToolStripMenuItem            ,
						ToolStripMenuItem _editMenuSubToolStripMenuItem           ,
						ToolStripMenuItem _setMenuSignImageToolStripMenuItem      ,
						ToolStripMenuItem _sortByStartTimeToolStripMenuItem       ,
						ToolStripMenuItem _renumberSubtitlesToolStripMenuItem     ,
						ToolStripMenuItem _autoAppendRubiesAllToolStripMenuItem   ,
						ToolStripMenuItem _cleanupToolStripMenuItem               ,
						ToolStripMenuItem _createSignRowsFromSubToolStripMenuItem ,
						ToolStripMenuItem _createGuideMediaRowsFromSubToolStripMenuItem ,
						ToolStripMenuItem _openSignFilesFromFolderToolStripMenuItem ,
						ToolStripMenuItem _openGuideMediaFilesFromFolderToolStripMenuItem ,
						ToolStripMenuItem _showOkosukeWebPageToolStripMenuItem ,
						//左右メインパネル
						SplitContainer _splitContainer ,
						//上下スクリーンパネル
						SplitContainer _screenSplitContainer ,
						//コントロールパネル
						Panel _controlPanel   , 
						Button _speedRatioButton , Button _playButton , Button _pauseButton , Button _stopButton ,
						Button _playPrevChapterButton , Button _playNextChapterButton ,
						Button _backToPrevFrameButton , Button _goToNextFrameButton     , 
						//ポジションパネル
						Panel _positionPanel , TrackBar _seekBar ,
						//セカンダリパネル
						Button _applyFullScreenButton , Button _releaseFullScreenButton , 
						Button _timeShiftButton , Button _videoSizeButton , 
						Button _fontSizeButton  , Button _volumeButton    ,
						Button _equalizerButton ,
						//ビデオパネル
						ScreenPanel _screenPanel ,
						//キャプションパネル
						Panel _captionPanel , 
						//サインパネル
						SubScreenPanel _signPanel ,
						//ガイドパネル
						Panel _guidePanel ,
						//ツールパネル
						ToolControl _toolControl                 ,
						//字幕編集データグリッド前面パネル
						SplitContainer _subEditingSplitContainer , 
						//字幕編集データグリッド
						Grid _subDataGridView , 
						DataGridViewImageColumn _subLockedColumn ,
						DataGridViewTextBoxColumn _subIdColumn ,
						DataGridViewTextBoxColumn _subTitleColumn ,
						DataGridViewTextBoxColumn _subStartColumn ,
						DataGridViewTextBoxColumn _subEndColumn ,
						DataGridViewTextBoxColumn _subDurationColumn ,
						DataGridViewTextBoxColumn _subLengthPerSecColumn ,
						DataGridViewImageColumn _subLayoutColumn ,
						DataGridViewTextBoxColumn _subOriginalTextColumn ,
						DataGridViewTextBoxColumn _subTextColumn ,
						DataGridViewTextBoxColumn _subCommentColumn ,
						//字幕行編集パネル
						Button _subEditButton , Button _expandSubEditingAreaButton , Button _collapseSubEditingAreaButton ,
						SubEditingControl _subEditingControl     , 
						//サイン編集データグリッド
						Grid _signDataGridView , 
						DataGridViewTextBoxColumn _signIdColumn ,
						DataGridViewTextBoxColumn _signTitleColumn ,
						DataGridViewTextBoxColumn _signStartColumn ,
						DataGridViewTextBoxColumn _signEndColumn ,
						DataGridViewTextBoxColumn _signDurationColumn ,
						DataGridViewTextBoxColumn _signStartInSignVideoColumn ,
						DataGridViewTextBoxColumn _signFileNameColumn ,
						DataGridViewTextBoxColumn _signCommentColumn ,
						//ガイド編集データグリッド
						Grid _guideMediaDataGridView , 
						DataGridViewTextBoxColumn _guideMediaIdColumn ,
						DataGridViewTextBoxColumn _guideMediaTitleColumn ,
						DataGridViewTextBoxColumn _guideMediaStartColumn ,
						DataGridViewTextBoxColumn _guideMediaFileNameColumn ,
						DataGridViewTextBoxColumn _guideMediaPhoneticColumn ,
						DataGridViewComboBoxColumn _guideMediaVoiceColumn ,
						DataGridViewTextBoxColumn _guideMediaSpeedColumn ,
						DataGridViewTextBoxColumn _guideMediaCommentColumn ,
						//書き起こしパネル
						WritePanel _writePanel ,
						//セルコンテキストメニュー
						ContextMenuStrip _cellsContextMenuStrip ,
						ToolStripMenuItem _editValueCellsToolStripMenuItem ,
						ToolStripMenuItem _cutCellsToolStripMenuItem ,
						ToolStripMenuItem _copyCellsToolStripMenuItem ,
						ToolStripMenuItem _pasteCellsToolStripMenuItem ,
						ToolStripMenuItem _deleteCellsToolStripMenuItem ,
						ToolStripMenuItem _selectRowToolStripMenuItem ,
						//行コンテキストメニュー
						ContextMenuStrip _rowsContextMenuStrip ,
						ToolStripMenuItem _cutRowToolStripMenuItem ,
						ToolStripMenuItem _copyRowToolStripMenuItem ,
						ToolStripMenuItem _insertRowFromClipboardToolStripMenuItem ,
						ToolStripMenuItem _insertRowFromClipboardPreviousToolStripMenuItem ,
						ToolStripMenuItem _insertRowFromClipboardNextToolStripMenuItem ,
						ToolStripMenuItem _insertDefaultRowToolStripMenuItem ,
						ToolStripMenuItem _insertDefaultRowPreviousToolStripMenuItem ,
						ToolStripMenuItem _insertDefaultRowNextToolStripMenuItem ,
						ToolStripMenuItem _deleteRowToolStripMenuItem ,
						ToolStripMenuItem _joinRowsToolStripMenuItem ,
						ToolStripMenuItem _splitRowToolStripMenuItem ,
						ToolStripMenuItem _splitRowWithCopyToolStripMenuItem ,
						ToolStripMenuItem _splitRowWithFirstLineEndToolStripMenuItem ,
						ToolStripSeparator _rowsContextMenuStripSeparator ,
						ToolStripMenuItem _italicizeRowsToolStripMenuItem ,
						ToolStripMenuItem _changeColorRowsToolStripMenuItem ,
						ToolStripMenuItem _switchToGeneralColorForwardRowsToolStripMenuItem ,
						ToolStripMenuItem _switchToGeneralColorBackwardRowsToolStripMenuItem ,
						ToolStripMenuItem _changeColorWithDialogRowsToolStripMenuItem ,
						ToolStripMenuItem _changeAlignmentRowsToolStripMenuItem ,
						ToolStripMenuItem _changeAlignmentToBottomLeftRowsToolStripMenuItem ,
						ToolStripMenuItem _changeAlignmentToBottomCenterRowsToolStripMenuItem ,
						ToolStripMenuItem _changeAlignmentToBottomRightRowsToolStripMenuItem ,
						ToolStripMenuItem _changeAlignmentToRightTopRowsToolStripMenuItem ,
						ToolStripMenuItem _changeAlignmentToLeftTopRowsToolStripMenuItem ,
						ToolStripMenuItem _changeArrangementRowsToolStripMenuItem ,
						ToolStripMenuItem _changeArrangementToHeadRowsToolStripMenuItem ,
						ToolStripMenuItem _changeArrangementToCenterRowsToolStripMenuItem ,
						ToolStripMenuItem _changeArrangementToFootRowsToolStripMenuItem ,
						ToolStripMenuItem _autoAppendRubiesRowsToolStripMenuItem ,
						ToolStripMenuItem _takeSubTextToOriginalTextToolStripMenuItem ,
						ToolStripMenuItem _moveSubTextToOriginalTextToolStripMenuItem ,
						ToolStripMenuItem _copySubTextToOriginalTextToolStripMenuItem ,
						ToolStripMenuItem _sendSubTextToWritingTextToolStripMenuItem  ,
						ToolStripMenuItem _sendSubTextToWritingTextAppendToolStripMenuItem  ,
						ToolStripMenuItem _sendSubTextToWritingTextOverwriteToolStripMenuItem  ,
						ToolStripMenuItem _changeTitleToolStripMenuItem ,
						ToolStripMenuItem _switchLockedToolStripMenuItem ,
						ToolStripMenuItem _lockRowToolStripMenuItem ,
						ToolStripMenuItem _unlockRowToolStripMenuItem ,
						ToolStripMenuItem _swapLockedForUnlockAllRowsToolStripMenuItem ,
						ToolStripMenuItem _unlockAllRowsToolStripMenuItem ,
						//ツールチップ
						ToolTip _toolTip ,
						//再生用メディア
						ToolStripMenuItem _openMediaFileWithSoundToolStripMenuItem     ,
						ToolStripMenuItem _openMediaFileWithoutSoundToolStripMenuItem  ,
						//波形表示
						ToolStripMenuItem _showWaveToolStripMenuItem , ToolStripMenuItem _hideWaveToolStripMenuItem ,
						SplitContainer _waveSplitContainer ,
						Panel _soundWavePanel )
		 : base ( _edition , _mainForm , _menuStrip , _openDvdToolStripMenuItem          , _openAudioCdToolStripMenuItem   , 
				  _openMediaFileToolStripMenuItem , _openAssistantFileFromWebToolStripMenuItem   , new ToolStripMenuItem () ,  _openAssistantFileToolStripMenuItem , 
				  _closeToolStripMenuItem           , _playToolStripMenuItem                      , 
				  _pauseToolStripMenuItem           , _stopToolStripMenuItem                      , _playPrevChapterToolStripMenuItem  , 
				  _playNextChapterToolStripMenuItem     , _showDvdMenuToolStripMenuItem               , _showRootMenuToolStripMenuItem ,   
				  _showTitleMenuToolStripMenuItem       , _showSubpictureMenuToolStripMenuItem        , _showAudioMenuToolStripMenuItem    ,  
				  _showChapterMenuToolStripMenuItem     , _showAngleMenuToolStripMenuItem             , _applyFullScreenToolStripMenuItem  , 
				  _releaseFullScreenToolStripMenuItem   , _bringForwardToolStripMenuItem              , _delayToolStripMenuItem            , 
				  _defaultTimeShiftToolStripMenuItem    , _configToolStripMenuItem                    ,
				  _showCreditInformationToolStripMenuItem , 
				  _controlPanel , _playButton , _pauseButton , _stopButton , _playPrevChapterButton , _playNextChapterButton ,
				  _positionPanel , _seekBar , _applyFullScreenButton , _releaseFullScreenButton , _timeShiftButton    , 
				  _videoSizeButton , _fontSizeButton , _volumeButton , _screenPanel , _captionPanel ,
				  _signPanel , _toolTip )
		{
            // Everything runs inside this try. An exception at any step is shown through
            // SyveRex.ErrMsg.Show and then swallowed, so the constructor still returns an Editor
            // in which the later steps, possibly including event wiring and control setup, never
            // ran.
            try
			{
				// Stays false while fields, forms, grids and handlers are being set up. It becomes
				// true only after the controls get their starting state and just before the
				// command-line file is opened. If setup throws before that point, it stays false.
				isLoad = false ;

				//変数初期化
					processIndex = _processIndex ;
					//メニュー
					createNewToolStripMenuItem = _createNewToolStripMenuItem                             ;
					// Each parameter is copied into a field of the same name without the leading
					// underscore. The DataManager call, the Initialize calls and the event wiring
					// below all read the fields, not the parameters, so a new control must be
					// assigned in this block before any of those steps can use it.
					openOxkFileToolStripMenuItem = _openOxkFileToolStripMenuItem                         ;
					openBackupFileToolStripMenuItem = _openBackupFileToolStripMenuItem                   ;
					saveToolStripMenuItem = _saveToolStripMenuItem                                       ;
					saveAsToolStripMenuItem = _saveAsToolStripMenuItem                                   ;
					importFromSrtToolStripMenuItem = _importFromSrtToolStripMenuItem                     ;
					importFromSbvToolStripMenuItem = _importFromSbvToolStripMenuItem                     ;
					importFromLambdaToolStripMenuItem = _importFromLambdaToolStripMenuItem               ;
					importFromWebVttToolStripMenuItem = _importFromWebVttToolStripMenuItem               ;
					importFromSrv3ToolStripMenuItem = _importFromSrv3ToolStripMenuItem                   ;
					importFromXSubtitleToolStripMenuItem = _importFromXSubtitleToolStripMenuItem         ;
					importFromNabToolStripMenuItem = _importFromNabToolStripMenuItem                     ;
					importFromElraRoCsvToolStripMenuItem = _importFromElraRoCsvToolStripMenuItem         ;
					importSubFromXlsToolStripMenuItem = _importSubFromXlsToolStripMenuItem               ;
					importSubFromOdsToolStripMenuItem = _importSubFromOdsToolStripMenuItem               ;
					importFromOxkToolStripMenuItem = _importFromOxkToolStripMenuItem                     ;
					importWritingTextToolStripMenuItem = _importWritingTextToolStripMenuItem             ;
					exportToSrtToolStripMenuItem = _exportToSrtToolStripMenuItem                         ;
					exportToSamiToolStripMenuItem = _exportToSamiToolStripMenuItem                       ;
					exportToCastToolStripMenuItem = _exportToCastToolStripMenuItem                       ;
					exportToSbvToolStripMenuItem = _exportToSbvToolStripMenuItem                         ;
					exportToLambdaToolStripMenuItem = _exportToLambdaToolStripMenuItem                   ;
					exportToXSubtitleToolStripMenuItem = _exportToXSubtitleToolStripMenuItem             ;
					exportToSrv3ToolStripMenuItem = _exportToSrv3ToolStripMenuItem                       ;
					exportToWebVttToolStripMenuItem = _exportToWebVttToolStripMenuItem                   ;
					exportToXlsSubToolStripMenuItem = _exportToXlsSubToolStripMenuItem                   ;
					exportToOdsSubToolStripMenuItem = _exportToOdsSubToolStripMenuItem                   ;
					exportToOxcToolStripMenuItem = _exportToOxcToolStripMenuItem                         ;
					exportToOxvToolStripMenuItem = _exportToOxvToolStripMenuItem                         ;
					exportToOxzToolStripMenuItem = _exportToOxzToolStripMenuItem                         ;
					exportWritingTextToolStripMenuItem = _exportWritingTextToolStripMenuItem             ;
					editValueToolStripMenuItem = _editValueToolStripMenuItem                             ;
					commitToolStripMenuItem = _commitToolStripMenuItem                                   ;
					cancelEditingToolStripMenuItem = _cancelEditingToolStripMenuItem                     ;
					undoToolStripMenuItem = _undoToolStripMenuItem                                       ;
					redoToolStripMenuItem = _redoToolStripMenuItem                                       ;
					cutToolStripMenuItem = _cutToolStripMenuItem                                         ;
					copyToolStripMenuItem = _copyToolStripMenuItem                                       ;
					pasteToolStripMenuItem = _pasteToolStripMenuItem                                     ;
					deleteToolStripMenuItem = _deleteToolStripMenuItem                                   ;
					findToolStripMenuItem = _findToolStripMenuItem                                       ;
					stringMemoryToolStripMenuItem = _stringMemoryToolStripMenuItem                       ;
					selectAllToolStripMenuItem = _selectAllToolStripMenuItem                             ;
					rewindToolStripMenuItem = _rewindToolStripMenuItem                                   ;
					skipToolStripMenuItem = _skipToolStripMenuItem                                       ;
					frameControlToolStripMenuItem = _frameControlToolStripMenuItem                       ;
					backToPrevFrameToolStripMenuItem = _backToPrevFrameToolStripMenuItem                 ;
					goToNextFrameToolStripMenuItem = _goToNextFrameToolStripMenuItem                     ;
					playCurrentFrameToolStripMenuItem = _playCurrentFrameToolStripMenuItem               ;
					jumpToolStripMenuItem = _jumpToolStripMenuItem                                       ;
					jumpToCurrentRowStartToolStripMenuItem = _jumpToCurrentRowStartToolStripMenuItem     ;
					jumpToCurrentRowEndToolStripMenuItem = _jumpToCurrentRowEndToolStripMenuItem         ;
					timeSearchToolStripMenuItem = _timeSearchToolStripMenuItem                           ;
					bookmarkToolStripMenuItem = _bookmarkToolStripMenuItem                               ;
					changeAspectRatioToolStripMenuItem = _changeAspectRatioToolStripMenuItem             ;
					timeCodeSettingToolStripMenuItem = _timeCodeSettingToolStripMenuItem                 ;
					timeShiftEditToolStripMenuItem = _timeShiftEditToolStripMenuItem                     ;
					setSubFontToolStripMenuItem = _setSubFontToolStripMenuItem                           ;
					editMenuSubToolStripMenuItem = _editMenuSubToolStripMenuItem                         ;
					setMenuSignImageToolStripMenuItem = _setMenuSignImageToolStripMenuItem               ;
					sortByStartTimeToolStripMenuItem = _sortByStartTimeToolStripMenuItem                 ;
					renumberSubtitlesToolStripMenuItem = _renumberSubtitlesToolStripMenuItem             ;
					autoAppendRubiesAllToolStripMenuItem = _autoAppendRubiesAllToolStripMenuItem         ;
					cleanupToolStripMenuItem = _cleanupToolStripMenuItem                                 ;
					createSignRowsFromSubToolStripMenuItem = _createSignRowsFromSubToolStripMenuItem     ;
					createGuideMediaRowsFromSubToolStripMenuItem = _createGuideMediaRowsFromSubToolStripMenuItem   ;
					openSignFilesFromFolderToolStripMenuItem = _openSignFilesFromFolderToolStripMenuItem               ;
					openGuideMediaFilesFromFolderToolStripMenuItem = _openGuideMediaFilesFromFolderToolStripMenuItem   ;
					showOkosukeWebPageToolStripMenuItem = _showOkosukeWebPageToolStripMenuItem           ;
					//左右メインパネル
					splitContainer = _splitContainer ;
					//上下スクリーンパネル
					screenSplitContainer = _screenSplitContainer ;
					//コントロールパネル
					speedRatioButton = _speedRatioButton ;
					// The play, pause, stop and chapter buttons were passed to the base
					// constructor instead, so from the control panel this block keeps only the
					// speed button and the two frame-step buttons.
					backToPrevFrameButton = _backToPrevFrameButton             ;
					goToNextFrameButton = _goToNextFrameButton               ;
					//セカンダリパネル
					equalizerButton = _equalizerButton ;
					//ガイドパネル
					guidePanel = _guidePanel ;
					//ツールパネル
					toolControl = _toolControl ;
					//字幕編集データグリッド前面パネル
					subEditingSplitContainer = _subEditingSplitContainer ;
					//字幕編集データグリッド
					subDataGridView = _subDataGridView ;
					// Of the eleven subtitle columns, subLockedColumn, subLayoutColumn and
					// subLengthPerSecColumn get no saved width later on; the other eight are sized
					// from EditorConfig values once the config is loaded.
					subLockedColumn = _subLockedColumn ;
					subIdColumn = _subIdColumn ;
					subTitleColumn = _subTitleColumn ;
					subStartColumn = _subStartColumn ;
					subEndColumn = _subEndColumn ;
					subDurationColumn = _subDurationColumn ;
					subLengthPerSecColumn = _subLengthPerSecColumn ;
					subLayoutColumn = _subLayoutColumn ;
					subOriginalTextColumn = _subOriginalTextColumn ;
					subTextColumn = _subTextColumn ;
					subCommentColumn = _subCommentColumn ;
					//字幕行編集パネル
					subEditButton = _subEditButton ;
					expandSubEditingAreaButton = _expandSubEditingAreaButton ;
					collapseSubEditingAreaButton = _collapseSubEditingAreaButton ;
					subEditingControl = _subEditingControl ;
					//サイン編集データグリッド
					signDataGridView = _signDataGridView ;
					// All eight sign columns are later given widths from the config, and they are
					// passed to DataManager in the same order as they are assigned here.
					signIdColumn = _signIdColumn ;
					signTitleColumn = _signTitleColumn ;
					signStartColumn = _signStartColumn ;
					signEndColumn = _signEndColumn ;
					signDurationColumn = _signDurationColumn ;
					signStartInSignVideoColumn = _signStartInSignVideoColumn ;
					signFileNameColumn = _signFileNameColumn ;
					signCommentColumn = _signCommentColumn ;
					//ガイド編集データグリッド
					guideMediaDataGridView = _guideMediaDataGridView ;
					guideMediaIdColumn = _guideMediaIdColumn ;
					guideMediaTitleColumn = _guideMediaTitleColumn ;
					guideMediaStartColumn = _guideMediaStartColumn ;
					guideMediaFileNameColumn = _guideMediaFileNameColumn ;
					guideMediaPhoneticColumn = _guideMediaPhoneticColumn ;
					// guideMediaVoiceColumn is the only combo-box column among the guide columns;
					// like the other seven, it is sized from the config further down.
					guideMediaVoiceColumn = _guideMediaVoiceColumn ;
					guideMediaSpeedColumn = _guideMediaSpeedColumn ;
					guideMediaCommentColumn = _guideMediaCommentColumn ;
					//書き起こしパネル
					writePanel = _writePanel ;
					//セルコンテキストメニュー
					editValueCellsToolStripMenuItem = _editValueCellsToolStripMenuItem ;
					cutCellsToolStripMenuItem = _cutCellsToolStripMenuItem ;
					copyCellsToolStripMenuItem = _copyCellsToolStripMenuItem ;
					pasteCellsToolStripMenuItem = _pasteCellsToolStripMenuItem ;
					deleteCellsToolStripMenuItem = _deleteCellsToolStripMenuItem ;
					selectRowToolStripMenuItem = _selectRowToolStripMenuItem ;
					//行コンテキストメニュー
					cutRowToolStripMenuItem = _cutRowToolStripMenuItem ;
					copyRowToolStripMenuItem = _copyRowToolStripMenuItem ;
					insertRowFromClipboardToolStripMenuItem = _insertRowFromClipboardToolStripMenuItem ;
					insertRowFromClipboardPreviousToolStripMenuItem = _insertRowFromClipboardPreviousToolStripMenuItem ;
					insertRowFromClipboardNextToolStripMenuItem = _insertRowFromClipboardNextToolStripMenuItem ;
					insertDefaultRowToolStripMenuItem = _insertDefaultRowToolStripMenuItem ;
					insertDefaultRowPreviousToolStripMenuItem = _insertDefaultRowPreviousToolStripMenuItem ;
					insertDefaultRowNextToolStripMenuItem = _insertDefaultRowNextToolStripMenuItem ;
					deleteRowToolStripMenuItem = _deleteRowToolStripMenuItem ;
					joinRowsToolStripMenuItem = _joinRowsToolStripMenuItem ;
					splitRowToolStripMenuItem = _splitRowToolStripMenuItem ;
					splitRowWithCopyToolStripMenuItem = _splitRowWithCopyToolStripMenuItem ;
					splitRowWithFirstLineEndToolStripMenuItem = _splitRowWithFirstLineEndToolStripMenuItem ;
					// The separator is stored together with the row menu items but gets no event
					// handler in this constructor.
					rowsContextMenuStripSeparator = _rowsContextMenuStripSeparator ;
					italicizeRowsToolStripMenuItem = _italicizeRowsToolStripMenuItem ;
					changeColorRowsToolStripMenuItem = _changeColorRowsToolStripMenuItem  ;
					switchToGeneralColorForwardRowsToolStripMenuItem = _switchToGeneralColorForwardRowsToolStripMenuItem  ;
					switchToGeneralColorBackwardRowsToolStripMenuItem = _switchToGeneralColorBackwardRowsToolStripMenuItem  ;
					changeColorWithDialogRowsToolStripMenuItem = _changeColorWithDialogRowsToolStripMenuItem   ;
					changeAlignmentRowsToolStripMenuItem = _changeAlignmentRowsToolStripMenuItem  ;
					changeAlignmentToBottomLeftRowsToolStripMenuItem = _changeAlignmentToBottomLeftRowsToolStripMenuItem  ;
					changeAlignmentToBottomCenterRowsToolStripMenuItem = _changeAlignmentToBottomCenterRowsToolStripMenuItem  ;
					changeAlignmentToBottomRightRowsToolStripMenuItem = _changeAlignmentToBottomRightRowsToolStripMenuItem  ;
					changeAlignmentToRightTopRowsToolStripMenuItem = _changeAlignmentToRightTopRowsToolStripMenuItem  ;
					changeAlignmentToLeftTopRowsToolStripMenuItem = _changeAlignmentToLeftTopRowsToolStripMenuItem  ;
					changeArrangementRowsToolStripMenuItem = _changeArrangementRowsToolStripMenuItem  ;
					changeArrangementToHeadRowsToolStripMenuItem = _changeArrangementToHeadRowsToolStripMenuItem  ;
					changeArrangementToCenterRowsToolStripMenuItem = _changeArrangementToCenterRowsToolStripMenuItem  ;
					changeArrangementToFootRowsToolStripMenuItem = _changeArrangementToFootRowsToolStripMenuItem  ;
					autoAppendRubiesRowsToolStripMenuItem = _autoAppendRubiesRowsToolStripMenuItem ;
					takeSubTextToOriginalTextToolStripMenuItem = _takeSubTextToOriginalTextToolStripMenuItem ;
					moveSubTextToOriginalTextToolStripMenuItem = _moveSubTextToOriginalTextToolStripMenuItem ;
					copySubTextToOriginalTextToolStripMenuItem = _copySubTextToOriginalTextToolStripMenuItem ;
					sendSubTextToWritingTextToolStripMenuItem  = _sendSubTextToWritingTextToolStripMenuItem ;
					sendSubTextToWritingTextAppendToolStripMenuItem  = _sendSubTextToWritingTextAppendToolStripMenuItem ;
					sendSubTextToWritingTextOverwriteToolStripMenuItem  = _sendSubTextToWritingTextOverwriteToolStripMenuItem ;
					changeTitleToolStripMenuItem = _changeTitleToolStripMenuItem ;
					switchLockedToolStripMenuItem = _switchLockedToolStripMenuItem ;
					lockRowToolStripMenuItem = _lockRowToolStripMenuItem ;
					unlockRowToolStripMenuItem = _unlockRowToolStripMenuItem ;
					// The field is named swapLockedForUnlockedAllRows while the parameter says
					// swapLockedForUnlockAllRows; the Click wiring further down goes through the
					// field.
					swapLockedForUnlockedAllRowsToolStripMenuItem = _swapLockedForUnlockAllRowsToolStripMenuItem ;
					unlockAllRowsToolStripMenuItem = _unlockAllRowsToolStripMenuItem ;
					//コンテキストメニュー
					cellsContextMenuStrip = _cellsContextMenuStrip ;
					// Both context strips are passed to the Initialize call of all three grids, so
					// the subtitle, sign and guide grids share the same cell and row menus.
					rowsContextMenuStrip = _rowsContextMenuStrip ;
					//再生用メディア
					openMediaFileWithSoundToolStripMenuItem = _openMediaFileWithSoundToolStripMenuItem ;
					openMediaFileWithoutSoundToolStripMenuItem = _openMediaFileWithoutSoundToolStripMenuItem ;
					//波形表示
					showWaveToolStripMenuItem = _showWaveToolStripMenuItem ;
					hideWaveToolStripMenuItem = _hideWaveToolStripMenuItem ;
					// waveSplitContainer's SplitterMoved is routed to MainForm_SizeChanged below,
					// and soundWavePanel is the last argument given to the DataManager
					// constructor.
					waveSplitContainer = _waveSplitContainer ;
					soundWavePanel = _soundWavePanel ;

				//静的インスタンスに自分自身を登録
					Current = this ;

				//WDM ストリーミングインスタンスに自分自身を登録
					DshowControler.Current = dshow ;

				//データ管理オブジェクト作成
					dataManager = new DataManager ( this , toolControl , subDataGridView , 
													subLockedColumn     , subIdColumn    , subTitleColumn , 
					                                subStartColumn      , subEndColumn   , subDurationColumn ,
					                                subLengthPerSecColumn , subLayoutColumn  , 
					                                subOriginalTextColumn , subTextColumn  , subCommentColumn , 
					                                subEditingControl , 
					                                signDataGridView  , signIdColumn   , signTitleColumn ,
					                                signStartColumn   , signEndColumn  , signDurationColumn ,
					                                signStartInSignVideoColumn , signFileNameColumn  , 
					                                signCommentColumn , 
					                                guideMediaDataGridView , guideMediaIdColumn , 
					                                guideMediaTitleColumn , guideMediaStartColumn , 
					                                guideMediaFileNameColumn , guideMediaPhoneticColumn , 
					                                guideMediaVoiceColumn , guideMediaSpeedColumn , 
					                                guideMediaCommentColumn , writePanel , soundWavePanel ) ;

				//静的インスタンスに登録
					DataManager.Current = dataManager ;

				//コンフィグファイル読み込み＆コントロール初期化処理
					if ( edition == EnumEdition.OkosukePro3 || 
						 edition == EnumEdition.OkosukePro ||
						 edition == EnumEdition.OkosukeForGuide ||
						 edition == EnumEdition.OkosukeCommunity || 
						 edition == EnumEdition.OkosukeForDvd ||
						 edition == EnumEdition.BarriorFreeEditorForLibrary )
					{
						// Each of the six editions gets a config path. OkosukePro and
						// OkosukeForDvd both map to OKOSUKE_PRO_CONFIG, so those two editions load
						// the same settings file.
						string configPath ;

						switch ( edition )
						{
							case EnumEdition.OkosukePro3 :
								 {
									configPath = Player.OKOSUKE_PRO3_CONFIG ;
									break ;
								}
							case EnumEdition.OkosukeCommunity :
								 {
									configPath = Player.OKOSUKE_COMMUNITY_CONFIG ;
									break ;
								}
							case EnumEdition.OkosukeForGuide :
								 {
									configPath = Player.OKOSUKE_GUIDE_CONFIG ;
									break ;
								}
							case EnumEdition.OkosukePro :
								 {
									configPath = Player.OKOSUKE_PRO_CONFIG ;
									break ;
								}
							case EnumEdition.OkosukeForDvd :
								 {
									configPath = Player.OKOSUKE_PRO_CONFIG ;
									break ;
								}
							case EnumEdition.BarriorFreeEditorForLibrary :
								 {
									configPath = Player.BFEDITOR_CONFIG ;
									break ;
								}
							// This branch cannot be reached while the enclosing if lists exactly
							// the six editions handled above. C# definite-assignment rules still
							// require it, because configPath must be assigned on every path before
							// File.Exists reads it.
							default :
								 {
									configPath = Player.OKOSUKE_PRO3_CONFIG ;
									break ;
								}
						}

						// When the file is present it is deserialized; when it is absent, defaults
						// come from a new EditorConfig built for the edition. Nothing is written
						// back to disk at this point.
						if ( File.Exists ( configPath ) )
						{
							// This FileStream overload opens the file for read and write access,
							// so a config file that cannot be opened for writing throws here, and
							// the outer catch then skips all remaining setup.
							using ( FileStream fs = new FileStream ( configPath , FileMode.Open ) )
							{
								XmlSerializer serializer = new XmlSerializer ( typeof ( EditorConfig ) ) ;
								// Malformed XML, or a root element that does not match
								// EditorConfig, makes Deserialize throw InvalidOperationException.
								// That exception also ends the constructor early through the outer
								// catch.
								config = ( EditorConfig ) serializer.Deserialize ( fs ) ;
							}
						}
						else
						{
							// The new EditorConfig is built from the edition alone, so on a first
							// run every saved size and option comes from its defaults.
							config = new EditorConfig ( edition ) ;
						}

						// At this point EditorConfig.Current and the config field refer to the
						// same object, so a change made through either one is seen through the
						// other.
						EditorConfig.Current = ( EditorConfig ) config ;

						//ポップアップパネル作成
						timeShiftForm = new ZaltaLix.TimeShiftForm ( ref config ) ;
						// With StartPosition set to Manual, the form's Location property decides
						// where it appears when shown; the system does not center or cascade it.
						timeShiftForm.StartPosition = FormStartPosition.Manual ;

						// Like timeShiftForm, the video-size, font-size and volume forms take the
						// config field by ref, which lets them assign a different object to that
						// field.
						videoSizeForm = new VideoSizeForm ( ref config ) ;
						videoSizeForm.StartPosition = FormStartPosition.Manual ;

						fontSizeForm = new FontSizeForm ( ref config ) ;
						fontSizeForm.StartPosition = FormStartPosition.Manual ;

						volumeForm = new VolumeForm ( ref config ) ;
						volumeForm.StartPosition = FormStartPosition.Manual ;

						//画面パネル初期化
						_screenPanel.Initialize ( dshow , assistant ) ;

						//倍速再生パネル作成
						speedRatioForm = new SpeedRatioForm ( ( EditorConfig ) config ) ;
						// speedRatioForm receives the config cast to EditorConfig by value, while
						// equalizerForm below receives the dshow instance instead of any config.
						speedRatioForm.StartPosition = FormStartPosition.Manual ;

						//イコライザーパネル作成
						equalizerForm = new EqualizerForm ( dshow ) ;
						equalizerForm.StartPosition = FormStartPosition.Manual ;
					}


				//検索パネル作成
					findForm = new FindForm ( edition , dataManager , ( EditorConfig ) config ) ;
				//備忘録作成
					stringMemoryForm = new StringMemoryForm ( dataManager ) ;
				//しおり作成
					bookmarkForm = new BookmarkForm ( dataManager , dshow ) ;


				//グリッドパネル初期化
					subDataGridView.Initialize ( this , dataManager , dshow , cellsContextMenuStrip , cutCellsToolStripMenuItem , copyCellsToolStripMenuItem , rowsContextMenuStrip ) ;
					subEditingControl.Initialize ( edition ) ;
					// The three grids share the same DataManager, dshow instance, context menus
					// and cut and copy items. subEditingControl and writePanel are initialized
					// with the edition only.
					signDataGridView.Initialize ( this , dataManager , dshow , cellsContextMenuStrip , cutCellsToolStripMenuItem , copyCellsToolStripMenuItem , rowsContextMenuStrip ) ;
					guideMediaDataGridView.Initialize ( this , dataManager , dshow , cellsContextMenuStrip , cutCellsToolStripMenuItem , copyCellsToolStripMenuItem , rowsContextMenuStrip ) ;
					writePanel.Initialize ( edition ) ;

				//タイマー初期化
					paintTimer      = new Timer () ;
					// paintTimer and autoScrollTimer are created here but enabled only near the
					// end of setup, after isForbiddenPaint and the scroll flags have been cleared.
					paintTimer.Interval = PAINT_TIMER_INTERVAL ;
					autoScrollTimer = new Timer () ;
					autoScrollTimer.Interval = AUTO_SCROLL_TIMER_INTERVAL ;
					// backupTimer gets neither an Interval nor Enabled in this constructor. A
					// Windows Forms Timer starts disabled with a 100 ms interval, so Backup never
					// fires until other code starts this timer.
					backupTimer     = new Timer () ;

				//コンポーネント初期化
					if ( edition == EnumEdition.OkosukePro3 || 
						 edition == EnumEdition.OkosukePro ||
						 edition == EnumEdition.OkosukeForGuide ||
						 edition == EnumEdition.OkosukeCommunity || 
						 edition == EnumEdition.OkosukeForDvd ||
						 edition == EnumEdition.BarriorFreeEditorForLibrary )
					{
						//OKO専用
						if ( edition == EnumEdition.OkosukeCommunity )
						{
							( ( EditorConfig ) config ).TimeCode = TimeCode.DeciSeconds ;
							// The Community edition writes DeciSeconds into the loaded config
							// object, replacing whatever time code the file held. It then plays at
							// 10 frames per second, so one frame lasts 100 ms, one tenth of a
							// second, which matches that time code.
							dataManager.Initialize ( TimeSpan.Zero , TimeCode.DeciSeconds , ( ( EditorConfig ) config ).FrameUnit ) ;
							dshow.SetFrameRate ( 10 ) ;
						}
						//エディタMk2専用
						else if ( edition == EnumEdition.OkosukePro3 || edition == EnumEdition.OkosukePro )
						{
							// Only Pro3 and Pro take both the time code and the frame unit from
							// the config; the first argument to Initialize is TimeSpan.Zero for
							// every edition.
							dataManager.Initialize ( TimeSpan.Zero , ( ( EditorConfig ) config ).TimeCode , ( ( EditorConfig ) config ).FrameUnit ) ;
							// The playback rate follows the time code: NonDropFrames29_97 and DeciSeconds both give
							// 29.97, NonDropFrames23_976 gives 23.976, NonDropFrames24_0 gives 24, and NonDropFrames25_0 gives 25.
							// Any other value falls back to 29.97.
							switch ( ( ( EditorConfig ) config ).TimeCode )
							{
								case TimeCode.NonDropFrames29_97 :
									 { dshow.SetFrameRate ( 29.97 ) ; break ; }
								case TimeCode.NonDropFrames23_976 :
									 { dshow.SetFrameRate ( 23.976 ) ; break ; }
								case TimeCode.NonDropFrames24_0 :
									 { dshow.SetFrameRate ( 24 ) ; break ; }
								case TimeCode.NonDropFrames25_0 :
									 { dshow.SetFrameRate ( 25 ) ; break ; }
								case TimeCode.DeciSeconds :
									 { dshow.SetFrameRate ( 29.97 ) ; break ; }
								default :
									 { dshow.SetFrameRate ( 29.97 ) ; break ; }
							}
						}
						else
						{
							// Guide, Pro2 and BFEditor ignore the time code and frame unit in
							// their config. They always use MilliSeconds with microsecond units at
							// 29.97.
							dataManager.Initialize ( TimeSpan.Zero , TimeCode.MilliSeconds , FrameUnit.Normal ) ;
							// This else branch covers the remaining three editions allowed by the
							// guard: OkosukeForGuide, OkosukeForDvd and
							// BarriorFreeEditorForLibrary.
							dshow.SetFrameRate ( 29.97 ) ;
						}

						// assistant is initialized only after the DataManager and the frame rate
						// have been set. It receives the same config object and two window-message
						// constants from ScreenPanel and SubScreenPanel.
						assistant.Initialize ( this , dshow , screen , captionPanel , signPanel , ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG , SubScreenPanel.SIGN_COMPLETE_WINDOW_MSG , config );

						( ( EditorConfig ) config ).Initialize ( edition , this , dshow , assistant , dataManager , timeShiftForm , 
																fontSizeForm , volumeForm , toolControl , speedRatioForm ) ;
						// EditorConfig.Initialize receives the forms, toolControl and
						// speedRatioForm before toolControl.Initialize runs with that same config.
						toolControl.Initialize ( this , ( EditorConfig ) config , dataManager , subDataGridView , subIdColumn , subTextColumn ) ;

						// The four SetValue calls come after both Initialize calls. equalizerForm
						// and timeShiftForm get no SetValue call here.
						videoSizeForm.SetValue () ;
						fontSizeForm.SetValue () ;
						volumeForm.SetValue () ;
						speedRatioForm.SetValue () ;
					}

				//イベントデリゲータ追加

					//メニュー
					createNewToolStripMenuItem.Click += new EventHandler ( CreateNew ) ;
					// Handlers are attached with +=, so running this wiring a second time on the
					// same menu items would make a single click run its handler twice.
					openOxkFileToolStripMenuItem.Click += new EventHandler ( OpenOxkFile ) ; 
					openBackupFileToolStripMenuItem.Click += new EventHandler ( OpenBackupFile ) ;
					saveToolStripMenuItem.Click += new EventHandler ( Save ) ;
					saveAsToolStripMenuItem.Click += new EventHandler ( SaveAs ) ;
					importFromSrtToolStripMenuItem.Click += new EventHandler ( ImportFromSrt ) ;
					importFromSbvToolStripMenuItem.Click += new EventHandler ( ImportFromSbv ) ;
					importFromLambdaToolStripMenuItem.Click += new EventHandler ( ImportFromLambda ) ;
					importFromWebVttToolStripMenuItem.Click += new EventHandler ( ImportFromWebVtt ) ;
					importFromSrv3ToolStripMenuItem.Click += new EventHandler ( ImportFromSrv3 ) ;
					importFromXSubtitleToolStripMenuItem.Click += new EventHandler ( ImportFromXSubtitle ) ;
					importFromNabToolStripMenuItem.Click += new EventHandler ( ImportFromNab ) ;
					importFromElraRoCsvToolStripMenuItem.Click += new EventHandler ( ImportFromElraRoCsv ) ;
					importSubFromXlsToolStripMenuItem.Click += new EventHandler ( ImportSubFromXls ) ;
					importSubFromOdsToolStripMenuItem.Click += new EventHandler ( ImportSubFromOds ) ;
					importFromOxkToolStripMenuItem.Click += new EventHandler ( ImportFromOxk ) ;
					importWritingTextToolStripMenuItem.Click += new EventHandler ( ImportWritingText ) ;
					exportToSrtToolStripMenuItem.Click += new EventHandler ( ExportToSrt ) ;
					exportToSamiToolStripMenuItem.Click += new EventHandler ( ExportToSami ) ;
					exportToCastToolStripMenuItem.Click += new EventHandler ( ExportToCast ) ;
					exportToSbvToolStripMenuItem.Click += new EventHandler ( ExportToSbv ) ;
					exportToLambdaToolStripMenuItem.Click += new EventHandler ( ExportToLambda ) ;
					exportToXSubtitleToolStripMenuItem.Click += new EventHandler ( ExportToXSubtitle ) ;
					exportToSrv3ToolStripMenuItem.Click += new EventHandler ( ExportToSrv3 ) ;
					exportToWebVttToolStripMenuItem.Click += new EventHandler ( ExportToWebVtt ) ;
					exportToXlsSubToolStripMenuItem.Click += new EventHandler ( ExportToXlsSub ) ;
					exportToOdsSubToolStripMenuItem.Click += new EventHandler ( ExportToOdsSub ) ;
					exportToOxcToolStripMenuItem.Click += new EventHandler ( ExportToOxc ) ;
					exportToOxvToolStripMenuItem.Click += new EventHandler ( ExportToOxv ) ;
					exportToOxzToolStripMenuItem.Click += new EventHandler ( ExportToOxz ) ;
					exportWritingTextToolStripMenuItem.Click += new EventHandler ( ExportWritingText ) ;
					editValueToolStripMenuItem.Click += new EventHandler ( EditValue ) ;
					commitToolStripMenuItem.Click += new EventHandler ( Commit ) ;
					// Cancel editing runs EndSubEdit, the same handler that
					// subEditingControl.EndEdit triggers below.
					cancelEditingToolStripMenuItem.Click += new EventHandler ( EndSubEdit ) ;
					undoToolStripMenuItem.Click += new EventHandler ( Undo ) ;
					redoToolStripMenuItem.Click += new EventHandler ( Redo ) ;
					// Cut, Copy, Paste and Delete share their handlers with the matching items in
					// the cell context menu, so both routes behave the same way.
					cutToolStripMenuItem.Click += new EventHandler ( Cut ) ;
					copyToolStripMenuItem.Click += new EventHandler ( Copy ) ;
					pasteToolStripMenuItem.Click += new EventHandler ( Paste ) ;
					deleteToolStripMenuItem.Click += new EventHandler ( Delete ) ;
					findToolStripMenuItem.Click += new EventHandler ( Find ) ;
					stringMemoryToolStripMenuItem.Click += new EventHandler ( ShowStringMemory ) ;
					selectAllToolStripMenuItem.Click += new EventHandler ( SelectAll ) ;
					rewindToolStripMenuItem.Click += new EventHandler ( Rewind ) ;
					skipToolStripMenuItem.Click += new EventHandler ( Skip ) ;
					// The frame-step menu items share BackToPrevFrame and GoToNextFrame with the
					// two frame buttons wired below.
					backToPrevFrameToolStripMenuItem.Click += new EventHandler ( BackToPrevFrame ) ;
					goToNextFrameToolStripMenuItem.Click += new EventHandler ( GoToNextFrame ) ;
					playCurrentFrameToolStripMenuItem.Click += new EventHandler ( PlayCurrentFrame ) ;
					jumpToCurrentRowStartToolStripMenuItem.Click += new EventHandler ( JumpToCurrentRowStart ) ;
					jumpToCurrentRowEndToolStripMenuItem.Click += new EventHandler ( JumpToCurrentRowEnd ) ;
					// TimeSearch is also run when positionPanel is clicked.
					timeSearchToolStripMenuItem.Click += new EventHandler ( TimeSearch ) ;
					bookmarkToolStripMenuItem.Click += new EventHandler ( ShowBookmark ) ;
					changeAspectRatioToolStripMenuItem.Click += new EventHandler ( ChangeAspectRatio ) ;
					timeCodeSettingToolStripMenuItem.Click += new EventHandler ( TimeCodeSetting ) ;
					timeShiftEditToolStripMenuItem.Click += new EventHandler ( TimeShiftEdit ) ;
					setSubFontToolStripMenuItem.Click += new EventHandler ( SetSubFont ) ;
					editMenuSubToolStripMenuItem.Click += new EventHandler ( EditMenuSub ) ;
					setMenuSignImageToolStripMenuItem.Click += new EventHandler ( SetMenuSignImage ) ;
					sortByStartTimeToolStripMenuItem.Click += new EventHandler ( SortByStartTime ) ;
					renumberSubtitlesToolStripMenuItem.Click += new EventHandler ( RenumberSubtitles ) ;
					autoAppendRubiesAllToolStripMenuItem.Click += new EventHandler ( AutoAppendRubiesAll ) ;
					cleanupToolStripMenuItem.Click += new EventHandler ( Cleanup ) ;	
					createSignRowsFromSubToolStripMenuItem.Click += new EventHandler ( CreateSignRowsFromSub ) ;
					createGuideMediaRowsFromSubToolStripMenuItem.Click += new EventHandler ( CreateGuideMediaRowsFromSub ) ;
					openSignFilesFromFolderToolStripMenuItem.Click += new EventHandler ( OpenSignFilesFromFolder ) ;
					openGuideMediaFilesFromFolderToolStripMenuItem.Click += new EventHandler ( OpenGuideMediaFilesFromFolder ) ;
					showOkosukeWebPageToolStripMenuItem.Click += new EventHandler ( ShowOkosukeWebPage ) ;

					//左右メインパネル
					//ここに入っているイベントはMainFormのイベントになる...
					splitContainer.SplitterMoved += new SplitterEventHandler ( this.MainForm_SizeChanged ) ;

					//上下スクリーンパネル
					//ここに入っているイベントはMainFormのイベントになる...
					screenSplitContainer.SplitterMoved += new SplitterEventHandler ( this.MainForm_SizeChanged ) ;

					//波形パネル
					//ここに入っているイベントはMainFormのイベントになる...
					waveSplitContainer.SplitterMoved += new SplitterEventHandler ( this.MainForm_SizeChanged ) ;

					//全体のClickイベント
					controlPanel.Enter += new EventHandler ( control_Enter ) ;
					// control_Enter is attached both as an EventHandler (to Enter and Deactivate)
					// and as a MouseEventHandler (to MouseUp). Delegate contravariance lets one
					// method bind to both because MouseEventArgs derives from EventArgs, so its
					// second parameter must stay EventArgs or a base of it.
					speedRatioForm.Deactivate += new EventHandler ( control_Enter ) ;
					fontSizeForm.Deactivate += new EventHandler ( control_Enter ) ;
					volumeForm.Deactivate += new EventHandler ( control_Enter ) ;
					equalizerForm.Deactivate += new EventHandler ( control_Enter ) ;
					videoSizeForm.Deactivate += new EventHandler ( control_Enter ) ;
					timeShiftForm.Deactivate += new EventHandler ( control_Enter ) ;
					subEditButton.Enter += new EventHandler ( control_Enter ) ;
					// MouseUp on each of the four split containers runs control_Enter, so
					// releasing the mouse after dragging a splitter goes through the same handler
					// as entering the control panel.
					splitContainer.MouseUp += new MouseEventHandler ( control_Enter ) ;
					screenSplitContainer.MouseUp += new MouseEventHandler ( control_Enter ) ;
					waveSplitContainer.MouseUp += new MouseEventHandler ( control_Enter ) ;
					subEditingSplitContainer.MouseUp += new MouseEventHandler ( control_Enter ) ;

					//字幕編集
					subEditButton.Click += new EventHandler ( BeginSubEdit ) ;
					// Editing a subtitle row can start from the edit button or from a double-click
					// on the lower panel of subEditingSplitContainer.
					subEditingSplitContainer.Panel2.DoubleClick += new EventHandler ( BeginSubEdit ) ;
					// Commit runs whenever the subtitle grid gains focus or its selection changes,
					// in addition to running from the Commit menu item.
					subDataGridView.Enter += new EventHandler ( Commit ) ;
					subDataGridView.SelectionChanged += new EventHandler ( Commit ) ;
					subEditingControl.EndEdit += new EventHandler ( EndSubEdit ) ;
					expandSubEditingAreaButton.Click += new EventHandler ( ExpandSubEditingArea ) ;
					collapseSubEditingAreaButton.Click += new EventHandler ( CollapseSubEditingArea ) ;

					//付属画面のキ−イベント
					subDataGridView.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					// KeyDown from the three grids and the nine popup forms is routed to
					// OnKeyDown, so the editor's keys work while any of these has focus.
					signDataGridView.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					guideMediaDataGridView.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					speedRatioForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					fontSizeForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					volumeForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					equalizerForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					timeShiftForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					videoSizeForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					findForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					bookmarkForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
					stringMemoryForm.KeyDown += new KeyEventHandler ( OnKeyDown ) ;
							
					// KeyUp is routed from the same twelve sources to OnKeyUp, which keeps the
					// KeyDown and KeyUp pairs matched.
					subDataGridView.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					signDataGridView.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					guideMediaDataGridView.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					speedRatioForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					fontSizeForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					volumeForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					equalizerForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					timeShiftForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					videoSizeForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					findForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					bookmarkForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					stringMemoryForm.KeyUp += new KeyEventHandler ( OnKeyUp ) ;
					
					//コントロールパネルボタンイベント
					speedRatioButton.Click += new EventHandler ( ShowSpeedRatioForm ) ;
					backToPrevFrameButton.Click += new EventHandler ( BackToPrevFrame ) ;
					goToNextFrameButton.Click += new EventHandler ( GoToNextFrame ) ;

					//セカンダリーパネルボタンイベント
					equalizerButton.Click += new EventHandler ( ShowEqualizerForm ) ;

					//付属画面・ポジションパネルイベント
					positionPanel.Click += new EventHandler ( TimeSearch ) ;

					//タイマー関連
					paintTimer.Tick += new EventHandler ( PaintCells ) ;
					// Ticks drive the work: paintTimer repaints cells, autoScrollTimer scrolls the
					// wave, subTimer draws the guide and backupTimer runs Backup.
					autoScrollTimer.Tick += new EventHandler ( ScrollWave ) ;
					// subTimer is not created in this constructor, so it has to exist before this
					// line runs.
					subTimer.Tick += new EventHandler ( DrawGuide ) ;
					backupTimer.Tick += new EventHandler ( Backup ) ;

					//コンテキストメニュー
						//セル
						cutCellsToolStripMenuItem.Click += new System.EventHandler ( Cut ) ;
						copyCellsToolStripMenuItem.Click += new System.EventHandler ( Copy ) ;
						pasteCellsToolStripMenuItem.Click += new System.EventHandler ( Paste ) ;
						deleteCellsToolStripMenuItem.Click += new System.EventHandler ( Delete ) ;
						selectRowToolStripMenuItem.Click += new System.EventHandler ( SelectRow ) ;
						editValueCellsToolStripMenuItem.Click += new EventHandler ( EditValue ) ;

						//行
						cutRowToolStripMenuItem.Click += new System.EventHandler ( CutRow ) ;
						copyRowToolStripMenuItem.Click += new System.EventHandler ( CopyRow ) ;
						insertRowFromClipboardPreviousToolStripMenuItem.Click += new System.EventHandler ( InsertRowFromClipBoardPrevious ) ;
						insertRowFromClipboardNextToolStripMenuItem.Click += new System.EventHandler ( InsertRowFromClipBoardNext ) ;
						insertDefaultRowPreviousToolStripMenuItem.Click += new System.EventHandler ( InsertDefaultRowPrevious ) ;
						insertDefaultRowNextToolStripMenuItem.Click += new System.EventHandler ( InsertDefaultRowNext ) ;
						deleteRowToolStripMenuItem.Click += new System.EventHandler ( DeleteRow ) ;
						joinRowsToolStripMenuItem.Click += new System.EventHandler ( JoinRows ) ;
						splitRowWithCopyToolStripMenuItem.Click += new System.EventHandler ( SplitRowWithCopy ) ;
						splitRowWithFirstLineEndToolStripMenuItem.Click += new System.EventHandler ( SplitRowWithFirstLineEnd ) ;
						italicizeRowsToolStripMenuItem.Click += new System.EventHandler ( MakeItalic ) ;
						switchToGeneralColorForwardRowsToolStripMenuItem.Click += new System.EventHandler ( SwitchToGeneralColorForward ) ;
						switchToGeneralColorBackwardRowsToolStripMenuItem.Click += new System.EventHandler ( SwitchToGeneralColorBackward ) ;
						changeColorWithDialogRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeColor ) ;
						changeAlignmentToBottomLeftRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeAlignmentToBottomLeft ) ;
						changeAlignmentToBottomCenterRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeAlignmentToBottomCenter ) ;
						changeAlignmentToBottomRightRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeAlignmentToBottomRight ) ;
						changeAlignmentToRightTopRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeAlignmentToRightTop ) ;
						changeAlignmentToLeftTopRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeAlignmentToLeftTop ) ;
						changeArrangementToHeadRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeArrangementToHead ) ;
						changeArrangementToCenterRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeArrangementToCenter ) ;
						changeArrangementToFootRowsToolStripMenuItem.Click += new System.EventHandler ( ChangeArrangementToFoot ) ;
						autoAppendRubiesRowsToolStripMenuItem.Click += new System.EventHandler ( AutoAppendRubies ) ;
						moveSubTextToOriginalTextToolStripMenuItem.Click += new System.EventHandler ( MoveSubTextToOriginalText ) ;
						copySubTextToOriginalTextToolStripMenuItem.Click += new System.EventHandler ( CopySubTextToOriginalText ) ;
						sendSubTextToWritingTextAppendToolStripMenuItem.Click += new System.EventHandler ( SendSubTextToWritingTextAppend ) ;
						sendSubTextToWritingTextOverwriteToolStripMenuItem.Click += new System.EventHandler ( SendSubTextToWritingTextOverwrite ) ;
						changeTitleToolStripMenuItem.Click += new System.EventHandler ( ChangeTitle ) ;
						lockRowToolStripMenuItem.Click += new System.EventHandler ( LockSelectedRow ) ;
						unlockRowToolStripMenuItem.Click += new System.EventHandler ( UnlockSelectedRow ) ;
						swapLockedForUnlockedAllRowsToolStripMenuItem.Click += new EventHandler ( SwapLockedForUnlocledAllRows ) ;
						unlockAllRowsToolStripMenuItem.Click += new System.EventHandler ( UnlockAllRows ) ;

					//画面クリック時のイベント
					screen.Click += new EventHandler ( ScrollToCurrentPosition ) ;

					//再生用メディア選択
					openMediaFileWithSoundToolStripMenuItem.Click += new EventHandler ( openMediaFileWithSoundToolStripMenuItem_Click ) ; 
					// Each of the two media-opening items has its own _Click handler in Editor.
					openMediaFileWithoutSoundToolStripMenuItem.Click += new EventHandler ( openMediaFileWithoutSoundToolStripMenuItem_Click ) ;

					//波形
					showWaveToolStripMenuItem.Click += new EventHandler ( ShowSoundWavePanel ) ;
					// These two items start out hidden and disabled further below; only the
					// command-line wave path in this constructor makes hideWaveToolStripMenuItem
					// visible.
					hideWaveToolStripMenuItem.Click += new EventHandler ( HideSoundWavePanel ) ;

					//構成ファイル再読み込みイベントの登録
						( ( EditorConfig ) config ).LanguageChanged += new EventHandler ( this.OnLanguageChanged ) ;

				//メインフォームサイズを調整する
					if ( config != null )
					{
						// Width and Height are set before WindowState becomes Maximized, so the
						// saved size is the one the window returns to when it is restored.
						if ( config.IsMaximized )
						{
							mainForm.Width = config.Width ;
							mainForm.Height = config.Height ;
							mainForm.WindowState = FormWindowState.Maximized ;
						}
						else
						{
							mainForm.Width = config.Width ;
							mainForm.Height = config.Height ;
						}

						// One of the two full-screen methods is called either way, so the screen
						// state matches the config instead of whatever state the controls started
						// in.
						if ( config.IsFullScreen )
						{
							ApplyFullScreen () ;
						}
						else
						{
							ReleaseFullScreen () ;
						}

						// The three splitter distances and the column widths come straight from
						// EditorConfig with no range check in this constructor.
						waveSplitContainer.SplitterDistance = ( ( EditorConfig ) config ).WaveSplitterDistance ;
						splitContainer.SplitterDistance = ( ( EditorConfig ) config ).SplitterDistance ;
						screenSplitContainer.SplitterDistance = ( ( EditorConfig ) config ).ScreenSplitterDistance ;
						subIdColumn.Width = ( ( EditorConfig ) config ).SubIdColumnWidth ;
						subTitleColumn.Width = ( ( EditorConfig ) config ).SubTitleColumnWidth ;
						subStartColumn.Width = ( ( EditorConfig ) config ).SubStartColumnWidth ;
						subEndColumn.Width = ( ( EditorConfig ) config ).SubEndColumnWidth ;
						subDurationColumn.Width = ( ( EditorConfig ) config ).SubDurationColumnWidth ;
						subTextColumn.Width = ( ( EditorConfig ) config ).SubTextColumnWidth ;
						subOriginalTextColumn.Width = ( ( EditorConfig ) config ).SubOriginalTextColumnWidth ;
						subCommentColumn.Width = ( ( EditorConfig ) config ).SubCommentColumnWidth ;
						// These colours are fixed in code, not read from the config: characters
						// per second are shown in red, and original text and comments in blue.
						subLengthPerSecColumn.DefaultCellStyle.ForeColor = Color.Red ;
						subOriginalTextColumn.DefaultCellStyle.ForeColor = Color.Blue ;
						subCommentColumn.DefaultCellStyle.ForeColor = Color.Blue ;

						signIdColumn.Width = ( ( EditorConfig ) config ).SignIdColumnWidth ;
						signTitleColumn.Width = ( ( EditorConfig ) config ).SignTitleColumnWidth ;
						signStartColumn.Width = ( ( EditorConfig ) config ).SignStartColumnWidth ;
						signEndColumn.Width = ( ( EditorConfig ) config ).SignEndColumnWidth ;
						signDurationColumn.Width = ( ( EditorConfig ) config ).SignDurationColumnWidth ;
						signStartInSignVideoColumn.Width = ( ( EditorConfig ) config ).SignStartInSignVideoColumnWidth ;
						signFileNameColumn.Width = ( ( EditorConfig ) config ).SignFileNameColumnWidth ;
						signCommentColumn.Width = ( ( EditorConfig ) config ).SignCommentColumnWidth ;

						guideMediaIdColumn.Width = ( ( EditorConfig ) config ).GuideMediaIdColumnWidth ;
						guideMediaTitleColumn.Width = ( ( EditorConfig ) config ).GuideMediaTitleColumnWidth ;
						guideMediaStartColumn.Width = ( ( EditorConfig ) config ).GuideMediaStartColumnWidth ;
						guideMediaFileNameColumn.Width = ( ( EditorConfig ) config ).GuideMediaFileNameColumnWidth ;
						guideMediaPhoneticColumn.Width = ( ( EditorConfig ) config ).GuideMediaPhoneticColumnWidth ;
						guideMediaVoiceColumn.Width = ( ( EditorConfig ) config ).GuideMediaVoiceColumnWidth ;
						guideMediaSpeedColumn.Width = ( ( EditorConfig ) config ).GuideMediaSpeedColumnWidth ;
						guideMediaCommentColumn.Width = ( ( EditorConfig ) config ).GuideMediaCommentColumnWidth ;

						//スクリーンサイズ初期化
						screen.Height = ( int ) ( captionPanel.Height * config.ScreenRatio ) ;
						// Height is captionPanel height times ScreenRatio, truncated to int, and
						// width follows at 16:9. For example, a 400 px panel with a ratio of 0.75
						// gives height 300, then 300 * 16 = 4800, and 4800 / 9 = 533. Multiplying
						// before dividing matters: 16 / 9 in integer arithmetic is 1.
						screen.Width = screen.Height * 16 / 9 ;
						// The starting screen and caption sizes are stored in screenSize and
						// captionPanelSize after the screen has been sized.
						screenSize = screen.Size ;
						captionPanelSize = captionPanel.Size ;

						//サインパネル初期化
						signPanel.Visible = config.SignEnabled ;

						// The font-size and volume popups are hidden at start; the other popups
						// are not touched here.
						fontSizeForm.Visible = false ;
						volumeForm.Visible = false ;
					}


				//コントロールの初期化
					//メニュー
					{
						// The frame, jump and aspect-ratio menus start disabled, while the
						// bring-forward, delay and default time-shift items start enabled.
						frameControlToolStripMenuItem.Enabled = false ;
						jumpToolStripMenuItem.Enabled = false ;
						changeAspectRatioToolStripMenuItem.Enabled = false ;
						bringForwardToolStripMenuItem.Enabled = true ;
						delayToolStripMenuItem.Enabled = true ;
						defaultTimeShiftToolStripMenuItem.Enabled = true ;
					}

					//コントロールパネル
					{
						// The frame buttons start hidden and the speed button disabled. In this
						// constructor speedRatioButton is enabled again only after media opens
						// successfully on the command-line path.
						backToPrevFrameButton.Visible = false ;
						goToNextFrameButton.Visible = false ;
						speedRatioButton.Enabled = false ;
					}

					//ポジションパネル
					{
						// The font-size, volume, video-size and equalizer buttons all start
						// disabled; nothing in this constructor enables them again.
						fontSizeButton.Enabled = false ;
						volumeButton.Enabled = false ;
						videoSizeButton.Enabled = false ;
						equalizerButton.Enabled = false ;
					}

					// Only the expand button is visible at start; the collapse button is hidden.
					collapseSubEditingAreaButton.Visible = false ;

					splitContainer.BackColor = SystemColors.Control ;
					guidePanel.BackColor = Color.Black ;

					//画像リソースを読み込む
					backToPrevFrameButton.Image = new Bitmap ( typeof ( Editor ) , "PreviousFrameImage.png" ) ;
					goToNextFrameButton.Image = new Bitmap ( typeof ( Editor ) , "NextFrameImage.png" ) ;
					speedRatioButton.Image = new Bitmap ( typeof ( Editor ) , "Speed.png" ) ;
					equalizerButton.Image = new Bitmap ( typeof ( Editor ) , "Equalizer.png" ) ;
					expandSubEditingAreaButton.Image = new Bitmap ( typeof ( Editor ) , "Expand.png" ) ;
					collapseSubEditingAreaButton.Image = new Bitmap ( typeof ( Editor ) , "Collapse.png" ) ;

					//読み上げ用UIテキストを作る
					backToPrevFrameButton.AccessibleName = Properties.Resources.FrameRewind ;
					goToNextFrameButton.AccessibleName = Properties.Resources.FrameAdvance ;
					speedRatioButton.AccessibleName = Properties.Resources.ChangeSpeed ;
					equalizerButton.AccessibleName = Properties.Resources.GraphicEqualizer ;
					toolTip.SetToolTip ( backToPrevFrameButton , Properties.Resources.FrameRewind ) ;
					toolTip.SetToolTip ( goToNextFrameButton , Properties.Resources.FrameAdvance ) ;
					toolTip.SetToolTip ( speedRatioButton , Properties.Resources.ChangeSpeed ) ;
					toolTip.SetToolTip ( equalizerButton , Properties.Resources.GraphicEqualizer ) ;


				//変数、コンポーネントの初期化
					//１フレーム再生タイマー用
						framePlayingTimer      = new Timer () ;
						// The single-frame timer has a 1000 ms interval and starts disabled, with
						// isFramePlaying false, until something enables it.
						framePlayingTimer.Interval = 1000 ;

						framePlayingTimer.Enabled = false ;
						framePlayingTimer.Tick += new EventHandler ( framePlayingTimer_Tick ) ;
						isFramePlaying = false ;

					// The editing controls are switched off at start, before any row is being
					// edited.
					SwitchSubGridForEditingControlEnabled ( false ) ;

					subDataGridView.SetAutoScroll ( true ) ;
					isUpdatingAssistant = false ;

					// isForbiddenPaint is cleared before paintTimer is enabled. Windows Forms
					// timers tick only through the message loop, so none of these ticks fire while
					// this constructor runs, except while a modal dialog pumps messages.
					isForbiddenPaint = false ;
					paintTimer.Enabled = true ;

					autoScrollTimer.Enabled = true ;

					isForbiddenScroll = false ;
					isForbiddenScrollWave = false ;
					isForbiddenDrawGuide = false ;

					// Input focus starts in the subtitle grid.
					subDataGridView.Select () ;

				//再生用メディア初期化
					showWaveToolStripMenuItem.Visible = false ;
					// Both wave items start hidden and disabled; only the associated-media path
					// below shows hideWaveToolStripMenuItem.
					showWaveToolStripMenuItem.Enabled = false ;
					hideWaveToolStripMenuItem.Visible = false ;
					hideWaveToolStripMenuItem.Enabled = false ;

				//Loadが終了したかどうか
				isLoad = true ;

				//コマンドライン引数処理
				if ( edition == EnumEdition.OkosukePro3 || edition == EnumEdition.OkosukePro || edition == EnumEdition.OkosukeForGuide || 
					 edition == EnumEdition.OkosukeCommunity || edition == EnumEdition.OkosukeForDvd || edition == EnumEdition.BarriorFreeEditorForLibrary )
				{
					// Element 0 of GetCommandLineArgs is the program itself, so Length > 1 means
					// at least one argument was passed. Only element 1 is used. For example, with
					// arguments {program, "a.oxk"}, Length is 2 and the extension is ".oxk".
					string [] commandLineArgs = Environment.GetCommandLineArgs () ;

					if ( commandLineArgs.Length > 1 )
					{
						// GetExtension keeps the leading dot. The comparisons below are
						// case-sensitive, so "A.SRT" gives ".SRT" and matches no case, and no file
						// is opened.
						string extension = Path.GetExtension ( commandLineArgs [1] ) ;

						// The Community edition accepts only .oxc. Any other extension, including
						// .oxk, is ignored for this edition.
						if ( edition == EnumEdition.OkosukeCommunity )
						{
							if ( extension == ".oxc" )
							{
								TimeSpan shiftedSpan ;
								// The .oxc file is opened through OpenOxkFile with false as the
								// third argument, and the time shift read from the file goes
								// straight to dshow.
								dataManager.OpenOxkFile ( commandLineArgs[1] , out shiftedSpan , false ) ;
								// The rate is set to 10 again after opening, the same value the
								// Community initialization set earlier.
								dshow.SetFrameRate ( 10 ) ;
								dshow.ShiftedSpan = shiftedSpan ;

								//OKO CDサポート
								string associatedMedia = dataManager.GetMediaFileName () ;
								// The prompt appears only when the file names a media path that is
								// non-empty and exists on disk; otherwise the data opens without
								// media and nothing is asked.
								if ( !string.IsNullOrEmpty ( associatedMedia ) )
								{
									if ( File.Exists ( associatedMedia ) )
									{
										// MessageBox.Show runs a modal message loop, so paintTimer
										// and autoScrollTimer, already enabled above, can tick
										// while the question is on screen.
										bool isAssociatedMediaOpenRequested = MessageBox.Show ( string.Format ( Properties.Resources.OpenAssociatedMediaMessageFormat , associatedMedia ) ,
																			Properties.Resources.OpenAssociatedMedia , MessageBoxButtons.YesNo ) == DialogResult.Yes ;

										if ( isAssociatedMediaOpenRequested )
										{
											//タイマー停止
											isForbiddenUpdatePosition = true ;
											// All seven isForbidden flags are set before the media
											// opens. Afterwards isForbiddenPaint and
											// isForbiddenDrawGuide are cleared before
											// SwitchEnabledControlMedia runs, and the five update
											// flags are cleared after it.
											isForbiddenUpdateSub = true ;
											isForbiddenUpdateSub2 = true ;
											isForbiddenUpdateGuide = true ;
											isForbiddenUpdateSign = true ;
											isForbiddenPaint = true ;
											isForbiddenDrawGuide = true ;

											// The branch depends on whether the loaded data uses a
											// wave. In the wave branch the panel is shown and
											// enabled even when opening the media fails later.
											if ( dataManager.GetUsesWave() )
											{
												//波形ビューは常に表示
												soundWavePanel.Enabled = true ;

												// The panel is shown first and then the wave drawing
												// is hidden through DataManager, before any new wave
												// is drawn.
												ShowSoundWavePanel ( this , EventArgs.Empty ) ;
												dataManager.HideSoundWave () ;

												// Clearing happens only when a wav file name is
												// already recorded, so the first open does not clear
												// anything.
												if ( !string.IsNullOrEmpty ( dataManager.OpenedWavFileName ) )
												{
													//いったん波形をクリアする
													dataManager.ClearSoundWaveAndSubRect () ;
												}

												//指定されたメディアを開く
												if ( base.OpenMediaFromFileName ( associatedMedia ) )
												{
													// base.OpenMediaFromFileName calls the Player
													// version directly, bypassing any override in
													// Editor. OpenedFileName is recorded only when it
													// returns true.
													dshow.OpenedFileName = associatedMedia ;

													// When DrawSoundWave returns false, this block
													// clears the flags, hides both wave items and
													// returns from the constructor. Rate, Gains and
													// Balance are not applied in that case, and
													// speedRatioButton stays disabled.
													if ( !DrawSoundWave () )
													{
														isForbiddenPaint = false ;
														isForbiddenDrawGuide = false ;

														showWaveToolStripMenuItem.Enabled = false ;
														showWaveToolStripMenuItem.Visible = false ;
														hideWaveToolStripMenuItem.Enabled = false ;
														hideWaveToolStripMenuItem.Visible = false ;

														SwitchEnabledControlMedia () ;

														//タイマー始動
														isForbiddenUpdatePosition = false ;
														isForbiddenUpdateSub = false ;
														isForbiddenUpdateSub2 = false ;
														isForbiddenUpdateGuide = false ;
														isForbiddenUpdateSign = false ;

														// PositionTimer_Tick is called once directly with
														// this as sender, so position-based updates run
														// immediately after the flags are cleared.
														PositionTimer_Tick ( this , EventArgs.Empty ) ;

														return ;
													}

													// This replaces the time shift assigned from the
													// file right after opening with data.ShiftedSpan.
													dshow.ShiftedSpan = data.ShiftedSpan ;

													// Playback speed comes from the config's SpeedRatio,
													// the gains from equalizerForm and the balance from
													// UsingChannelEnum.
													dshow.Rate = ( ( EditorConfig ) config ).SpeedRatio ;
													dshow.Gains = equalizerForm.Gains ;
													dshow.Balance = ( ( EditorConfig ) config ).UsingChannelEnum ;

													speedRatioButton.Enabled = true ;
												}
												else
												{
													// If the media fails to open, the wave panel is
													// hidden again.
													HideSoundWavePanel ( this , EventArgs.Empty ) ;
												}

												// After the wave branch, hideWaveToolStripMenuItem
												// is shown and enabled whether or not the media
												// opened.
												showWaveToolStripMenuItem.Enabled = false ;
												showWaveToolStripMenuItem.Visible = false ;
												hideWaveToolStripMenuItem.Enabled = true ;
												hideWaveToolStripMenuItem.Visible = true ;
											}
											else
											{
												// Without a wave, the panel is hidden before the
												// media opens, and both wave menu items stay hidden
												// afterwards.
												HideSoundWavePanel ( this , EventArgs.Empty ) ;

												if ( !string.IsNullOrEmpty ( dataManager.OpenedWavFileName ) )
												{
													//いったん波形をクリアする
													dataManager.ClearSoundWaveAndSubRect () ;
												}

												//指定されたメディアを開く
												if ( base.OpenMediaFromFileName ( associatedMedia ) )
												{
													dshow.ShiftedSpan = data.ShiftedSpan ;

													dshow.Rate = ( ( EditorConfig ) config ).SpeedRatio ;
													dshow.Gains = equalizerForm.Gains ;
													dshow.Balance = ( ( EditorConfig ) config ).UsingChannelEnum ;

													speedRatioButton.Enabled = true ;
												}

												// In the no-wave branch, both wave items end hidden
												// and disabled.
												showWaveToolStripMenuItem.Enabled = false ;
												showWaveToolStripMenuItem.Visible = false ;
												hideWaveToolStripMenuItem.Visible = false ;
												hideWaveToolStripMenuItem.Enabled = false ;
											}

											// This is the same restore order as on the
											// early-return path: painting and guide drawing are
											// allowed first, then the controls are switched, then
											// updates resume.
											isForbiddenPaint = false ;
											isForbiddenDrawGuide = false ;

											SwitchEnabledControlMedia () ;

											//タイマー始動
											isForbiddenUpdatePosition = false ;
											isForbiddenUpdateSub = false ;
											isForbiddenUpdateSub2 = false ;
											isForbiddenUpdateGuide = false ;
											isForbiddenUpdateSign = false ;

											PositionTimer_Tick ( this , EventArgs.Empty ) ;
										}
									}
								}
							}
						}
						else
						{
							switch ( extension )
							{
								// For .oxk the steps match the Community .oxc path, except that
								// the frame rate is left as initialization set it and the aspect
								// ratio stored in the data is applied.
								case ".oxk" :
									 {
										TimeSpan shiftedSpan ;
										// The third argument is false here too, and the out span
										// is applied to dshow before the associated media is
										// checked.
										dataManager.OpenOxkFile ( commandLineArgs[1] , out shiftedSpan , false ) ;
										dshow.ShiftedSpan = shiftedSpan ;

										//OKO CDサポート
										string associatedMedia = dataManager.GetMediaFileName () ;
										if ( !string.IsNullOrEmpty ( associatedMedia ) )
										{
											if ( File.Exists ( associatedMedia ) )
											{
												bool isAssociatedMediaOpenRequested = MessageBox.Show ( string.Format ( Properties.Resources.OpenAssociatedMediaMessageFormat , associatedMedia ) ,
																					Properties.Resources.OpenAssociatedMedia , MessageBoxButtons.YesNo ) == DialogResult.Yes ;

												if ( isAssociatedMediaOpenRequested )
												{
													//タイマー停止
													isForbiddenUpdatePosition = true ;
													isForbiddenUpdateSub = true ;
													isForbiddenUpdateSub2 = true ;
													isForbiddenUpdateGuide = true ;
													isForbiddenUpdateSign = true ;
													isForbiddenPaint = true ;
													isForbiddenDrawGuide = true ;

													if ( dataManager.GetUsesWave() )
													{
														//波形ビューは常に表示
														soundWavePanel.Enabled = true ;

														ShowSoundWavePanel ( this , EventArgs.Empty ) ;
														dataManager.HideSoundWave () ;

														if ( !string.IsNullOrEmpty ( dataManager.OpenedWavFileName ) )
														{
															//いったん波形をクリアする
															dataManager.ClearSoundWaveAndSubRect () ;
														}

														//指定されたメディアを開く
														if ( base.OpenMediaFromFileName ( associatedMedia ) )
														{
															dshow.OpenedFileName = associatedMedia ;

															if ( !DrawSoundWave () )
															{
																isForbiddenPaint = false ;
																isForbiddenDrawGuide = false ;

																showWaveToolStripMenuItem.Enabled = false ;
																showWaveToolStripMenuItem.Visible = false ;
																hideWaveToolStripMenuItem.Enabled = false ;
																hideWaveToolStripMenuItem.Visible = false ;

																SwitchEnabledControlMedia () ;

																//タイマー始動
																isForbiddenUpdatePosition = false ;
																isForbiddenUpdateSub = false ;
																isForbiddenUpdateSub2 = false ;
																isForbiddenUpdateGuide = false ;
																isForbiddenUpdateSign = false ;

																PositionTimer_Tick ( this , EventArgs.Empty ) ;

																// This return leaves the constructor before the
																// aspect-ratio step below, so when DrawSoundWave
																// fails, the stored aspect ratio is not applied.
																return ;
															}

															dshow.ShiftedSpan = data.ShiftedSpan ;

															dshow.Rate = ( ( EditorConfig ) config ).SpeedRatio ;
															dshow.Gains = equalizerForm.Gains ;
															dshow.Balance = ( ( EditorConfig ) config ).UsingChannelEnum ;

															speedRatioButton.Enabled = true ;
														}
														else
														{
															HideSoundWavePanel ( this , EventArgs.Empty ) ;
														}

														showWaveToolStripMenuItem.Enabled = false ;
														showWaveToolStripMenuItem.Visible = false ;
														hideWaveToolStripMenuItem.Enabled = true ;
														hideWaveToolStripMenuItem.Visible = true ;
													}
													else
													{
														HideSoundWavePanel ( this , EventArgs.Empty ) ;

														if ( !string.IsNullOrEmpty ( dataManager.OpenedWavFileName ) )
														{
															//いったん波形をクリアする
															dataManager.ClearSoundWaveAndSubRect () ;
														}

														//指定されたメディアを開く
														if ( base.OpenMediaFromFileName ( associatedMedia ) )
														{
															dshow.ShiftedSpan = data.ShiftedSpan ;

															dshow.Rate = ( ( EditorConfig ) config ).SpeedRatio ;
															dshow.Gains = equalizerForm.Gains ;
															dshow.Balance = ( ( EditorConfig ) config ).UsingChannelEnum ;

															speedRatioButton.Enabled = true ;
														}

														showWaveToolStripMenuItem.Enabled = false ;
														showWaveToolStripMenuItem.Visible = false ;
														hideWaveToolStripMenuItem.Visible = false ;
														hideWaveToolStripMenuItem.Enabled = false ;
													}

													// The stored ratio is applied only when both sides
													// are positive. For example, 16 x 9 is applied,
													// while 0 x 0 leaves dshow's current aspect ratio in
													// place.
													Size aspectRatio = dataManager.GetAspectRatio () ;
													if ( aspectRatio.Width > 0 && aspectRatio.Height > 0 )
													{
														dshow.AspectRatio = aspectRatio ;
													}

													isForbiddenPaint = false ;
													isForbiddenDrawGuide = false ;

													SwitchEnabledControlMedia () ;

													//タイマー始動
													isForbiddenUpdatePosition = false ;
													isForbiddenUpdateSub = false ;
													isForbiddenUpdateSub2 = false ;
													isForbiddenUpdateGuide = false ;
													isForbiddenUpdateSign = false ;

													PositionTimer_Tick ( this , EventArgs.Empty ) ;
												}
											}
										}

										break ;
									 }

								// These imports read the file into DataManager without any prompt
								// or media opening. An extension not listed here falls through the
								// switch and nothing happens.
								case ".srt" :
									 {
										dataManager.ImportFromSrt ( commandLineArgs[1] ) ;
										break ;
									 }

								case ".sbv" :
									 {
										dataManager.ImportFromSbv ( commandLineArgs[1] ) ;
										break ;
									 }

								case ".cap" :
									 {
										// The literal arguments 0, null, 0, EnumArrangement.HEAD
										// and false are fixed for command-line imports of .cap
										// files.
										dataManager.ImportFromLambda ( commandLineArgs[1] , 0 , null , 0 , EnumArrangement.HEAD , false ) ;
										break ;
									 }

								case ".txt" :
									 {
										// Writing text is imported using the time shift, time code
										// and frame unit currently held in data.
										dataManager.ImportWritingText ( commandLineArgs[1] , data.ShiftedSpan , data.TimeCode , data.FrameUnit ) ;
										break ;
									 }
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				// The error is shown together with the executing assembly and this constructor's
				// MethodBase. Nothing is rethrown afterwards.
				SyveRex.ErrMsg.Show ( ex , Assembly.GetExecutingAssembly () , MethodBase.GetCurrentMethod () ) ;
			}
		}
		#endregion
	}
}
