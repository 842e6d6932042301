/*
 * Has no equality override, so Equals uses the default struct comparison of the hex string.
 */
using UnityEngine;

namespace CalriTro.Runtime
{
    [System.Serializable]
    public struct ConfigGuid
    {
        [SerializeField]
        private string guidHex;

        public ConfigGuid(string guidHex)
        {
            this.guidHex = guidHex;
        }
    }
}
