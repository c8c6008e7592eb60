// The game's start: the host's part of the engine, loading scenes and feeding typed commands, one a line.
using UnityEngine;

Host.Start();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null) Host.Run(line);
if (Application.quitRequested) Console.WriteLine("the game quit");
