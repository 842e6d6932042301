// An example host: does Unity's part (places the ConfigsData asset, steps the coroutine) and calls Configs as a game's script does.
using System;
using System.Collections;
using CalriTro.Runtime;
using UnityEngine;

namespace CalriTro.Example
{
    public class AudioConfig : Config
    {
        public float Volume = 0.8f;
    }

    public class GameplayConfig : Config
    {
        public int Lives = 3;
    }

    public static class Program
    {
        public static void Main()
        {
            Group group = new Group { name = "Main" };
            group.Configs.Add(new AudioConfig { name = "Audio" });
            group.Configs.Add(new GameplayConfig { name = "Gameplay" });
            ConfigsData configsData = new ConfigsData();
            configsData.AddGroup(group);
            // Configs is expected to read its data from this Resources path; the tests place their
            // asset at the same path.
            Resources.Place("ConfigData/ConfigData", configsData);

            IEnumerator coroutine = Configs.WaitForInitialization();
            // The first step yields a WaitUntil, which Unity would step each frame and which is
            // stepped by hand here; before any config is loaded its MoveNext returns True, meaning
            // still waiting.
            coroutine.MoveNext();
            IEnumerator waitUntil = (IEnumerator)coroutine.Current;
            Console.WriteLine($"Waiting for the configs: {waitUntil.MoveNext()}");

            foreach (Config config in Configs.GetConfigs())
            {
                Console.WriteLine($"Config {config.name}: {config.GetType().Name}");
            }

            // GetConfigs above loaded the configs, so the wait now reports False and the next step
            // ends the coroutine, as the tests also assert.
            Console.WriteLine($"Waiting for the configs: {waitUntil.MoveNext()}; coroutine ended: {!coroutine.MoveNext()}");
            Console.WriteLine($"GetConfig<GameplayConfig>().Lives: {Configs.GetConfig<GameplayConfig>().Lives}");
            Console.WriteLine($"GetConfig<AudioConfig>().Volume: {Configs.GetConfig<AudioConfig>().Volume}");
        }
    }
}
