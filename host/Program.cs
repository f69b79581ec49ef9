// Stand-in for the Unity player: boots Bootstrap (and an optional scene), then plays frames as the
// typed commands on standard input say.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        const string Usage = "commands: hold KEY... | release KEY... | tap KEY | mouse DX DY | frames N | click BUTTON | screen";

        public static int Main(string[] args)
        {
            World.Start(args);

            string line;
            // QuitRequested is checked before each read, so no further line is read once the game
            // asks to quit; end of input also ends the loop.
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                // A null separator array splits on any whitespace, and RemoveEmptyEntries drops
                // runs of spaces, so blank lines give zero words and are skipped along with lines
                // starting with "#".
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#")) continue;
                Run(words);
            }
            return 0;
        }

        static void Run(string[] words)
        {
            // Lowercased so "HOLD" and "hold" match; key names are also parsed ignoring case.
            string command = words[0].ToLowerInvariant();
            switch (command)
            {
                case "hold":
                case "release":
                    if (words.Length < 2) { Console.WriteLine(Usage); return; }
                    for (int i = 1; i < words.Length; i++)
                    {
                        // Only changes key state without running a frame; an unknown key is
                        // reported and skipped while the other keys on the line are still applied.
                        if (ParseKey(words[i], out KeyCode key)) Input.SetKey(key, command == "hold");
                    }
                    return;
                case "tap":
                    if (words.Length != 2) { Console.WriteLine(Usage); return; }
                    if (ParseKey(words[1], out KeyCode tapped))
                    {
                        Input.SetKey(tapped, true);
                        // Exactly one frame runs with the key down; no frame follows the release,
                        // so the key is seen as up only by the next frame that a later command
                        // runs.
                        Engine.Frame();
                        Input.SetKey(tapped, false);
                    }
                    return;
                case "mouse":
                    if (words.Length != 3 || !ParseFloat(words[1], out float dx) || !ParseFloat(words[2], out float dy))
                    {
                        Console.WriteLine(Usage);
                        return;
                    }
                    // No frame runs here; the delta is left for later frames.
                    Input.AddMouseDelta(dx, dy);
                    return;
                case "frames":
                    if (words.Length != 2 || !int.TryParse(words[1], out int n)) { Console.WriteLine(Usage); return; }
                    // A negative or zero count runs no frames.
                    Frames(n);
                    return;
                case "click":
                    if (words.Length < 2) { Console.WriteLine(Usage); return; }
                    // The remaining words are joined with single spaces, so a button name
                    // containing spaces can be clicked.
                    Click(string.Join(" ", words, 1, words.Length - 1));
                    return;
                case "screen":
                    Screen.Print();
                    return;
                default:
                    Console.WriteLine(Usage);
                    return;
            }
        }

        public static void Frames(int n)
        {
            // Stops early once a frame requests quit.
            for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
        }

        /// <summary>Clicks the Button on the object with that name, as a player's click would, then runs a frame.</summary>
        public static bool Click(string name)
        {
            Button found = null;
            foreach (Button button in Engine.Live<Button>())
            {
                if (button.gameObject.name != name) continue;
                // When several buttons share the name, each is tried in turn until one accepts;
                // found records that a match existed, so the message tells "no such button" apart
                // from "not clickable now".
                found = button;
                if (button.Click())
                {
                    Engine.Frame();
                    return true;
                }
            }
            Console.WriteLine(found == null ? "no button named " + name : "button " + name + " cannot be clicked now");
            return false;
        }

        static bool ParseKey(string word, out KeyCode key)
        {
            // Enum.TryParse also accepts numeric strings, for example "999999", and IsDefined
            // rejects any number that is not a declared KeyCode.
            if (Enum.TryParse(word, true, out key) && Enum.IsDefined(typeof(KeyCode), key)) return true;
            Console.WriteLine("unknown key " + word + " (use KeyCode names, e.g. W, Space, LeftShift, Mouse0)");
            return false;
        }

        static bool ParseFloat(string word, out float value)
        {
            // Invariant culture makes "0.5" parse the same under every locale; NumberStyles.Float
            // allows a sign, a decimal point and an exponent, but not thousands separators.
            return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
