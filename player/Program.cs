// The start: loads scene 0 and plays it from typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public const string Commands = "commands: click X Y | press X Y | release | wait SECONDS | hit NAME | send OBJECT MESSAGE [ARG] | show";

    public static void Main()
    {
        // Number parsing and printing use the invariant culture, so "0.5" reads as a half and
        // output shows '.' whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset has to run before Register, because Reset also clears the scene list and would
        // drop any scene added earlier.
        Host.Reset("prefs.txt");
        Scenes.Register();
        // Index 0 is the first scene registered, the main menu.
        Host.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The split gives at most four parts, so a send's ARG keeps its inner spaces: "send a
            // b x y" gives ARG "x y".
            string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(w);
            }
            catch (FormatException)
            {
                // Only a number that fails to parse lands here; any other exception ends the
                // program.
                Console.WriteLine(Commands);
            }
        }
    }

    private static void Run(string[] w)
    {
        switch (w[0])
        {
            // The when guards send a command with the wrong word count on to the usage line in
            // default.
            case "click" when w.Length == 3:
                Host.Press(Number(w[1]), Number(w[2]));
                Host.Release();
                break;
            case "press" when w.Length == 3:
                Host.Press(Number(w[1]), Number(w[2]));
                break;
            case "release":
                Host.Release();
                break;
            case "wait" when w.Length == 2:
                Host.Wait(Number(w[1]));
                break;
            case "hit" when w.Length == 2:
                Host.Hit(w[1]);
                break;
            case "send" when w.Length >= 3:
                Host.Send(w[1], w[2], w.Length == 4 ? w[3] : null);
                break;
            case "show":
                Console.WriteLine(Host.Screen());
                break;
            default:
                Console.WriteLine(Commands);
                break;
        }
    }

    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
