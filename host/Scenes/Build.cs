using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers the scene builders share: objects, labels, buttons and the blank placeholders
/// that stand in for art and sound.
/// </summary>
public static class Build
{
	public static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject(name);
		if(parent != null){
			obj.transform.SetParent(parent.transform, false);
		}
		obj.SetActive(active);
		return obj;
	}

	public static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component {
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static Text Label (string name, GameObject parent, bool active = true) {
		return Add<Text>(name, parent, active);
	}

	/// <summary>
	/// A button whose OnClick calls the handler, as the inspector wires it.
	/// </summary>
	public static Button Button (string name, GameObject parent, UnityAction onClick, bool active = true) {
		Button button = Add<Button>(name, parent, active);
		button.onClick.AddListener(onClick);
		return button;
	}

	public static Sprite Sprite (string name) {
		return new Sprite(name);
	}

	public static Sprite[] Sprites (string name, int count) {
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++){
			sprites[i] = Sprite(name + "_" + i);
		}
		return sprites;
	}

	public static AudioClip Clip (string name) {
		return new AudioClip(name);
	}

	public static AudioClip[] Clips (string name, int count) {
		AudioClip[] clips = new AudioClip[count];
		for(int i = 0; i < count; i++){
			clips[i] = Clip(name + "_" + i);
		}
		return clips;
	}

	/// <summary>
	/// A prefab: kept out of the scene until it is instantiated or loaded.
	/// </summary>
	public static GameObject Prefab (string name) {
		return Engine.MakePrefab(new GameObject(name));
	}
}
