// The start: runs the scene with the flight script that the argument names, a line of input at a
// time, each "frames mouseX mouseY button [key ...]", and prints the scene after each line.
using System;
using System.Globalization;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
if (args.Length != 1 || args[0] != "keyboard" && args[0] != "mouse")
{
    Console.Error.WriteLine("usage: dotnet run --project example -- keyboard|mouse");
    return 1;
}
Scene scene = new Scene(args[0] == "keyboard");
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 4) continue;
    scene.Step(int.Parse(words[0]), float.Parse(words[1]), float.Parse(words[2]), words[3] == "1", words[4..]);
    Console.WriteLine(scene);
}
return 0;
