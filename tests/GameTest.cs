using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does (Host), with GameScript's static state as a new run has it, orders drawn from
// a fixed seed (Slip1's first order is bacon, Slip2's steak medium rare), and what the game prints kept.
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();
    protected Host host;

    protected void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        // GameScript state is static and outlives each test, so it is reset here, and tests must
        // not run in parallel.
        GameScript.itemsOnBbq = 0;
        GameScript.maxItemsOnBbq = 4;
        GameScript.selectedMeatType = "None";
        GameScript.selectedMeatValue = "None";
        GameScript.selectedOrderType = 0;
        GameScript.showHighscoresButton = false;
        // The fixed seed makes each slip's order draws the same on every run.
        UnityEngine.Random.InitState(8);
        // Everything the game prints goes to the captured output.
        Console.SetOut(output);
        host = new Host(platform);
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
            host.Run(command);
    }

    protected T Get<T>(string name, int n = 1)
    {
        return host.Find(name, n).GetComponent<T>();
    }

    protected GameObject Find(string name)
    {
        return Engine.Objects().First(o => o.name == name);
    }

    protected string Texture(string food)
    {
        return Get<Renderer>(food).material.mainTexture.name;
    }
}
