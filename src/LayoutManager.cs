/*
 * Keeps an ssae at the screen edges its settings name when the screen is taller or wider than the
 * 640 x 1136 that the scenes are laid out for.
 */
using UnityEngine;

public class LayoutManager : MonoBehaviour
{
	public enum LayoutVertical
	{
		None,
		Top,
		Bottom,
	}

	public enum LayoutHorizonal
	{
		None,
		Left,
		Right,
	}

	const float BaseWidth = 640;
	const float BaseHeight = 1136;

	public Script_SpriteStudio_Root SsrAnime;
	public LayoutVertical LytVertical;
	public LayoutHorizonal LytHorizonal;
	Vector3 basePosition;

	void Start()
	{
		basePosition = SsrAnime.transform.localPosition;
	}

	void Update()
	{
		Vector3 pos = SsrAnime.transform.localPosition;
		float dx = (Screen.width - BaseWidth) / 2;
		float dy = (Screen.height - BaseHeight) / 2;
		pos.x = basePosition.x + (LytHorizonal == LayoutHorizonal.Left ? -dx : LytHorizonal == LayoutHorizonal.Right ? dx : 0);
		pos.y = basePosition.y + (LytVertical == LayoutVertical.Bottom ? -dy : LytVertical == LayoutVertical.Top ? dy : 0);
		SsrAnime.transform.localPosition = pos;
	}

	/// <summary>
	/// Whether the screen has the tall shape of an iPhone X.
	/// </summary>
	public static bool GetIsIPhoneX(int width, int height)
	{
		return (float)height / width > 2;
	}
}
