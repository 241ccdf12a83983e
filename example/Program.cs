// The start of the game without the Unity player: builds the scenes in code, reads one command a
// line and prints, one line an event, what a player would see and hear.
//   N [KEY...]        run N frames holding those keys (Unity KeyCode names)
//   click NAME        click the active UI object of that name (a Button's onClick; a Toggle flips)
//   slide NAME VALUE  set a Slider
//   dump              every active object with its name, tag and position
//   # ...             a comment
// Options: --seed N, --prefs FILE
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Run(args, Console.In, Console.Out);
            return 0;
        }

        public static void Run(string[] args, TextReader input, TextWriter output)
        {
            Boot(args, output.WriteLine);
            Engine.LoadScene(Scenes.First);
            string line;
            while (!Engine.quit && (line = input.ReadLine()) != null)
            {
                Execute(line, output.WriteLine);
            }
            output.Flush();
        }

        // A fresh engine with the game's scenes, the options applied and its output sent to print
        public static void Boot(string[] args, Action<string> print)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string prefs = null;
            int? seed = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--seed") seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                else if (args[i] == "--prefs") prefs = args[i + 1];
                else throw new ArgumentException("unknown option " + args[i]);
            }
            Engine.Reset(prefs);
            Engine.Output += print;
            if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
            Scenes.Register();
        }

        public static void Execute(string line, Action<string> print)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            int frames;
            if (int.TryParse(words[0], out frames))
            {
                List<KeyCode> keys = new List<KeyCode>();
                for (int i = 1; i < words.Length; i++) keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[i]));
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.Step(keys);
            }
            else if (words[0] == "click" && words.Length == 2)
            {
                GameObject target = Engine.Find(words[1]);
                if (target == null) print("no active object " + words[1]);
                else if (target.GetComponent<Button>() != null) target.GetComponent<Button>().onClick.Invoke();
                else if (target.GetComponent<Toggle>() != null) target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
                else print(words[1] + " is not a button or a toggle");
            }
            else if (words[0] == "slide" && words.Length == 3)
            {
                GameObject target = Engine.Find(words[1]);
                if (target == null || target.GetComponent<Slider>() == null) print("no active slider " + words[1]);
                else target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
            }
            else if (words[0] == "dump")
            {
                foreach (GameObject go in Engine.Objects())
                {
                    if (!go.activeInHierarchy) continue;
                    Vector3 p = go.transform.position;
                    print(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] ({2:F2}, {3:F2})", go.name, go.tag, p.x, p.y));
                }
            }
            else
            {
                print("unknown command: " + line);
            }
        }
    }
}
