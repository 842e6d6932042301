// A stand-in for Unity's WaitUntil: a yield instruction that the host steps each frame.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class WaitUntil : IEnumerator
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public object Current => null;

        /// <summary>
        /// Return true (keep waiting) while the predicate is false
        /// </summary>
        public bool MoveNext()
        {
            return !predicate();
        }

        public void Reset()
        {
        }
    }
}
