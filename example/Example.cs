/*
 * Builds a scene for a GamePlay behaviour and plays it in the console. Load empties the shared
 * static scene, recreates every object and wires it into GamePlay's fields. Step runs one frame
 * and rebuilds the scene if LoadLevel was called during that frame. Main feeds keys into Input,
 * steps every 50 ms and prints the active objects whenever that text changes.
 */
using UnityEngine;

public static class Example {
    public static GamePlay game;

    static GameObject Add(string name, bool active = true, float x = 0, float y = 0) =>
        new(name) { activeSelf = active, transform = { position = new(x, y) } };

    public static void Load() {
        // The GameObject constructor appends to this static list, so without clearing it the old
        // objects would keep running beside the new ones.
        GameObject.scene.Clear();
        // Without this reset, Step would call Load again after every frame.
        Application.levelToLoad = null;
        game = Add("GamePlay").AddComponent<GamePlay>();
        game.gameObject.AddComponent<AudioSource>().clip = game.laugh = new() { name = "laugh" };
        game.gameObject.AddComponent<AudioSource>().clip = game.whistle = new() { name = "whistle" };
        for (var i = 0; i < 12; i++) game.Numbers.Add(Add("number" + i, false));
        // With x = i * 4 - 4, the watchers sit at x = -4, 0 and 4, all at y = 3.
        for (var i = 0; i < 3; i++) game.People.Add(Add("watcher" + i, false, i * 4 - 4, 3));
        game.shebsehb = Add("shebsehb", false);
        game.Pervert = Add("Pervert", true, 0, -3).transform;
        game.girlSprites = new() { new() { name = "stands" }, new() { name = "waves" } };
        (game.girl = Add("girl").AddComponent<SpriteRenderer>()).sprite = game.girlSprites[0];
        game.stand = Add("stand");
        game.waving = Add("waving", false);
    }

    public static void Step() {
        MonoBehaviour.Frame();
        if (Application.levelToLoad != null) Load();
    }

    static void Main() {
        Load();
        Time.deltaTime = 0.05f;
        for (string shown = null; ; Thread.Sleep(50)) {
            while (Console.KeyAvailable) Input.keys.Add((KeyCode)char.ToLower(Console.ReadKey(true).KeyChar));
            Step();
            // Object names ending in ")" also show their position.
            var screen = string.Join(" ", GameObject.scene.Where(o => o.activeSelf)
                .Select(o => o.name.EndsWith(")") ? $"{o.name} at {o.transform.position}" : o.name)) + ", girl " + game.girl.sprite.name;
            if (screen != shown) Console.WriteLine(shown = screen);
        }
    }
}
