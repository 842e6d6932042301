/*
 * Serves the flattened config tables from a static cache that is filled lazily. The first
 * GetConfigs or GetConfig call loads the ConfigsData asset from Resources and stores its result.
 * WaitForInitialization only waits for the flag, so a getter must run for it to finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalriTro.Runtime
{
    public static class Configs
    {
        private static ConfigsDataResult s_configsDataResult = default;

        /// <summary>
        /// Is initialized flag
        /// </summary>
        private static bool s_isInitialized = false;

        private static void Initialize()
        {
            // If the asset is missing, the load returns null and GetResult throws before the flag
            // is set, so the next call retries.
            s_configsDataResult = Resources.Load<ConfigsData>("ConfigData/ConfigData").GetResult();
            s_isInitialized = true;
        }

        public static IEnumerator WaitForInitialization()
        {
            yield return new WaitUntil(() => s_isInitialized);
        }
        
        public static IEnumerable<Config> GetConfigs()
        {
            if (!s_isInitialized)
            {
                Initialize();
            }
            return s_configsDataResult.SingletonConfigs;
        }

        /// <summary>
        /// Get config, from zenject
        /// </summary>
        [Obsolete("Get config, from zenject")]
        public static T GetConfig<T>() where T : Config
        {
            if (!s_isInitialized)
            {
                Initialize();
            }

            // Returns the first match in HashSet order, which is unspecified, so with several
            // configs of type T the one returned may vary.
            foreach (Config singletonConfig in s_configsDataResult.SingletonConfigs)
            {
                if (singletonConfig is T castedConfig)
                {
                    return castedConfig;
                }
            }

            throw new ArgumentException($"Didn't found singleton config of type {typeof(T)}");
        }
    }
}
