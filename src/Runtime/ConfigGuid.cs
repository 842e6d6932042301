using UnityEngine;

namespace CalriTro.Runtime
{
    [System.Serializable]
    public struct ConfigGuid
    {
        [SerializeField]
        private string guidHex;
    }
}
