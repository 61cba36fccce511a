// The example: does the engine's part for the scripts of src/. Runs frames in real time and turns
// each typed line into a click (Scenes.type); end of input quits.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.install();
SceneManager.LoadScene(0);
var lines = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = System.Console.ReadLine()) != null) lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true }.Start();
var clock = Stopwatch.StartNew();
double last = 0;
while (!Engine.quit)
{
    double now = clock.Elapsed.TotalSeconds;
    Engine.Frame((float)(now - last));
    last = now;
    if (lines.TryTake(out string typed, 15)) Scenes.type(typed);
    else if (lines.IsCompleted) Application.Quit();
}
