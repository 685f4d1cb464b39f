// Runs the menus in a text host: prints the shown screen and takes typed clicks, one a line, until
// an empty line or the end of input.
using System;

Scene.Load();
Scene.Print();

string line;
while(!string.IsNullOrEmpty(line = Console.ReadLine()))
{
	if(!Scene.Click(line))	Console.WriteLine("(no click: " + line + ")");
	Scene.Print();
}
