// The start: does the engine's part for the two scripts. It makes the "Ads" and "Game" objects,
// then reads a frame a line from standard input: "<object> <message> [argument]" sends that
// message to that object, as a button or a plugin does; one word names a key held down in that
// frame. Then GameManager's Update runs.
using System;
using UnityEngine;

static class Example
{
    static void Main()
    {
        new GameObject("Ads").AddComponent<AdsManager>();
        GameObject game = new GameObject("Game").AddComponent<GameManager>().gameObject;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            Input.lastKey = Input.heldKey;
            Input.heldKey = KeyCode.None;
            if (words.Length == 1)
                Enum.TryParse(words[0], out Input.heldKey);
            else if (words.Length > 1)
                GameObject.Find(words[0])?.SendMessage(words[1], words.Length > 2 ? words[2] : null);
            game.SendMessage("Update");
        }
    }
}
