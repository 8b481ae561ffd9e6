/*
 * One command of a command group, with the conditions that decide whether it runs. Left out of the
 * JSON, visibleAtEnd is true and the offsets play the whole animation.
 */
[System.Serializable]
public class Command
{
	public string command;
	public string target;
	public string animeName;
	public int loop;
	public int startOffset = int.MinValue;
	public int endOffset = int.MinValue;
	public bool visibleAtEnd = true;
	public int startAtKoma;
	public string reference;
	public string ifState;
	public string ifStateNot;
	public string ifFlag;
	public string ifFlagAny;
	public string ifFlagNot;
	public string ifFlagAllNot;
	public string ifFlagOrder;
	public string ifCount;
	public string ifItemNum;
	public string ifStageState;
	public int ifSoundSetting;
	public string addFlag;
	public string removeFlag;
	public int addCount;
	public string position;
}
