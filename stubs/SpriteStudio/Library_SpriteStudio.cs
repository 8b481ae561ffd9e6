/*
 * Stands in for the SpriteStudio animation player's library: the callback types an animation calls
 * and the user data a key carries. Written from the game's callers.
 */
using UnityEngine;

public static class Library_SpriteStudio
{
	public delegate bool FunctionCallBackPlayEnd(Script_SpriteStudio_Root InstanceRoot, GameObject ObjectControl);

	public delegate void FunctionCallBackUserData(Script_SpriteStudio_Root InstanceRoot, string PartsName, int PartsID, int AnimationNo, int FrameNoDecode, int FrameNoKeyData, Library_SpriteStudio.Data.AttributeUserData Data, bool FlagWayBack);

	public static class Data
	{
		public class AttributeUserData
		{
			public bool IsNumber;
			public int NumberInt;
			/// <summary>Never null; empty when the key holds no text.</summary>
			public string Text = string.Empty;
		}
	}
}
