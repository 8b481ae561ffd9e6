/*
 * The JSON of one user data key: the condition (jouken) that runs the commands, its target and
 * collider, a memo for the log, and the commands.
 */
[System.Serializable]
public class CommandGroup
{
	public string jouken;
	public string target;
	public string collision;
	public string memo;
	public Command[] commands;
}
