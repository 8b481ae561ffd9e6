/*
 * A command group read from user data, the frame it was read on, and what runs when the animation
 * it started ends.
 */
public struct CommandInfo
{
	public CommandGroup CmdGroup;
	public int ReadedFrame;
	public System.Action OnEndAnime;
}
