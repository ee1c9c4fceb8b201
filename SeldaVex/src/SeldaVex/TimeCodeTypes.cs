namespace SeldaVex
{
    /// <summary>
    /// Same rule as TimeCode: Normal is 0, and values follow declaration order.
    /// </summary>
    public enum FrameUnit
    {
        Normal,
        OneThirdSecond, // 1/3秒単位
        HalfSecond,     // 1/2秒単位
        Second          // 秒単位
    }

    /// <summary>
    /// Underlying values follow declaration order from 0, so inserting or reordering members
    /// changes the number every later member maps to.
    /// </summary>
    public enum TimeCode
    {
	    NonDropFrames29_97,	    // 30fps (1000/29.97fps) ドロップフレーム無
                                // 29.97fps(30fps<hour*3600+min*60+sec> - drop(2frames/1min+2frames/59.88s-2frames/59.88s))
		                        //
                                // 30fpsはnumber of frames per timecode secondのfpsを意味し、累積ドロップフレーム数は含まない
	    DropFrames29_97,	    // 30fps (1000/29.97fps) ドロップフレーム有
		    NonDropFrames23_976,// 24fps (1000/23.976fps) ドロップフレーム無
		    NonDropFrames24_0,	// 24fps ドロップフレーム無
            NonDropFrames25_0,  // 25fps ドロップフレーム無
            MilliSeconds,       // mm秒単位
            DeciSeconds         // dモード秒単位
    }
}
