// Starts the game: builds the scene, then plays the player's actions from standard input, one a line.
using System;

Scene.Build();
string line;
while((line = Console.ReadLine()) != null){
	try{
		Scene.Act(line);
	}catch(Exception e){
		Console.WriteLine(e.GetBaseException().Message);
	}
}
