// Stand-in for the DirectShow DVD graph builder and DVD navigator (CLSID_DvdGraphBuilder: IDvdGraphBuilder;
// the navigator's IDvdControl2 and IDvdInfo2). They are Windows components and are not rebuilt here.
// RenderDvdVideoVolume fails with VFW_E_DVD_RENDERFAIL, as DirectShow does when no disc is present, unless
// the folder holds a readable VIDEO_TS.IFO. From the disc's IFO files the navigator reads the titles, their
// chapters and times; it has no MPEG-2 decoder, so it answers S_FALSE (some streams not rendered) and draws
// nothing. Title time advances with the clock while the graph runs. Menu buttons are not read from the disc:
// the whole menu counts as one button, and activating it resumes the title.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;

/// <summary>DVD_DOMAIN</summary>
public enum DVD_DOMAIN
{
    /// <summary>
    /// DirectShow also defines DVD_DOMAIN_FirstPlay with the value 1. This stub has no first-play
    /// domain, so its navigator goes straight from the stop domain to a title.
    /// </summary>
    DVD_DOMAIN_VideoManagerMenu = 2,
    DVD_DOMAIN_VideoTitleSetMenu = 3,
    DVD_DOMAIN_Title = 4,
    DVD_DOMAIN_Stop = 5,
}

/// <summary>DVD_MENU_ID</summary>
public enum DVD_MENU_ID
{
    DVD_MENU_Title = 2,
    DVD_MENU_Root = 3,
    DVD_MENU_Subpicture = 4,
    DVD_MENU_Audio = 5,
    DVD_MENU_Angle = 6,
    DVD_MENU_Chapter = 7,
}

/// <summary>DVD_CMD_FLAGS</summary>
[Flags]
public enum DVD_CMD_FLAGS
{
    DVD_CMD_FLAG_None = 0,
}

/// <summary>DVD_TIMECODE_FLAGS</summary>
[Flags]
public enum DVD_TIMECODE_FLAGS
{
    DVD_TC_FLAG_25fps = 1,
    DVD_TC_FLAG_30fps = 2,
    DVD_TC_FLAG_DropFrame = 4,
}

/// <summary>AM_DVD_GRAPH_FLAGS</summary>
[Flags]
public enum AM_DVD_GRAPH_FLAGS
{
    AM_DVD_VMR9_ONLY = 0x800,
}

/// <summary>DVD_HMSF_TIMECODE</summary>
public struct DVD_HMSF_TIMECODE
{
    public byte bHours;
    public byte bMinutes;
    public byte bSeconds;
    public byte bFrames;
}

/// <summary>DVD_PLAYBACK_LOCATION2</summary>
public struct DVD_PLAYBACK_LOCATION2
{
    public uint TitleNum;
    public uint ChapterNum;
    public DVD_HMSF_TIMECODE TimeCode;
    public uint TimeCodeFlags;
}

/// <summary>AM_DVD_RENDERSTATUS（中身は使わない）</summary>
public struct AM_DVD_RENDERSTATUS
{
}

/// <summary>IDvdGraphBuilder</summary>
public unsafe struct IDvdGraphBuilder
{
    private IntPtr unknown;
    private DvdGraphBuilder Builder { get { return (DvdGraphBuilder)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int GetFiltergraph(out IGraphBuilder* ppGB) { return Builder.GetFiltergraph(out ppGB); }
    public int GetDvdInterface<T>(out T* ppvIF) where T : unmanaged { return Builder.GetDvdInterface(out ppvIF); }
    /// <summary>
    /// In this stub the graph flags are ignored and the status comes back empty. DirectShow honours
    /// the flags and fills AM_DVD_RENDERSTATUS with details of the streams that failed to render.
    /// </summary>
    public int RenderDvdVideoVolume(string path, AM_DVD_GRAPH_FLAGS flags, out AM_DVD_RENDERSTATUS status) { return Builder.RenderDvdVideoVolume(path, out status); }
}

/// <summary>IDvdControl2</summary>
public unsafe struct IDvdControl2
{
    private IntPtr unknown;
    private DvdNavigator Navigator { get { return (DvdNavigator)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int PlayTitle(uint title, DVD_CMD_FLAGS flags) { return Navigator.PlayTitle(title); }
    public int PlayAtTime(DVD_HMSF_TIMECODE* pTime, DVD_CMD_FLAGS flags) { return Navigator.PlayAtTime(pTime); }
    public int PlayNextChapter(DVD_CMD_FLAGS flags) { return Navigator.MoveChapter(1); }
    public int PlayPrevChapter(DVD_CMD_FLAGS flags) { return Navigator.MoveChapter(-1); }
    public int ReplayChapter(DVD_CMD_FLAGS flags) { return Navigator.MoveChapter(0); }
    public int ShowMenu(DVD_MENU_ID menuID, DVD_CMD_FLAGS flags) { return Navigator.ShowMenu(menuID); }
    /// <summary>
    /// In this stub the point is ignored, here and in ActivateAtPosition below. DirectShow selects
    /// or activates the menu button under that point of the video window.
    /// </summary>
    public int SelectAtPosition(Point point) { return Navigator.SelectAtPosition(); }
    public int ActivateAtPosition(Point point) { return Navigator.ActivateAtPosition(); }
}

/// <summary>IDvdInfo2</summary>
public unsafe struct IDvdInfo2
{
    private IntPtr unknown;
    private DvdNavigator Navigator { get { return (DvdNavigator)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int GetCurrentDomain(out DVD_DOMAIN domain) { return Navigator.GetCurrentDomain(out domain); }
    public int GetCurrentLocation(out DVD_PLAYBACK_LOCATION2 location) { return Navigator.GetCurrentLocation(out location); }
    public int GetTotalTitleTime(out DVD_HMSF_TIMECODE totalTime, out uint timeCodeFlags) { return Navigator.GetTotalTitleTime(out totalTime, out timeCodeFlags); }
    public int GetNumberOfChapters(uint title, out uint numberOfChapters) { return Navigator.GetNumberOfChapters(title, out numberOfChapters); }
}

/// <summary>
/// DVD グラフビルダの実体
/// </summary>
internal sealed unsafe class DvdGraphBuilder : ComObject
{
    private FilterGraph graph;
    private VideoMixingRenderer9 renderer;
    private DvdNavigator navigator;

    protected override bool Implements(Type t) { return t == typeof(IDvdGraphBuilder); }

    protected override void FinalRelease()
    {
        // グラフを持つのはビルダなので、ここで手放す
        if (graph != null)
            graph.Release();
    }

    internal int GetDvdInterface<T>(out T* ppv) where T : unmanaged
    {
        if (typeof(T) == typeof(IVMRFilterConfig9) || typeof(T) == typeof(IVMRWindowlessControl9) || typeof(T) == typeof(IVMRMixerBitmap9))
        {
            // 描画前に求められたら、その VMR-9 を描画に使う
            if (renderer == null)
                renderer = new VideoMixingRenderer9();
            return renderer.QueryInterface(out ppv);
        }
        if (navigator != null)
            return navigator.QueryInterface(out ppv);
        ppv = null;
        return typeof(T) == typeof(IDvdControl2) || typeof(T) == typeof(IDvdInfo2) ? HResult.VFW_E_DVD_GRAPHNOTREADY : HResult.E_NOINTERFACE;
    }

    internal int RenderDvdVideoVolume(string path, out AM_DVD_RENDERSTATUS status)
    {
        status = new AM_DVD_RENDERSTATUS();
        if (graph != null)
            return HResult.VFW_E_WRONG_STATE;
        // A null path fails here with VFW_E_DVD_RENDERFAIL, while DirectShow takes a null path as
        // a request to search the DVD drives for a DVD-Video volume.
        var disc = path == null ? null : DvdDisc.Read(path);
        if (disc == null)
            return HResult.VFW_E_DVD_RENDERFAIL;
        // ビルダがグラフへの参照をひとつ持つ
        IGraphBuilder* pGraph;
        graph = new FilterGraph();
        graph.QueryInterface(out pGraph);
        navigator = new DvdNavigator(graph, disc);
        graph.Navigator = navigator;
        graph.AddFilter(navigator, "DVD Navigator");
        if (renderer == null)
            renderer = new VideoMixingRenderer9();
        graph.AddFilter(renderer, "Video Mixing Renderer 9");
        // 復号器がないので、映像・音声・副映像のストリームは描画できない
        return HResult.S_FALSE;
    }

    internal int GetFiltergraph(out IGraphBuilder* ppGB)
    {
        if (graph == null)
        {
            ppGB = null;
            return HResult.VFW_E_DVD_GRAPHNOTREADY;
        }
        return graph.QueryInterface(out ppGB);
    }
}

/// <summary>
/// DVD ナビゲータの実体
/// </summary>
internal sealed unsafe class DvdNavigator : BaseFilter
{
    private readonly FilterGraph graph;
    private readonly DvdDisc disc;
    private DVD_DOMAIN domain = DVD_DOMAIN.DVD_DOMAIN_Stop;
    private int title;
    private long time;                  // タイトル内の時間（100ナノ秒）。再生中は runStart 時点の値
    private long runStart;
    private bool isRunning;
    private int resumeTitle;
    private long resumeTime;

    internal DvdNavigator(FilterGraph graph, DvdDisc disc)
    {
        this.graph = graph;
        this.disc = disc;
    }

    protected override bool Implements(Type t)
    {
        return t == typeof(IBaseFilter) || t == typeof(IDvdControl2) || t == typeof(IDvdInfo2);
    }

    private DvdTitle Current { get { return disc.Titles[title - 1]; } }

    #region グラフの状態

    internal void OnRun()
    {
        lock (graph.Sync)
        {
            // 停止ドメインからの再生は最初のタイトルから
            if (domain == DVD_DOMAIN.DVD_DOMAIN_Stop)
                Enter(1, 0);
            time = Now();
            runStart = Stopwatch.GetTimestamp();
            isRunning = true;
        }
    }

    internal void OnPause()
    {
        lock (graph.Sync)
        {
            time = Now();
            isRunning = false;
        }
    }

    internal void OnStop()
    {
        lock (graph.Sync)
        {
            isRunning = false;
            if (domain != DVD_DOMAIN.DVD_DOMAIN_Stop)
                ChangeDomain(DVD_DOMAIN.DVD_DOMAIN_Stop);
        }
    }

    /// <summary>今のタイトル内の時間（終わりまで来たら次のタイトルへ、なければ停止ドメインへ）</summary>
    private long Now()
    {
        if (domain != DVD_DOMAIN.DVD_DOMAIN_Title)
            return time;
        var now = time;
        if (isRunning)
            now += (long)((Stopwatch.GetTimestamp() - runStart) * 10000000.0 / Stopwatch.Frequency);
        if (now < Current.Duration)
            return now;
        // When a title ends, this stub moves to the next title number, or stops after the last
        // one. On a real disc, the commands of the disc's program chain decide what plays next,
        // which may be a menu or some other title.
        if (title < disc.Titles.Count)
            Enter(title + 1, 0);
        else
        {
            time = 0;
            ChangeDomain(DVD_DOMAIN.DVD_DOMAIN_Stop);
        }
        return time;
    }

    private void Enter(int newTitle, long newTime)
    {
        time = newTime;
        runStart = Stopwatch.GetTimestamp();
        if (domain != DVD_DOMAIN.DVD_DOMAIN_Title)
            ChangeDomain(DVD_DOMAIN.DVD_DOMAIN_Title);
        if (newTitle != title)
        {
            title = newTitle;
            graph.QueueEvent(EventCode.EC_DVD_TITLE_CHANGE, new IntPtr(title), IntPtr.Zero);
        }
    }

    private void ChangeDomain(DVD_DOMAIN newDomain)
    {
        domain = newDomain;
        graph.QueueEvent(EventCode.EC_DVD_DOMAIN_CHANGE, new IntPtr((int)domain), IntPtr.Zero);
    }

    private int ChapterAt(long t)
    {
        var starts = Current.ChapterStarts;
        var chapter = 1;
        while (chapter < starts.Length && starts[chapter] <= t)
            chapter++;
        return chapter;
    }

    #endregion

    #region IDvdControl2

    internal int PlayTitle(uint newTitle)
    {
        lock (graph.Sync)
        {
            if (newTitle < 1 || newTitle > disc.Titles.Count)
                return HResult.E_INVALIDARG;
            Enter((int)newTitle, 0);
            return HResult.S_OK;
        }
    }

    internal int PlayAtTime(DVD_HMSF_TIMECODE* pTime)
    {
        lock (graph.Sync)
        {
            if (domain != DVD_DOMAIN.DVD_DOMAIN_Title)
                return HResult.VFW_E_DVD_INVALIDDOMAIN;
            var t = DvdDisc.FromHmsf(*pTime, Current.Fps);
            if (t > Current.Duration)
                return HResult.E_INVALIDARG;
            Enter(title, t);
            return HResult.S_OK;
        }
    }

    /// <summary>チャプターを移る（1: 次、-1: 前、0: 今のチャプターの頭）</summary>
    internal int MoveChapter(int step)
    {
        lock (graph.Sync)
        {
            var now = Now();
            if (domain != DVD_DOMAIN.DVD_DOMAIN_Title)
                return HResult.VFW_E_DVD_INVALIDDOMAIN;
            var chapter = ChapterAt(now) + step;
            if (chapter < 1 || chapter > Current.ChapterStarts.Length)
                return HResult.E_INVALIDARG;
            Enter(title, Current.ChapterStarts[chapter - 1]);
            return HResult.S_OK;
        }
    }

    internal int ShowMenu(DVD_MENU_ID menu)
    {
        lock (graph.Sync)
        {
            var now = Now();
            // タイトルメニューはビデオマネージャ、ほかのメニューはタイトルセットにある
            var vts = disc.Titles[Math.Max(title, 1) - 1].Vts;
            var exists = menu == DVD_MENU_ID.DVD_MENU_Title ? disc.HasManagerMenu : disc.HasTitleSetMenu(vts);
            if (!exists)
                return HResult.VFW_E_DVD_INVALIDDOMAIN;
            if (domain == DVD_DOMAIN.DVD_DOMAIN_Title)
            {
                resumeTitle = title;
                resumeTime = now;
            }
            time = now;
            ChangeDomain(menu == DVD_MENU_ID.DVD_MENU_Title ? DVD_DOMAIN.DVD_DOMAIN_VideoManagerMenu : DVD_DOMAIN.DVD_DOMAIN_VideoTitleSetMenu);
            return HResult.S_OK;
        }
    }

    private bool IsInMenu
    {
        get { return domain == DVD_DOMAIN.DVD_DOMAIN_VideoManagerMenu || domain == DVD_DOMAIN.DVD_DOMAIN_VideoTitleSetMenu; }
    }

    internal int SelectAtPosition()
    {
        lock (graph.Sync)
            return IsInMenu ? HResult.S_OK : HResult.VFW_E_DVD_NO_BUTTON;
    }

    internal int ActivateAtPosition()
    {
        lock (graph.Sync)
        {
            if (!IsInMenu)
                return HResult.VFW_E_DVD_NO_BUTTON;
            if (resumeTitle > 0)
                Enter(resumeTitle, resumeTime);
            else
                Enter(1, 0);
            return HResult.S_OK;
        }
    }

    #endregion

    #region IDvdInfo2

    internal int GetCurrentDomain(out DVD_DOMAIN currentDomain)
    {
        lock (graph.Sync)
        {
            Now();
            currentDomain = domain;
            return HResult.S_OK;
        }
    }

    internal int GetCurrentLocation(out DVD_PLAYBACK_LOCATION2 location)
    {
        lock (graph.Sync)
        {
            var now = Now();
            location = new DVD_PLAYBACK_LOCATION2();
            if (domain != DVD_DOMAIN.DVD_DOMAIN_Title)
                return HResult.VFW_E_DVD_INVALIDDOMAIN;
            location.TitleNum = (uint)title;
            location.ChapterNum = (uint)ChapterAt(now);
            location.TimeCode = DvdDisc.ToHmsf(now, Current.Fps);
            location.TimeCodeFlags = (uint)(Current.Fps == 25 ? DVD_TIMECODE_FLAGS.DVD_TC_FLAG_25fps : DVD_TIMECODE_FLAGS.DVD_TC_FLAG_30fps);
            return HResult.S_OK;
        }
    }

    internal int GetTotalTitleTime(out DVD_HMSF_TIMECODE totalTime, out uint timeCodeFlags)
    {
        lock (graph.Sync)
        {
            Now();
            totalTime = new DVD_HMSF_TIMECODE();
            timeCodeFlags = 0;
            if (domain != DVD_DOMAIN.DVD_DOMAIN_Title)
                return HResult.VFW_E_DVD_INVALIDDOMAIN;
            totalTime = DvdDisc.ToHmsf(Current.Duration, Current.Fps);
            timeCodeFlags = (uint)(Current.Fps == 25 ? DVD_TIMECODE_FLAGS.DVD_TC_FLAG_25fps : DVD_TIMECODE_FLAGS.DVD_TC_FLAG_30fps);
            return HResult.S_OK;
        }
    }

    internal int GetNumberOfChapters(uint titleNumber, out uint numberOfChapters)
    {
        numberOfChapters = 0;
        if (titleNumber < 1 || titleNumber > disc.Titles.Count)
            return HResult.E_INVALIDARG;
        numberOfChapters = (uint)disc.Titles[(int)titleNumber - 1].ChapterStarts.Length;
        return HResult.S_OK;
    }

    #endregion
}

/// <summary>
/// ディスクのタイトル（チャプターの開始時間と長さは100ナノ秒）
/// </summary>
internal sealed class DvdTitle
{
    internal int Vts;
    internal int Fps;
    internal long[] ChapterStarts;
    internal long Duration;
}

/// <summary>
/// VIDEO_TS フォルダの IFO から読んだディスクの構成
/// </summary>
internal sealed class DvdDisc
{
    private const int SECTOR = 2048;

    internal readonly List<DvdTitle> Titles = new List<DvdTitle>();
    internal bool HasManagerMenu;
    private string folder;

    internal bool HasTitleSetMenu(int vts)
    {
        return File.Exists(Path.Combine(folder, string.Format("VTS_{0:00}_0.VOB", vts)));
    }

    /// <summary>読めなければ null（ディスクがない）</summary>
    internal static DvdDisc Read(string folder)
    {
        var vmgFile = Path.Combine(folder, "VIDEO_TS.IFO");
        if (!File.Exists(vmgFile))
            return null;
        try
        {
            var disc = new DvdDisc { folder = folder, HasManagerMenu = File.Exists(Path.Combine(folder, "VIDEO_TS.VOB")) };
            var vmg = File.ReadAllBytes(vmgFile);
            if (Tag(vmg, 0, 12) != "DVDVIDEO-VMG")
                return null;
            var vtsFiles = new Dictionary<int, byte[]>();
            // TT_SRPT: タイトル数、続いて12バイトずつ（チャプター数、VTS番号、VTS内タイトル番号）
            var srpt = Be32(vmg, 0xC4) * SECTOR;
            var titleCount = Be16(vmg, srpt);
            for (var i = 0; i < titleCount; i++)
            {
                var entry = srpt + 8 + i * 12;
                var chapterCount = Be16(vmg, entry + 2);
                var vtsNumber = vmg[entry + 6];
                var vtsTitle = vmg[entry + 7];
                byte[] vts;
                if (!vtsFiles.TryGetValue(vtsNumber, out vts))
                {
                    vts = File.ReadAllBytes(Path.Combine(folder, string.Format("VTS_{0:00}_0.IFO", vtsNumber)));
                    if (Tag(vts, 0, 12) != "DVDVIDEO-VTS")
                        return null;
                    vtsFiles.Add(vtsNumber, vts);
                }
                disc.Titles.Add(ReadTitle(vts, vtsNumber, vtsTitle, chapterCount));
            }
            return disc.Titles.Count == 0 ? null : disc;
        }
        catch (Exception e) when (e is IOException || e is IndexOutOfRangeException || e is ArgumentException || e is UnauthorizedAccessException)
        {
            return null;
        }
    }

    /// <summary>VTS_PTT_SRPT のチャプター（PGC番号、プログラム番号）から、PGC のセル時間を足して開始時間を出す</summary>
    private static DvdTitle ReadTitle(byte[] vts, int vtsNumber, int vtsTitle, int chapterCount)
    {
        var title = new DvdTitle { Vts = vtsNumber, Fps = 30, ChapterStarts = new long[chapterCount] };
        var ptt = Be32(vts, 0xC8) * SECTOR;
        var pgci = Be32(vts, 0xCC) * SECTOR;
        var chapters = ptt + Be32(vts, ptt + 8 + (vtsTitle - 1) * 4);
        var lastPgc = 0;
        long pgcStart = 0;
        long pgcLength = 0;
        for (var c = 0; c < chapterCount; c++)
        {
            var pgcNumber = Be16(vts, chapters + c * 4);
            var program = Be16(vts, chapters + c * 4 + 2);
            var pgc = pgci + Be32(vts, pgci + 8 + (pgcNumber - 1) * 8 + 4);
            if (pgcNumber != lastPgc)
            {
                // 次のPGCに移ったら、前のPGCの長さだけずらす
                pgcStart += pgcLength;
                pgcLength = PlaybackTime(vts, pgc + 4, out title.Fps);
                lastPgc = pgcNumber;
            }
            var programMap = pgc + Be16(vts, pgc + 0xE6);
            var cells = pgc + Be16(vts, pgc + 0xE8);
            var entryCell = vts[programMap + program - 1];
            long start = 0;
            int fps;
            for (var cell = 1; cell < entryCell; cell++)
                start += PlaybackTime(vts, cells + (cell - 1) * 24 + 4, out fps);
            title.ChapterStarts[c] = pgcStart + start;
        }
        title.Duration = pgcStart + pgcLength;
        return title;
    }

    /// <summary>BCD の再生時間（時・分・秒・フレーム、フレームの上位2ビットがフレームレート）</summary>
    private static long PlaybackTime(byte[] data, int offset, out int fps)
    {
        fps = (data[offset + 3] >> 6) == 1 ? 25 : 30;
        var time = new DVD_HMSF_TIMECODE
        {
            bHours = Bcd(data[offset]),
            bMinutes = Bcd(data[offset + 1]),
            bSeconds = Bcd(data[offset + 2]),
            bFrames = Bcd((byte)(data[offset + 3] & 0x3F)),
        };
        return FromHmsf(time, fps);
    }

    /// <summary>時分秒フレームを100ナノ秒に（30fps の表記は 29.97 fps で数える）</summary>
    internal static long FromHmsf(DVD_HMSF_TIMECODE time, int fps)
    {
        var frames = ((time.bHours * 60 + time.bMinutes) * 60 + time.bSeconds) * fps + time.bFrames;
        return (long)(frames * 10000000.0 / (fps == 25 ? 25.0 : 29.97));
    }

    internal static DVD_HMSF_TIMECODE ToHmsf(long time, int fps)
    {
        var frames = (long)Math.Round(time / 10000000.0 * (fps == 25 ? 25.0 : 29.97));
        return new DVD_HMSF_TIMECODE
        {
            bHours = (byte)(frames / (fps * 3600)),
            bMinutes = (byte)(frames / (fps * 60) % 60),
            bSeconds = (byte)(frames / fps % 60),
            bFrames = (byte)(frames % fps),
        };
    }

    private static byte Bcd(byte value) { return (byte)((value >> 4) * 10 + (value & 0x0F)); }
    private static int Be16(byte[] data, int offset) { return (data[offset] << 8) | data[offset + 1]; }
    private static int Be32(byte[] data, int offset) { return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3]; }
    private static string Tag(byte[] data, int offset, int length) { return System.Text.Encoding.ASCII.GetString(data, offset, length); }
}
