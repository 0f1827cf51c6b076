// The console host that plays Unity's part: runs frames in real time and turns typed lines
// into key presses and clicks.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Game.Menu.Components;
using Game.Voyage.Components;
using Game.Voyage.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Game.Host
{
    public static class Program
    {
        private static readonly string[] _slots = { "left", "ahead", "right" };
        private static GameObject _hovered;

        public static void Main()
        {
            var lines = new BlockingCollection<string>();
            new Thread(() => Read(lines)) { IsBackground = true }.Start();
            Scenes.Register();
            SceneManager.LoadScene("StartMenu");
            Stopwatch clock = Stopwatch.StartNew();
            // The loop ends once Quit sets the flag, or once input has closed and every line read
            // has been played, because IsCompleted needs both.
            while (!Engine.quitting && !lines.IsCompleted)
            {
                // Waits at most 20 ms for a line so frames keep running while nothing is typed; on
                // timeout the line is null and the frame runs with no input.
                lines.TryTake(out string line, 20);
                Play(line ?? "", (float)clock.Elapsed.TotalSeconds);
            }
        }

        public static void Play(string line, float time)
        {
            line = line.Trim().ToLowerInvariant();
            switch (line)
            {
                case "start":
                    Object.FindObjectsOfType<MenuManager>().FirstOrDefault()?.HandleStartClick();
                    break;
                case "quit":
                    Object.FindObjectsOfType<MenuManager>().FirstOrDefault()?.HandleQuitClick();
                    break;
                case "replay":
                    Object.FindObjectsOfType<Score>().FirstOrDefault()?.HandleReplayClick();
                    break;
                default:
                    // A line that names no slot gives index -1 here.
                    Click(Array.IndexOf(_slots, line));
                    break;
            }

            // A line that names a KeyCode, as "x" or "escape", also counts as that key pressed in
            // this frame; the menu call or click above has already run before the frame.
            Engine.Frame(time, Enum.GetValues<KeyCode>().Where(key => key.ToString().ToLowerInvariant() == line).ToArray());
        }

        private static void Click(int slot)
        {
            GameObject button = Object.FindObjectsOfType<ChoiceButton>().FirstOrDefault(b => b.slot == slot)?.gameObject;
            if (button == null)
            {
                return;
            }

            // Enter is sent only when the pointer moves to another button, and exit only to a
            // previous button that is still active, as a real mouse would.
            if (button != _hovered)
            {
                if (_hovered != null && _hovered.activeInHierarchy)
                {
                    _hovered.SendMessage("OnMouseExit");
                }

                button.SendMessage("OnMouseEnter");
                _hovered = button;
            }

            button.SendMessage("OnMouseDown");
        }

        private static void Read(BlockingCollection<string> lines)
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }

            // Lets the main loop end after the last typed line once standard input closes.
            lines.CompleteAdding();
        }
    }
}
