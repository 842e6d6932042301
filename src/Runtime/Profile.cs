using System.Collections.Generic;
using System.Reflection;
using CalriTro.Runtime.DataOverride;
using UnityEngine;

namespace CalriTro.Runtime
{
    public class Profile : ScriptableObject
    {
        [SerializeField]
        private List<ModifiedConfig> modifiedConfigs = new List<ModifiedConfig>();

        public List<ModifiedConfig> ModifiedConfigs => modifiedConfigs;

        public void AddModifiedConfigValue(Config config, FieldInfo fieldInfo, object value)
        {
            if (!TryGetModifiedConfig(config.ConfigGuid, out ModifiedConfig modifiedConfig))
            {
                modifiedConfig = new ModifiedConfig(config);
                modifiedConfigs.Add(modifiedConfig);
            }

            fieldInfo.SetValue(modifiedConfig.Config, value);

            if (!modifiedConfig.ModifiedFieldsName.Contains(fieldInfo.Name))
            {
                modifiedConfig.ModifiedFieldsName.Add(fieldInfo.Name);
            }

            SetProfileDirty();
        }

        public void RemoveConfig(ConfigGuid configGuid)
        {
            if (TryGetModifiedConfig(configGuid, out ModifiedConfig modifiedConfig))
            {
                modifiedConfigs.Remove(modifiedConfig);
                SetProfileDirty();
            }
        }

        public bool TryGetModifiedConfig(ConfigGuid configGuid, out ModifiedConfig modifiedConfig)
        {
            modifiedConfig = null;
            for (int i = modifiedConfigs.Count - 1; i >= 0; i--)
            {
                ModifiedConfig searchModifiedConfig = modifiedConfigs[i];
                if (searchModifiedConfig.Config == null)
                {
                    modifiedConfigs.RemoveAt(i);
                    SetProfileDirty();
                    continue;
                }

                if (searchModifiedConfig.Config.ConfigGuid.Equals(configGuid))
                {
                    modifiedConfig = searchModifiedConfig;
                    break;
                }
            }
            
            return modifiedConfig != null;
        }

        public void SetProfileDirty()
        {
            #if UNITY_EDITOR
            UnityEditor.EditorUtility.SetDirty(this);
            #endif
        }
    }
}
