/*
 * Stands in for the SpriteStudio animation player's root (an "ssae"); it renders nothing.
 * Parts are the ssae's object and its descendants, depth first, the root being ID 0. Animations
 * and their user data keys are public fields filled from the prefab JSON. Each Update of a playing,
 * unpaused ssae hands every user data key of the current frame to FunctionUserData, then moves on
 * a frame; past the end frame it loops or stops and calls FunctionPlayEnd.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class Script_SpriteStudio_Root : MonoBehaviour
{
	public enum PlayStyle
	{
		NO_CHANGE,
	}

	public class Animation
	{
		public string name = string.Empty;
		public int frames = 1;
		public UserDataKey[] userData = new UserDataKey[0];
	}

	public class UserDataKey
	{
		public int frame;
		/// <summary>The part's name; none means the root.</summary>
		public string part;
		public bool isNumber;
		public int number;
		/// <summary>A string, or JSON written as it is.</summary>
		public JsonElement text;
	}

	public Animation[] animations = new Animation[0];
	/// <summary>How many times an animation plays, 0 for ever; AnimationPlay's -1 keeps it.</summary>
	public int CountLoop;

	public Library_SpriteStudio.FunctionCallBackPlayEnd FunctionPlayEnd;
	public Library_SpriteStudio.FunctionCallBackUserData FunctionUserData;
	public bool FlagHideForce;
	public bool StatusIsPlaying;
	public bool StatusIsPausing;
	public int AnimationNo;
	public int FrameNoNow;
	/// <summary>Names of the parts hidden one by one (IDs other than 0).</summary>
	public readonly HashSet<string> HiddenParts = new HashSet<string>();
	/// <summary>Textures set by TextureChangeTableMaterial, by table index.</summary>
	public readonly Dictionary<int, Texture2D> Textures = new Dictionary<int, Texture2D>();
	int frameStart;
	int frameEnd;
	int plays;

	public int IDGetParts(string name)
	{
		return parts().FindIndex(t => t.name == name);
	}

	List<Transform> parts()
	{
		List<Transform> found = new List<Transform>();
		addParts(transform, found);
		return found;
	}

	static void addParts(Transform t, List<Transform> parts)
	{
		parts.Add(t);
		foreach (Transform child in t.Children)
			addParts(child, parts);
	}

	public void HideSetForce(int id, bool flag)
	{
		if (id == 0)
			FlagHideForce = flag;
		else if (flag)
			HiddenParts.Add(parts()[id].name);
		else
			HiddenParts.Remove(parts()[id].name);
	}

	public void HideSetForce(int id, bool flag, bool flagSetChild)
	{
		HideSetForce(id, flag);
	}

	public void TextureChangeTableMaterial(int index, Texture2D texture)
	{
		Textures[index] = texture;
	}

	public int IndexGetAnimation(string name)
	{
		return Array.FindIndex(animations, a => a.name == name);
	}

	/// <summary>
	/// -1 for No, CountLoop or StartFrameNo keeps what was set before; int.MinValue / int.MaxValue
	/// offsets play the whole animation; an end offset is added to the last frame (a negative one
	/// ends earlier).
	/// </summary>
	public void AnimationPlay(int No, int CountLoop, int StartFrameNo, float RateSpeed, PlayStyle Style, string LabelStart, int FrameOffsetStart, string LabelEnd, int FrameOffsetEnd)
	{
		if (No >= 0 && No < animations.Length)
			AnimationNo = No;
		if (CountLoop >= 0)
			this.CountLoop = CountLoop;
		int last = animations.Length == 0 ? 0 : animations[AnimationNo].frames - 1;
		frameStart = FrameOffsetStart == int.MinValue ? 0 : Math.Clamp(FrameOffsetStart, 0, last);
		frameEnd = FrameOffsetEnd == int.MinValue || FrameOffsetEnd == int.MaxValue ? last : Math.Clamp(last + FrameOffsetEnd, frameStart, last);
		FrameNoNow = Math.Min(frameStart + Math.Max(StartFrameNo, 0), frameEnd);
		plays = 0;
		StatusIsPlaying = true;
		StatusIsPausing = false;
	}

	public void AnimationStop()
	{
		StatusIsPlaying = false;
	}

	public void AnimationPause(bool flag)
	{
		StatusIsPausing = flag;
	}

	void Update()
	{
		if (!StatusIsPlaying || StatusIsPausing || animations.Length == 0)
			return;
		int frame = FrameNoNow;
		foreach (UserDataKey key in animations[AnimationNo].userData)
		{
			if (key.frame != frame || FunctionUserData == null)
				continue;
			Library_SpriteStudio.Data.AttributeUserData data = new Library_SpriteStudio.Data.AttributeUserData
			{
				IsNumber = key.isNumber,
				NumberInt = key.number,
				Text = key.text.ValueKind == JsonValueKind.String ? key.text.GetString() : key.text.ValueKind == JsonValueKind.Undefined ? string.Empty : key.text.GetRawText(),
			};
			int id = key.part == null ? 0 : IDGetParts(key.part);
			FunctionUserData(this, key.part ?? name, id, AnimationNo, frame, frame, data, false);
		}
		if (++FrameNoNow <= frameEnd)
			return;
		if (this.CountLoop == 0 || ++plays < this.CountLoop)
		{
			FrameNoNow = frameStart;
			return;
		}
		FrameNoNow = frameEnd;
		StatusIsPlaying = false;
		if (FunctionPlayEnd != null)
			FunctionPlayEnd(this, gameObject);
	}
}
