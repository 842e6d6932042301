/*
 * Unit tests of ConfigsData and Profile, each run against the fresh objects built in the
 * constructor, with speed in the first group and lives in the second. They check lookup by group
 * and by ConfigGuid before and after a group is removed, and that Validate drops null groups and
 * configs. They also check how the profile name falls back to Default, how a profile records each
 * modified field once and drops entries, and that configs compare equal through their guid.
 */
using System.Reflection;
using CalriTro.Runtime;
using CalriTro.Runtime.DataOverride;
using Xunit;

namespace CalriTro.Tests
{
    public class ConfigsDataTests
    {
        private readonly SpeedConfig speed = new SpeedConfig();
        private readonly LivesConfig lives = new LivesConfig();
        private readonly Group first = new Group();
        private readonly Group second = new Group();
        private readonly ConfigsData configsData = new ConfigsData();

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so these groups, configs and
        /// data are never shared between tests.
        /// </summary>
        public ConfigsDataTests()
        {
            first.Configs.Add(speed);
            second.Configs.Add(lives);
            configsData.AddGroup(first);
            configsData.AddGroup(second);
        }

        [Fact]
        public void GroupsFindConfigsByGroupAndGuid()
        {
            Assert.True(configsData.IsConfigInAnyGroup(lives, out Group group));
            Assert.Same(second, group);
            Assert.True(configsData.TryGetConfig(lives.ConfigGuid, out Config config));
            Assert.Same(lives, config);

            // After the removal both lookups must fail and set their out values to null, so no
            // stale group or config comes back.
            configsData.RemoveGroup(second);

            Assert.Equal(new[] { first }, configsData.ConfigGroups);
            Assert.False(configsData.IsConfigInAnyGroup(lives, out group));
            Assert.Null(group);
            Assert.False(configsData.TryGetConfig(lives.ConfigGuid, out config));
            Assert.Null(config);
        }

        [Fact]
        public void ValidateDropsNullGroupsAndConfigs()
        {
            // A null group and a null config are added so that Validate has something to drop; the
            // entries that remain must keep their order.
            configsData.AddGroup(null);
            first.Configs.Add(null);

            configsData.Validate();

            Assert.Equal(new[] { first, second }, configsData.ConfigGroups);
            Assert.Equal(new Config[] { speed }, first.Configs);
        }

        [Fact]
        public void CurrentProfileNameFallsBackToDefault()
        {
            Assert.Equal("Default", configsData.CurrentProfileName());

            configsData.Profile = new Profile { name = "Hard" };
            Assert.True(configsData.IsConfigProfilePresent());
            Assert.Equal("Hard", configsData.CurrentProfileName());

            // An empty name counts as no profile: the name falls back to Default and
            // IsConfigProfilePresent turns false.
            configsData.Profile = new Profile { name = "" };
            Assert.Equal("Default", configsData.CurrentProfileName());
            Assert.False(configsData.IsConfigProfilePresent());

            configsData.Profile = new Profile { name = "Hard" };
            // SetDefaultProfile is expected to clear a named profile, so the name reads Default
            // again.
            configsData.SetDefaultProfile();
            Assert.Equal("Default", configsData.CurrentProfileName());
        }

        [Fact]
        public void ProfileRecordsModifiedFieldsOnceAndRemovesConfigs()
        {
            Profile profile = new Profile();
            FieldInfo field = typeof(SpeedConfig).GetField("Speed");

            // The second call writes 7 over 5 into speed.Speed, yet the profile must keep a single
            // ModifiedConfig that lists the field name once.
            profile.AddModifiedConfigValue(speed, field, 5);
            profile.AddModifiedConfigValue(speed, field, 7);

            Assert.Equal(7, speed.Speed);
            ModifiedConfig modifiedConfig = Assert.Single(profile.ModifiedConfigs);
            Assert.Equal(new[] { "Speed" }, modifiedConfig.ModifiedFieldsName);
            Assert.False(profile.TryGetModifiedConfig(lives.ConfigGuid, out _));

            // Removing by the config's guid drops its whole entry, not only one field.
            profile.RemoveConfig(speed.ConfigGuid);

            Assert.Empty(profile.ModifiedConfigs);
        }

        [Fact]
        public void TryGetModifiedConfigDropsEntriesWhoseConfigIsGone()
        {
            Profile profile = new Profile();
            profile.AddModifiedConfigValue(speed, typeof(SpeedConfig).GetField("Speed"), 5);
            // An entry whose Config is null stands for a config that is gone; looking up speed is
            // expected to remove it, which leaves one entry.
            profile.ModifiedConfigs.Add(new ModifiedConfig(null));

            Assert.True(profile.TryGetModifiedConfig(speed.ConfigGuid, out ModifiedConfig modifiedConfig));
            Assert.Same(speed, modifiedConfig.Config);
            Assert.Single(profile.ModifiedConfigs);
        }

        [Fact]
        public void ConfigsAreEqualByTheirOwnGuid()
        {
            // Copy is a memberwise clone of speed, so it is expected to equal speed and hash
            // alike, while a newly made SpeedConfig must not equal it.
            SpeedConfig copy = ConfigsTests.Copy(speed);

            Assert.True(speed.Equals(speed));
            Assert.True(speed.Equals((object)copy));
            Assert.Equal(speed.GetHashCode(), copy.GetHashCode());
            Assert.False(speed.Equals(new SpeedConfig()));
            Assert.False(speed.Equals((object)lives));
        }
    }
}
