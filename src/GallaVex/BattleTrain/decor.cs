using System;
using UnityEngine;

namespace GallaVex.BattleTrain
{
    [Serializable]
    public class decor
    {
        [SerializeField]
        public Transform items;         // Item prefab placed along the rails
        [SerializeField]
        public int frequency;           // How many items on each rail
        [SerializeField]
        public bool fixedFrequency;     // Place them by their own length instead
        [SerializeField]
        public float fixedLenght = 1f;  // Spacing factor for fixedFrequency
        [SerializeField]
        public bool lookForward;        // Face the way of the rail
    }
}
