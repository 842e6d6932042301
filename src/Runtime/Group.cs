using System.Collections.Generic;
using UnityEngine;

namespace CalriTro.Runtime
{
    /// <summary>
    /// Configs creates the list lazily, so it is never null.
    /// </summary>
    public class Group : ScriptableObject
    {
        /// <summary>
        /// Group data
        /// </summary>
        [SerializeField]
        private List<Config> data;

        /// <summary>
        /// Group configs
        /// </summary>
        public List<Config> Configs => data ?? (data = new List<Config>());
    }
}
