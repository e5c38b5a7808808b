//Starts the example: builds the scene, then runs the commands read from standard input, one a line.
using System;

public static class Program {

	public static void Main(){
		ExampleScene.Build();
		UnityEngine.Loop.Frame();
		string line;
		while((line = Console.ReadLine()) != null){
			try{
				string output = Commands.Run(line);
				if(output != ""){
					Console.WriteLine(output);
				}
			}catch(Exception e){
				Console.WriteLine("error in \"" + line + "\": " + e.Message);
			}
		}
	}
}
