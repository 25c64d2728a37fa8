using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: holds the loaded scene, runs its frames and delivers clicks.
/// </summary>
public class Host
{
    public Scene scene = Scene.Load(0);

    /// <summary>
    /// Loads the scene that SceneManager.LoadScene asked for, then runs one frame of it.
    /// </summary>
    public void Frame(float deltaTime)
    {
        if(SceneManager.requestedScene is int index){
            SceneManager.requestedScene = null;
            scene = Scene.Load(index);
        }
        MonoBehaviour.RunFrame(scene.scripts, deltaTime);
    }

    public void Click(string word)
    {
        if(scene.clicks.TryGetValue(word.Trim(), out var click)){
            click();
        }
    }

    /// <summary>
    /// Runs frames until Application.Quit or the end of input, with one typed line a frame as a
    /// click, and prints a line each time the screen changes.
    /// </summary>
    public static void Main()
    {
        Host host = new Host();
        BlockingCollection<string> typed = new BlockingCollection<string>();
        new Thread(() => {
            string line;
            while((line = Console.ReadLine()) != null){
                typed.Add(line);
            }
            typed.CompleteAdding();
        }) { IsBackground = true }.Start();

        Console.WriteLine("Menu: start. Game: lock, link, data, check, leave.");
        Stopwatch watch = Stopwatch.StartNew();
        string shown = null;
        while(Application.quitCalled == false && typed.IsCompleted == false){
            host.Frame((float)watch.Elapsed.TotalSeconds);
            watch.Restart();
            string screen = host.scene.Screen();
            if(screen != shown){
                Console.WriteLine(shown = screen);
            }
            if(typed.TryTake(out string word)){
                host.Click(word);
            }
            Thread.Sleep(30);
        }
    }
}
