/*
 * Keeps ordered groups of config assets and an optional override profile, and flattens them into
 * lookup tables. GetResult walks every group, swaps in the profile's modified copy wherever the
 * profile holds a guid, and returns a guid-keyed map plus a singleton set. Validate strips missing
 * groups and configs whenever the editor validates the asset.
 */
using System.Collections.Generic;
using System.Linq;
using CalriTro.Runtime.DataOverride;
using UnityEngine;

namespace CalriTro.Runtime
{
    [ExecuteAlways]
    public class ConfigsData : ScriptableObject
    {
        /// <summary>
        /// Field with configs groups
        /// </summary>
        [SerializeField]
        private List<Group> configGroups = new List<Group>();

        /// <summary>
        /// Active profile where will be save changes
        /// </summary>
        public Profile Profile { get; set; }

        /// <summary>
        /// Configs groups
        /// </summary>
        public List<Group> ConfigGroups => configGroups;

        private void OnValidate()
        {
            Validate();
        }

        public void AddGroup(Group group)
        {
            configGroups.Add(group);
        }

        public void RemoveGroup(Group group)
        {
            configGroups.Remove(group);
        }

        /// <summary>
        /// Return profile name
        /// </summary>
        public string CurrentProfileName()
        {
            if (IsConfigProfilePresent())
            {
                // An empty profile name clears the profile as a side effect, so later GetResult
                // calls use only the base configs.
                if (string.IsNullOrEmpty(Profile.name))
                {
                    SetDefaultProfile();
                    return "Default";
                }
                else
                {
                    return Profile.name;
                }
            }

            return "Default";
        }

        /// <summary>
        /// Return true if profile is not null
        /// </summary>
        public bool IsConfigProfilePresent()
        {
            return Profile != null;
        }

        public void SetDefaultProfile()
        {
            Profile = null;
        }

        /// <summary>
        /// Return true if config in any group
        /// </summary>
        public bool IsConfigInAnyGroup(Config config, out Group group)
        {
            // Groups are searched in list order, so a config listed in several groups reports only
            // the earliest group.
            foreach (Group cg in configGroups)
            {
                if (cg.Configs.Contains(config))
                {
                    group = cg;
                    return true;
                }
            }

            group = null;
            return false;
        }

        public ConfigsDataResult GetResult()
        {
            // The set relies on Config equality, which compares guids, so entries sharing a guid
            // count once.
            HashSet<Config> singletonConfigs = new HashSet<Config>();
            Dictionary<ConfigGuid, Config> allConfigs = new Dictionary<ConfigGuid, Config>();
            
            foreach (Group configGroup in configGroups)
            {
                foreach (Config config in configGroup.Configs)
                {
                    // Example: group A holds X and Y and the profile has a modified X; the map
                    // ends as X's guid to the modified copy and Y's guid to Y.
                    if (!TryGetConfigFromProfile(config.ConfigGuid, out Config configFromProfile))
                    {
                        configFromProfile = config;
                    }

                    // Dictionary.Add throws ArgumentException on a repeated guid, so a config
                    // listed twice, in one group or across groups, makes this method fail.
                    allConfigs.Add(configFromProfile.ConfigGuid, configFromProfile);
                    
                    // IsSingleton on Config returns true, so every config reached here lands in
                    // the set.
                    if (configFromProfile.IsSingleton)
                    {
                        singletonConfigs.Add(configFromProfile);
                    }
                }
            }

            return new ConfigsDataResult(singletonConfigs, allConfigs);
        }

        /// <summary>
        /// Return true if config in active profile and it out config
        /// </summary>
        private bool TryGetConfigFromProfile(ConfigGuid configGuid, out Config config)
        {
            config = null;
            // The presence check short-circuits the lookup when no profile is set; the lookup
            // itself may prune profile entries whose config is gone.
            if (IsConfigProfilePresent() && Profile.TryGetModifiedConfig(configGuid, out ModifiedConfig modifiedConfig))
            {
                config = modifiedConfig.Config;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches only the base group assets and ignores the profile, so it returns the
        /// unmodified config even when an override exists.
        /// </summary>
        public bool TryGetConfig(ConfigGuid configGuid, out Config config)
        {
            foreach (Group configGroup in ConfigGroups)
            {
                if (configGroup.Configs != null)
                {
                    foreach (Config searchConfig in configGroup.Configs)
                    {
                        if (searchConfig.ConfigGuid.Equals(configGuid))
                        {
                            config = searchConfig;
                            return true;
                        }
                    }
                }
            }

            config = null;
            return false;
        }

        public void Validate()
        {
            // Walks backwards so RemoveAt does not shift unvisited items; Unity's null check also
            // matches references to deleted assets.
            for (var i = ConfigGroups.Count - 1; i >= 0; i--)
            {
                if (ConfigGroups[i] == null)
                {
                    ConfigGroups.RemoveAt(i);
                    continue;
                }
                
                // The Configs getter creates an empty list when the serialized one is null, so
                // this loop never meets a null list.
                for (var j = ConfigGroups[i].Configs.Count - 1; j >= 0; j--)
                {
                    if (ConfigGroups[i].Configs[j] == null)
                    {
                        ConfigGroups[i].Configs.RemoveAt(j);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps the two tables GetResult builds; the fields are readonly, but the collections they
    /// reference remain mutable.
    /// </summary>
    public readonly struct ConfigsDataResult
    {
        public readonly HashSet<Config> SingletonConfigs;

        public readonly Dictionary<ConfigGuid, Config> Configs;

        public ConfigsDataResult(HashSet<Config> singletonConfigs, Dictionary<ConfigGuid, Config> configs)
        {
            SingletonConfigs = singletonConfigs;
            Configs = configs;
        }
    }
}
