/*
 * A scene and the sspj prefabs it is made of; the scene's own prefab is named after it.
 */
using System.Collections.Generic;

[System.Serializable]
public class SceneSettings
{
	public string SceneName;
	public List<string> SspjList = new List<string>();
}
