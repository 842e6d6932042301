/*
 * Pairs a config with the names of its changed fields, in a Unity-serializable form, so a profile
 * can store its overrides.
 */
using System.Collections.Generic;
using CalriTro.Runtime;
using UnityEngine;

namespace CalriTro.Runtime.DataOverride
{
    [System.Serializable]
    public class ModifiedConfig
    {
        [SerializeField]
        private Config config;

        [SerializeField]
        private List<string> modifiedFieldsName;

        public Config Config => config;

        /// <summary>
        /// Creates the list when it is null, so callers can add names without checking first.
        /// </summary>
        public List<string> ModifiedFieldsName => modifiedFieldsName ?? (modifiedFieldsName = new List<string>());

        public ModifiedConfig(Config config)
        {
            this.config = config;
            modifiedFieldsName = new List<string>();
        }
    }
}
