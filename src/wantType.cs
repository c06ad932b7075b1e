/// <summary>
/// 猫咪的需求。值就是 Cat/catwant 下要显示的子物体 "state"+值，与 special_state 1..5 同一顺序。
/// </summary>
public enum wantType
{
	wanttowc = 1,	//想上厕所
	wantbatch = 2,	//想洗澡
	wanteat = 3,	//想吃饭
	wantsleep = 4,	//想睡觉
	wantplay = 5,	//想玩
}
