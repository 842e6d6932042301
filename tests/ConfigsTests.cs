/*
 * Tests of the static Configs entry point, run against a ConfigsData that the constructor places
 * at the Resources path Configs reads. Configs keeps its state in static fields, so the
 * constructor resets s_isInitialized by reflection and each test loads its own data. The tests
 * check that GetConfigs returns the configs of every group, with a profile's modified copy in
 * place of the original. They also check that GetConfig finds configs by type and throws for an
 * unknown one, and that WaitForInitialization waits until loading has happened.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using CalriTro.Runtime;
using UnityEngine;
using Xunit;

namespace CalriTro.Tests
{
    public class SpeedConfig : Config
    {
        public int Speed = 1;
    }

    public class LivesConfig : Config
    {
        public int Lives = 3;
    }

    /// <summary>
    /// Configs keeps static state: every test here starts it anew on its own ConfigsData.
    /// </summary>
    public class ConfigsTests
    {
        private readonly SpeedConfig speed = new SpeedConfig();
        private readonly LivesConfig lives = new LivesConfig();
        private readonly ConfigsData configsData = new ConfigsData();

        public ConfigsTests()
        {
            Group first = new Group();
            first.Configs.Add(speed);
            Group second = new Group();
            second.Configs.Add(lives);
            configsData.AddGroup(first);
            configsData.AddGroup(second);
            Resources.Place("ConfigData/ConfigData", configsData);
            // Clearing the flag makes the next Configs call load from the asset placed above, not
            // from the data of an earlier test.
            typeof(Configs).GetField("s_isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        /// <summary>
        /// Reaches the protected object.MemberwiseClone through reflection to get a shallow copy
        /// with the same field values; ConfigsDataTests uses it as well.
        /// </summary>
        internal static T Copy<T>(T config) where T : Config
        {
            return (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(config, null);
        }

        [Fact]
        public void GetConfigsLoadsAllGroupsWithTheProfileOverride()
        {
            SpeedConfig modifiedSpeed = Copy(speed);
            configsData.Profile = new Profile { name = "Fast" };
            // The copy gets Speed 9 while the original keeps 1; GetConfigs is expected to return
            // the copy in place of speed, and to return lives, which the profile does not touch,
            // unchanged.
            configsData.Profile.AddModifiedConfigValue(modifiedSpeed, typeof(SpeedConfig).GetField("Speed"), 9);

            Config[] configs = Configs.GetConfigs().ToArray();

            Assert.Equal(2, configs.Length);
            Assert.Same(modifiedSpeed, configs.OfType<SpeedConfig>().Single());
            Assert.Equal(1, speed.Speed);
            Assert.Same(lives, configs.OfType<LivesConfig>().Single());
            Assert.Equal(3, lives.Lives);
        }

        [Fact]
        public void GetConfigFindsEachTypeAndRejectsOthers()
        {
            Assert.Same(speed, Configs.GetConfig<SpeedConfig>());
            Assert.Same(lives, Configs.GetConfig<LivesConfig>());
            // OtherConfig is in no group, so the lookup throws, and the test checks this exact
            // message text.
            ArgumentException exception = Assert.Throws<ArgumentException>(() => Configs.GetConfig<OtherConfig>());
            Assert.Equal($"Didn't found singleton config of type {typeof(OtherConfig)}", exception.Message);
        }

        [Fact]
        public void WaitForInitializationWaitsUntilConfigsAreLoaded()
        {
            IEnumerator coroutine = Configs.WaitForInitialization();
            Assert.True(coroutine.MoveNext());
            IEnumerator waitUntil = (IEnumerator)coroutine.Current;
            // True means the WaitUntil is still waiting, because nothing has loaded the configs
            // yet; the GetConfigs call below loads them, after which the wait reports False and
            // the coroutine has no further step.
            Assert.True(waitUntil.MoveNext());

            Configs.GetConfigs();

            Assert.False(waitUntil.MoveNext());
            Assert.False(coroutine.MoveNext());
        }

        private class OtherConfig : Config
        {
        }
    }
}
