/// <summary>
/// 写进 CatController.CatStateAnima 的特殊动画状态。
/// LevelUp 是 GameRoot 播放升级动画时用的忙碌状态 103，CatController.Update 对它没有分支，
/// 由 happyplayend 放回 0。
/// </summary>
public enum catstateanima_enum
{
	LevelUp = 103,
}
