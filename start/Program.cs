using System;
using UnityEngine;

// The start: loads the mission scene and runs frames on the commands read from standard input,
// one a line, until the input ends or the game quits.
Scene.Load();
string line;
while (!Host.Quitting && (line = Console.ReadLine()) != null) Commands.Run(line, Console.Out);
