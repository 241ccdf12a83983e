using System.Collections.Generic;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Drives the example's scenes as a player would, collecting what it prints
    public sealed class Play
    {
        public readonly List<string> Lines = new List<string>();

        public Play(params string[] args)
        {
            Example.Program.Boot(args, Lines.Add);
        }

        public Play Load(string scene = Example.Scenes.First)
        {
            Engine.LoadScene(scene);
            return this;
        }

        public Play Do(params string[] commands)
        {
            foreach (string command in commands) Example.Program.Execute(command, Lines.Add);
            return this;
        }

        public static bool Active(string name)
        {
            return Engine.Find(name) != null;
        }

        public static string Text(string name)
        {
            return Engine.Find(name).GetComponent<UnityEngine.UI.Text>().text;
        }

        public bool Printed(string text)
        {
            return Lines.Exists(line => line.EndsWith(": " + text) || line == text);
        }
    }
}
