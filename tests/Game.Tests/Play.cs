/*
 * Play wraps the example host in a chainable session: the constructor boots with arguments, Load
 * picks a scene, and Do runs command strings. Boot and every command write their output into the
 * same Lines list. The static helpers look up objects by name through the host engine, for
 * assertions. Tests share PlayerPrefs, CrossData and the engine, so the assembly attribute runs
 * them one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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
            // Lines.Add is the print sink, so Lines keeps every printed line in order for Printed
            // and direct checks.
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

        // The game scene at a level, its first frame run
        public static Play Level(int level, string seed)
        {
            Play play = new Play("--seed", seed);
            // CrossData is written before the scene loads, so these values are already in place
            // when the game scene starts.
            CrossData.startingLevel = level;
            CrossData.lastHighScore = 0;
            return play.Load("GameScene").Do("1");
        }

        public static GameObject Manager { get { return Engine.Find("GameManager"); } }

        public static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

        public static GameObject[] All(string name)
        {
            // Only exact-name matches that are active in the hierarchy count, so an object under
            // an inactive parent is left out. If none match, the result is an empty array.
            return Engine.Objects().Where(go => go.name == name && go.activeInHierarchy).ToArray();
        }

        // As the game makes an object from its prefab
        public static GameObject Spawn(GameObject prefab, float x, float y)
        {
            return Object.Instantiate(prefab, new Vector2(x, y), Quaternion.identity);
        }

        public static bool Active(string name)
        {
            // True only means that Engine.Find returned an object for this name.
            return Engine.Find(name) != null;
        }

        public static string Text(string name)
        {
            // This throws if no object has that name or it has no Text component. A null text
            // value is passed back unchanged.
            return Engine.Find(name).GetComponent<UnityEngine.UI.Text>().text;
        }

        public bool Printed(string text)
        {
            // A line matches when it equals the text or ends with ": text", so prefixed lines such
            // as "frame 1: quit" count.
            return Lines.Exists(line => line.EndsWith(": " + text) || line == text);
        }
    }
}
