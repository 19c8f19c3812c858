// The start: loads the lobby, then reads lines: "wait N" runs one frame of N seconds, "BUTTON [int]" presses a button.
using System;
using System.Globalization;

LobbyScene scene = LobbyScene.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    if (words[0] == "wait")
    {
        scene.Frame(float.Parse(words[1], CultureInfo.InvariantCulture));
    }
    else
    {
        scene.Press(words[0], words.Length > 1 ? int.Parse(words[1]) : null);
    }
}
