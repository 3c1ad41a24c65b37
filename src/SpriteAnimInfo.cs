/// <summary>
/// One sprite animation: its frames, how long each shows at speed 1, whether it loops, and the
/// message a one-shot animation sends to its object when it ends (Common.NOSTRING for none).
/// </summary>
public class SpriteAnimInfo
{
	public int m_FrameNum;
	public float m_FrameTime;
	public bool m_bLoop;
	public string m_EndMessage;

	public SpriteAnimInfo(int frameNum, float frameTime, bool loop, string endMessage)
	{
		m_FrameNum = frameNum;
		m_FrameTime = frameTime;
		m_bLoop = loop;
		m_EndMessage = endMessage;
	}
}
