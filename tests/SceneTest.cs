using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//The engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts on a fresh scene as the example builds it, after the frame that makes the characters
public abstract class SceneTest {
	protected CharacterControl hero;

	protected SceneTest(){
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "scene-test-playerprefs.txt");
		PlayerPrefs.DeleteAll();
		Start(null);
	}
	protected void Start(Vector3[] points){
		ExampleScene.Build(points);
		Loop.Frame();
		hero = SceneManager.instance.GetHeroSelected().GetMyCharControl();
	}
	protected static CharacterControl Char(string name){
		return GameObject.Find(name).GetComponent<CharacterControl>();
	}
	protected static int Count(string name){
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
	}
	//The floating texts in the scene
	protected static string[] Texts(){
		return UnityEngine.Object.FindObjectsOfType<TextMesh>().Select(t => t.text).ToArray();
	}
	protected static void Run(params string[] lines){
		foreach(string line in lines){
			Assert.Equal("", Commands.Run(line));
		}
	}
	//What the code logged as errors while it ran
	protected static string Errors(Action action){
		TextWriter before = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try{
			action();
		}finally{
			Console.SetError(before);
		}
		return log.ToString();
	}
}
