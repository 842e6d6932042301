using CalriTro.Scripts;
using UnityEngine;

namespace CalriTro.Runtime
{
    /// <inheritdoc />
    public class Config : ScriptableObject, System.IEquatable<Config>
    {
        /// <summary>
        /// Unique config guid
        /// </summary>
        [SerializeField, HideInInspector]
        private ConfigGuid configGuid = new ConfigGuid(System.Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Serialized field to storing guid
        /// </summary>
        [SerializeField, HideInInspector]
        private string configGuidHex;

        /// <summary>
        /// Returns true if <see cref="Config"/> is singleton
        /// </summary>
        public bool IsSingleton => true;

        /// <summary>
        /// Config guid
        /// </summary>
        public ConfigGuid ConfigGuid => configGuid;

        /// <inheritdoc />
        public override bool Equals(object other)
        {
            return other is Config config && Equals(config);
        }

        /// <inheritdoc />
        public bool Equals(Config config)
        {
            // Equality is by guid, not by reference, so two Config instances with the same guid
            // compare equal; null is never equal.
            return !ReferenceEquals(config, null) && config.ConfigGuid.Equals(ConfigGuid);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashed from the guid to agree with Equals, which the HashSet in
            // ConfigsData.GetResult relies on.
            return configGuid.GetHashCode();
        }
    }
}
