/// <summary>
/// 画质设置，低画质不播放结算特效、雾更近
/// </summary>
public class QualitySetting {

	public static bool IsHighQuality = false;
}
