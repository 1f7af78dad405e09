using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scene builders, loads the first scene and reads the typed commands
/// (tap, click, key, wait, show) from standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
	public static void Main (string[] args) {
		Scenes.Register();
		Engine.LoadScene(Scenes.First);
		string line;
		while((line = Console.ReadLine()) != null){
			if(line.Trim().Length == 0 || line.TrimStart().StartsWith("#")){
				continue;
			}
			Console.WriteLine("> " + line);
			try{
				Console.WriteLine(Run(line));
			}catch(Exception e){
				if(e is TargetInvocationException && e.InnerException != null){
					e = e.InnerException;
				}
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
	}

	/// <summary>
	/// Runs one command line and returns what it prints.
	/// </summary>
	public static string Run (string line) {
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch(words[0]){
		case "tap":
			return Tap(words[1], words.Skip(2).ToArray());
		case "click":
			Engine.Click();
			Engine.Frame();
			return "ok";
		case "key":
			Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Engine.Frame();
			return "ok";
		case "wait":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return "ok";
		case "show":
			return Show();
		default:
			return "unknown command: " + words[0];
		}
	}

	/// <summary>
	/// A Button's OnClick: calls a public method on the N-th active instance of the class, or of
	/// one an active Button is wired to. A method wired to Buttons takes a tap only through a shown,
	/// enabled one wired with these arguments.
	/// </summary>
	public static string Tap (string target, string[] args) {
		int dot = target.LastIndexOf('.');
		string className = target.Substring(0, dot);
		string methodName = target.Substring(dot + 1);
		int index = 0;
		int hash = className.IndexOf('#');
		if(hash >= 0){
			index = int.Parse(className.Substring(hash + 1));
			className = className.Substring(0, hash);
		}
		List<Component> found = new List<Component>();
		// As in Unity, an active Button may call a component whose own object is inactive.
		foreach(GameObject obj in AllObjects()){
			foreach(Component c in obj.GetComponents<Component>()){
				if(c != null && c.GetType().Name == className
					&& (obj.activeInHierarchy || WiredButtons(c, methodName, args).Any(b => b.gameObject.activeInHierarchy))){
					found.Add(c);
				}
			}
		}
		if(index >= found.Count){
			return "no active " + className + "#" + index + " (" + found.Count + " found)";
		}
		Component instance = found[index];
		MethodInfo method = instance.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
		if(method == null){
			return "no method " + className + "." + methodName + " with " + args.Length + " argument(s)";
		}
		if(WiredButtons(instance, methodName, null).Count > 0
			&& !WiredButtons(instance, methodName, args).Any(b => b.enabled && b.interactable && b.gameObject.activeInHierarchy)){
			return "button is disabled";
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[args.Length];
		for(int i = 0; i < args.Length; i++){
			values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
		}
		object result = method.Invoke(instance, values);
		return method.ReturnType == typeof(void) ? "ok" : "= " + result;
	}

	/// <summary>
	/// Prints the scene's name, then every active Text with text, as path: text.
	/// </summary>
	public static string Show () {
		List<string> lines = new List<string>();
		lines.Add("scene " + Application.loadedLevelName);
		foreach(GameObject obj in AllObjects()){
			if(!obj.activeInHierarchy){
				continue;
			}
			Text text = obj.GetComponent<Text>();
			if(text != null && text.enabled && !string.IsNullOrEmpty(text.text)){
				lines.Add(PathOf(obj.transform) + ": " + text.text.Replace("\n", "\\n"));
			}
		}
		return string.Join("\n", lines);
	}

	static List<Button> WiredButtons (Component instance, string methodName, string[] args) {
		List<Button> wired = new List<Button>();
		foreach(GameObject obj in AllObjects()){
			foreach(Button button in obj.GetComponents<Button>()){
				if(button.onClick.IsWiredTo(instance, methodName, args)){
					wired.Add(button);
				}
			}
		}
		return wired;
	}

	/// <summary>
	/// Every object of the loaded scene in hierarchy order (depth first).
	/// </summary>
	public static IEnumerable<GameObject> AllObjects () {
		foreach(GameObject root in Engine.Roots.ToList()){
			foreach(GameObject obj in Walk(root.transform)){
				yield return obj;
			}
		}
	}

	static IEnumerable<GameObject> Walk (Transform t) {
		yield return t.gameObject;
		for(int i = 0; i < t.childCount; i++){
			foreach(GameObject obj in Walk(t.GetChild(i))){
				yield return obj;
			}
		}
	}

	static string PathOf (Transform t) {
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
