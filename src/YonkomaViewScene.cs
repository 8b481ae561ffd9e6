/*
 * The 4koma viewer: shows the comic of the stage chosen in the stage select on the viewer's ssaes,
 * starting on the first page (4viewer_0), and turns the pages one at a time by playing the move
 * animations. The back button shows only past the first page, the next button only before the
 * last.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class YonkomaViewScene : MonoBehaviour
{
	readonly List<Script_SpriteStudio_Root> moveNextAnimes = new List<Script_SpriteStudio_Root>();
	readonly List<Script_SpriteStudio_Root> movePrevAnimes = new List<Script_SpriteStudio_Root>();
	Script_SpriteStudio_Root nextButton;
	Script_SpriteStudio_Root backButton;
	Script_SpriteStudio_Root shownAnime;
	int page;

	public void SetNextButton(Script_SpriteStudio_Root ssae) { nextButton = ssae; }
	public void SetBackButton(Script_SpriteStudio_Root ssae) { backButton = ssae; }
	public void AddMoveNextAnime(Script_SpriteStudio_Root ssae) { moveNextAnimes.Add(ssae); }
	public void AddMovePrevAnime(Script_SpriteStudio_Root ssae) { movePrevAnimes.Add(ssae); }

	/// <summary>
	/// Sets the chosen stage's comic and opens the first page; the ssaes of an earlier visit,
	/// destroyed since, are let go.
	/// </summary>
	public void SetTexture()
	{
		moveNextAnimes.RemoveAll(ssae => ssae == null);
		movePrevAnimes.RemoveAll(ssae => ssae == null);
		Texture2D comic = Resources.Load("Texture/" + SystemScene.GetYonkomaName(), typeof(Texture2D)) as Texture2D;
		foreach (Script_SpriteStudio_Root ssae in moveNextAnimes.Concat(movePrevAnimes))
			ssae.TextureChangeTableMaterial(0, comic);
		page = 0;
		shownAnime = moveNextAnimes[0];
		updateButtons();
	}

	public void NextPage(string cmdName, UDAnimeManager manager)
	{
		if (page >= moveNextAnimes.Count - 1)
			return;
		page++;
		turnPage(moveNextAnimes[page], cmdName, manager);
	}

	public void PrevPage(string cmdName, UDAnimeManager manager)
	{
		if (page <= 0)
			return;
		page--;
		turnPage(movePrevAnimes[page], cmdName, manager);
	}

	void turnPage(Script_SpriteStudio_Root anime, string cmdName, UDAnimeManager manager)
	{
		shownAnime.HideSetForce(0, true);
		manager.PlaySsaeAnimeFromUserData(cmdName, anime.name, string.Empty, 1);
		shownAnime = anime;
		updateButtons();
	}

	void updateButtons()
	{
		backButton.gameObject.SetActive(page > 0);
		nextButton.gameObject.SetActive(page < moveNextAnimes.Count - 1);
	}
}
